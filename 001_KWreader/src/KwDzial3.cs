/*
 * Builds the lists of Dział III from Dzial_3.html by walking every td cell once. Header cells set
 * the current rubric, and every other cell goes to that rubric's handler, which reacts only to the
 * label texts it knows. The handlers share the tmp fields. A record is created at its first label,
 * filled label by label through Fill, and appended to its list at its last label, so a record's
 * labels must appear in page order. Entries collect into WpisyList, while the bases from 3.5 and
 * the comments from 3.7 go to page-wide collections that no entry owns.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace KW_reader
{
    /// <summary>
    /// Reads Dział III (Dzial_3.html) the way KwDzial1Sp and KwDzial2 read theirs: the td cells in
    /// document order, a switch on the rubric headers and one on the field labels. A field is
    /// [label][index][value]; a record of a list starts with its ordinal cell before the first
    /// label ([lp][1. Nazwa]...) and is stored at its last field. An entry (Rubryka 3.2 - Numer
    /// wpisu) is filed when the next one starts or the page ends.
    /// </summary>
    public class KwDzial3
    {
        /// <summary>
        /// Entries in page order. An entry is appended only when the next "1. Numer wpisu" arrives
        /// or when the loop ends, so each listed entry is complete once the constructor returns.
        /// </summary>
        public List<Dz_3_WpisDzial> WpisyList;
        /// <summary>
        /// Collects every basis of every entry on the page into one collection, in page order,
        /// without a link back to the entry it came from.
        /// </summary>
        public ZestawienieRubrykPodstawWpisow PodstawaWpisuList;
        /// <summary>
        /// Holds the Podrubryka 3.7 pairs for the whole page in the same way, independent of
        /// entries.
        /// </summary>
        public Dz_3_Podrubryka37Komentarz KomentarzList;

        string _filePath;
        /// <summary>
        /// The entry being built. All rubric handlers write into it, so a "1. Numer wpisu" label
        /// must come before any other rubric's field labels.
        /// </summary>
        Dz_3_WpisDzial tmpWpis;
        /// <summary>
        /// Each of these holds one half-built record of its list kind. It is set at the record's
        /// first label, and the record's later labels write into whichever record that label last
        /// created.
        /// </summary>
        Dz_3_ListaNieruchomosciWspolobciazonychElement tmpWspolobciazona;
        Dz_3_Podrubryka342TSkarbPanstwa tmpSkarbPanstwa;
        Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego tmpJednostka;
        Dz_3_Podrubryka344InnaOsoba tmpInnaOsoba;
        Dz_3_Podrubryka345TrescOsobaFizyczna tmpOsoba;
        Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci tmpWskazanie;
        Dz_3_WniosekPodstawaWpisu tmpWniosek;
        KW_Wpis tmpKomentarz;

        public KwDzial3(string pathFolder)
        {
            _filePath = pathFolder + "\\Dzial_3.html";
            WpisyList = new List<Dz_3_WpisDzial>();
            PodstawaWpisuList = new ZestawienieRubrykPodstawWpisow();
            KomentarzList = new Dz_3_Podrubryka37Komentarz();
            // As in KwDzial2: a parse failure is logged to bledy.txt and leaves what was read
            // before it; a missing page leaves the lists empty.
            try
            {
                Parse();
            }
            catch (Exception)
            {
                // The file is opened in append mode relative to the working directory, and only
                // the page path is written, not the exception.
                using (var file = new StreamWriter("bledy.txt", true))
                {
                    file.WriteLine(_filePath);
                }
            }
        }

        private void Parse()
        {
            // Returns before anything is read, so the lists keep the empty, non-null instances set
            // in the constructor.
            if (!File.Exists(_filePath)) return;
            HtmlDocument doc = new HtmlDocument();
            doc.Load(_filePath, Encoding.UTF8);
            // //td gives the cells of every table in document order, so headers and labels from
            // separate tables form one stream.
            HtmlNodeCollection tdCollection = doc.DocumentNode.SelectNodes("//td");
            string title = "";
            foreach (HtmlNode td in tdCollection)
            {
                // The trimmed text is tested first as a rubric header and then as a field label.
                // Index and value cells normally match neither and pass through unused.
                string text = Label(td);
                switch (text)
                {
                    case "Rubryka 3.2 - Numer wpisu":
                    case "Rubryka 3.3 - Napis":
                    case "Podrubryka 3.4.1 - Treść":
                    case "Podrubryka 3.4.2 - Skarb Państwa":
                    case "Podrubryka 3.4.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                    case "Podrubryka 3.4.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                    case "Podrubryka 3.4.5 - Osoba fizyczna":
                    case "Podrubryka 3.4.6 - Wskazanie innej nieruchomości":
                    case "Rubryka 3.5 - Podstawa wpisu":
                    case "Podrubryka 3.7 - Komentarz":
                        // continue keeps the header cell itself out of the field handlers, and the
                        // title stays in force for every cell until the next header.
                        title = text; continue;
                }

                switch (title)
                {
                    case "Rubryka 3.2 - Numer wpisu":
                        if (text == "1. Numer wpisu")
                        {
                            // Filing the previous entry before replacing it keeps WpisyList in
                            // page order. The null check skips this for the first number on the
                            // page.
                            if (tmpWpis != null) WpisyList.Add(tmpWpis);
                            tmpWpis = new Dz_3_WpisDzial();
                            Fill(tmpWpis.NumerWpisuRubryka, td);
                        }
                        break;
                    case "Rubryka 3.3 - Napis":
                        if (text == "1. Napis") Fill(tmpWpis.NapisRubryka, td);
                        break;
                    case "Podrubryka 3.4.1 - Treść":
                        // TrescPrawa is taken from tmpWpis at each call, so once a new entry
                        // number is read, 3.4.1 cells go to the new entry.
                        parseTresc_341(td, tmpWpis.TrescWpisuRubryka.TrescPrawa);
                        break;
                    case "Podrubryka 3.4.2 - Skarb Państwa":
                        parseSkarbPanstwa_342(td);
                        break;
                    case "Podrubryka 3.4.3 - Jednostka samorządu terytorialnego (związek międzygminny)":
                        parseJednostka_343(td);
                        break;
                    case "Podrubryka 3.4.4 - Inna osoba prawna lub jednostka organizacyjna niebędąca osobą prawną":
                        parseInnaOsoba_344(td);
                        break;
                    case "Podrubryka 3.4.5 - Osoba fizyczna":
                        parseOsobaFizyczna_345(td);
                        break;
                    case "Podrubryka 3.4.6 - Wskazanie innej nieruchomości":
                        parseWskazanie_346(td);
                        break;
                    case "Rubryka 3.5 - Podstawa wpisu":
                        parsePodstawaWpisu_35(td);
                        break;
                    case "Podrubryka 3.7 - Komentarz":
                        parseKomentarz_37(td);
                        break;
                }
            }
            // The last entry has no following number to file it, so it is filed here. A page with
            // no entry number leaves the list empty.
            if (tmpWpis != null) WpisyList.Add(tmpWpis);
        }

        private static string Label(HtmlNode node)
        {
            return node.InnerText.Trim();
        }

        /// <summary>Index from the next cell, text from the one after.</summary>
        private static void Fill(KW_Wpis wpis, HtmlNode label)
        {
            // NextSibling returns the next node of any kind, so this relies on the label, index
            // and value cells being adjacent with nothing between them.
            wpis.IndexWpisu = label.NextSibling.InnerText.Trim();
            wpis.TrescPola = label.NextSibling.NextSibling.InnerText.Trim();
        }

        /// <summary>The ordinal cell before a record's first label, "1." read as "1".</summary>
        private static string Lp(HtmlNode label)
        {
            // For example, "12." becomes "12 " and then "12". A cell without a dot is returned
            // trimmed.
            return label.PreviousSibling.InnerText.Trim().Replace('.', ' ').Trim();
        }

        private void parseTresc_341(HtmlNode node, Dz_3_Podrubryka341Tresc tresc)
        {
            switch (Label(node))
            {
                case "1. Rodzaj wpisu": Fill(tresc.RodzajWpisu, node); break;
                case "2. Treść wpisu": Fill(tresc.TrescWpisu, node); break;
                case "3. Przedmiot wykonywania": Fill(tresc.PrzedmiotWykonania, node); break;
                case "4. Pierwszeństwo": Fill(tresc.Pierwszenstwo, node); break;
                case "5. Prawo uprawnione z pierwszeństwa": Fill(tresc.PrawoUprawnioneZPierwszenstwa, node); break;
                case "A: numer księgi wieczystej":
                    // A co-burdened property starts at its A label and is listed at its B label,
                    // so an A without a following B never reaches
                    // ListaNieruchomosciWspolobciazonych.
                    tmpWspolobciazona = new Dz_3_ListaNieruchomosciWspolobciazonychElement { Lp = Lp(node) };
                    Fill(tmpWspolobciazona.NumerKsiegiWieczystej, node);
                    break;
                case "B: numer wpisu":
                    Fill(tmpWspolobciazona.NumerWpisu, node);
                    tresc.ListaNieruchomosciWspolobciazonych.Add(tmpWspolobciazona);
                    break;
                case "7. Rodzaj zmiany":
                    // {lp index value} triplets up to the end of the row.
                    for (var curr = node.NextSibling; curr != null; curr = curr.NextSibling.NextSibling.NextSibling)
                    {
                        // The lp keeps its dot here, unlike Lp(). A row [7. Rodzaj
                        // zmiany][1.][a][X][2.][b][Y] gives two items, ("1.","a","X") and
                        // ("2.","b","Y"), so the cells after the label come in whole groups of
                        // three.
                        tresc.RodzajZmianyList.Add(new KW_WpisItemOnList(curr.InnerText.Trim(), curr.NextSibling.InnerText.Trim(),
                            curr.NextSibling.NextSibling.InnerText.Trim()));
                    }
                    break;
            }
        }

        private void parseSkarbPanstwa_342(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Nazwa":
                    // Stored only at "5. KRS". A record whose page lacks that label is not listed,
                    // and the next "1. Nazwa" replaces it.
                    tmpSkarbPanstwa = new Dz_3_Podrubryka342TSkarbPanstwa { Lp = Lp(node) };
                    Fill(tmpSkarbPanstwa.Nazwa, node);
                    break;
                case "2. Siedziba": Fill(tmpSkarbPanstwa.Siedziba, node); break;
                case "3. REGON": Fill(tmpSkarbPanstwa.Regon, node); break;
                case "4. Rola instytucji": Fill(tmpSkarbPanstwa.RolaInstytucji, node); break;
                case "5. KRS":
                    Fill(tmpSkarbPanstwa.KRS, node);
                    tmpWpis.TrescWpisuRubryka.SkarbPanstwaList.Add(tmpSkarbPanstwa);
                    break;
            }
        }

        private void parseJednostka_343(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Nazwa":
                    // Here the closing label is "6. REGON uprawnionego". Until that label is read,
                    // the record exists only in tmpJednostka.
                    tmpJednostka = new Dz_3_Podrubryka343JednostkaSamorzaduTerytorialnego { Lp = Lp(node) };
                    Fill(tmpJednostka.Nazwa, node);
                    break;
                case "2. Siedziba": Fill(tmpJednostka.Siedziba, node); break;
                case "3. REGON": Fill(tmpJednostka.Regon, node); break;
                case "4. Nazwa uprawnionego": Fill(tmpJednostka.NazwaUprawnionego, node); break;
                case "5. Siedziba uprawnionego": Fill(tmpJednostka.SiedzibaUprawnionego, node); break;
                case "6. REGON uprawnionego":
                    Fill(tmpJednostka.RegonUprawnionego, node);
                    tmpWpis.TrescWpisuRubryka.JednostkaSamorzaduTerytorialnegoList.Add(tmpJednostka);
                    break;
            }
        }

        private void parseInnaOsoba_344(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Nazwa":
                    // Same pattern as 3.4.2, with the record listed at "5. KRS".
                    tmpInnaOsoba = new Dz_3_Podrubryka344InnaOsoba { Lp = Lp(node) };
                    Fill(tmpInnaOsoba.Nazwa, node);
                    break;
                case "2. Siedziba": Fill(tmpInnaOsoba.Siedziba, node); break;
                case "3. REGON": Fill(tmpInnaOsoba.Regon, node); break;
                case "4. Stan przejściowy": Fill(tmpInnaOsoba.StanPrzejsciowy, node); break;
                case "5. KRS":
                    Fill(tmpInnaOsoba.KRS, node);
                    tmpWpis.TrescWpisuRubryka.InnaOsobaPrawnaList.Add(tmpInnaOsoba);
                    break;
            }
        }

        private void parseOsobaFizyczna_345(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Imię pierwsze":
                    // A person is listed only once "7. PESEL" is read, so a person without that
                    // label row is not kept.
                    tmpOsoba = new Dz_3_Podrubryka345TrescOsobaFizyczna { Lp = Lp(node) };
                    Fill(tmpOsoba.ImiePierwsze, node);
                    break;
                case "2. Imię drugie": Fill(tmpOsoba.ImieDrugie, node); break;
                case "3. Nazwisko / pierwszy człon nazwiska złożonego": Fill(tmpOsoba.Nazwisko, node); break;
                case "4. Drugi człon nazwiska złożonego": Fill(tmpOsoba.NazwiskoDrugiCzlon, node); break;
                case "5. Imię ojca": Fill(tmpOsoba.ImieOjca, node); break;
                case "6. Imię matki": Fill(tmpOsoba.ImieMatki, node); break;
                case "7. PESEL":
                    Fill(tmpOsoba.Pesel, node);
                    tmpWpis.TrescWpisuRubryka.OsobaFizycznaList.Add(tmpOsoba);
                    break;
            }
        }

        private void parseWskazanie_346(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Numer księgi":
                    // The record is added at "2. Inne informacje", the second and last label of
                    // this record kind.
                    tmpWskazanie = new Dz_3_Podrubryka346TrescWskazanieInnejNieruchomosci { Lp = Lp(node) };
                    Fill(tmpWskazanie.NumerKsiegi, node);
                    break;
                case "2. Inne informacje":
                    Fill(tmpWskazanie.InneInformacje, node);
                    tmpWpis.TrescWpisuRubryka.WskazanieInnejNieruchomosciList.Add(tmpWskazanie);
                    break;
            }
        }

        private void parsePodstawaWpisu_35(HtmlNode node)
        {
            switch (Label(node))
            {
                case "1. Wniosek":
                    int nr;
                    // TryParse leaves nr at 0 when the ordinal is not a number, for example an
                    // empty cell gives Nr = 0.
                    int.TryParse(Lp(node), out nr);
                    // Skips the index cell and reads the value two cells after the label, like
                    // Fill, but the index itself is not kept.
                    tmpWniosek = new Dz_3_WniosekPodstawaWpisu { Nr = nr, DaneOWniosku = node.NextSibling.NextSibling.InnerText.Trim() };
                    break;
                case "2. Rodzaj wniosku":
                    tmpWniosek.Typ = node.NextSibling.NextSibling.InnerText.Trim();
                    // Listed once "2. Rodzaj wniosku" is read. A wniosek without that label is
                    // replaced by the next "1. Wniosek" and never listed.
                    PodstawaWpisuList.Add(tmpWniosek);
                    break;
            }
        }

        private void parseKomentarz_37(HtmlNode node)
        {
            switch (Label(node))
            {
                case "A: wpis":
                    // "A: wpis" opens a pair. The following "B: ostatni numer" fills its own index
                    // and value and passes both to KomentarzList together.
                    tmpKomentarz = new KW_Wpis();
                    Fill(tmpKomentarz, node);
                    break;
                case "B: ostatni numer":
                    var ostatni = new KW_Wpis();
                    Fill(ostatni, node);
                    // The pair uses whichever A was read last, so two B labels after one A both
                    // pair with the same A.
                    KomentarzList.Add(tmpKomentarz, ostatni);
                    break;
            }
        }
    }
}
