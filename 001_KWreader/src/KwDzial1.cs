/*
 * Parses one HTML file of labelled table cells into lists of typed records plus two single values.
 * The constructor builds the file path and runs Parse, logging any failure instead of throwing.
 * Parse walks every td cell in document order, remembers the latest section heading in status, and
 * hands each cell to that section's parser. Each section parser matches a cell's label text, reads
 * values from sibling nodes, and fills a record kept in a _tmp field across calls. The record is
 * added to its list when the section's last label arrives, and a fresh one is started. If the file
 * is missing, placeholder values are set instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace KW_reader
{
    /// <summary>
    /// All state is filled by the constructor. Apart from PolozenieList, the lists start null and
    /// are created only when their section's parser first runs. A consumer can therefore see null
    /// rather than an empty list when the file exists but a section is absent, while setBrakDanych
    /// gives empty lists.
    /// </summary>
    public class KwDzial1
    {
        /// <summary>
        /// Full path built by the constructor and written to the error log on failure;
        /// setBrakDanych overwrites it with a placeholder name.
        /// </summary>
        public String FilePath;
        /// <summary>
        /// Set from the "1. Numer bieżący nieruchomości" label; stays null if that label never
        /// appears under its heading.
        /// </summary>
        public String NumerBiezacyNieruchomosci;
        /// <summary>
        /// The only list created in the constructor, so it is non-null even when parsing fails.
        /// </summary>
        public List<Dz_1.Dz1Polozenie> PolozenieList;
        /// <summary>
        /// DzialkaList, BudynekList, UrzadzenieList and LokalList are created lazily by their own
        /// parsers on the first cell of their section, which includes the heading cell itself.
        /// </summary>
        public List<Dz_1.Dz1Dzialka> DzialkaList;
        public List<Dz_1.Dz1Budynek> BudynekList;
        public List<Dz_1.Dz1Urzadzenie> UrzadzenieList;
        public List<Dz_1.Dz1Lokal> LokalList;
        /// <summary>
        /// Set only from "1. Obszar"; setBrakDanych leaves it untouched, so it is null when the
        /// file is missing.
        /// </summary>
        public String Obszar;



        /// <summary>
        /// Called only by Parse when the file does not exist; nothing is logged in that case
        /// because no exception is raised.
        /// </summary>
        private void setBrakDanych()
        {
            // Both the path and the number get the same placeholder text, so the real path is no
            // longer available after this call.
            FilePath = "BrakPlikuDzial_0.html";
            NumerBiezacyNieruchomosci = "BrakPlikuDzial_0.html";
            // Unlike the other lists, which stay empty, the location list gets exactly one entry
            // built with the boolean constructor.
            PolozenieList = new List<Dz_1.Dz1Polozenie> { new Dz_1.Dz1Polozenie(true) };
            DzialkaList = new List<Dz_1.Dz1Dzialka>();
            BudynekList = new List<Dz_1.Dz1Budynek>();
            UrzadzenieList = new List<Dz_1.Dz1Urzadzenie>();
            LokalList = new List<Dz_1.Dz1Lokal>();       
        }

        /// <summary>
        /// Each field holds a record under construction across many calls, because one record's
        /// labels arrive in separate td cells. The field is created on the first label if null, and
        /// added to its list on the section's last label. It is then replaced by a fresh instance,
        /// so after the first record the null check no longer fires. Any other label arriving while
        /// the field is still null throws and ends the whole parse.
        /// </summary>
        Dz_1.Dz1Polozenie _tmpPolozenie = null;
        Dz_1.Dz1Dzialka _tmpDzialka = null;
        Dz_1.Dz1Budynek _tmpBudynek = null;
        Dz_1.Dz1Urzadzenie _tmpUrzadzenie = null;
        Dz_1.Dz1Lokal _tmpLokal = null;

        /// <summary>
        /// The folder and file name are joined with a backslash, so "kw1" becomes
        /// "kw1\Dzial_1-O.html". No separator check is made, so a folder ending in a backslash
        /// gives a doubled one.
        /// </summary>
        public KwDzial1(String pathFolder)
        {
            FilePath = pathFolder + "\\Dzial_1-O.html";
            PolozenieList = new List<Dz_1.Dz1Polozenie>();
            // Any exception thrown while parsing is swallowed here. Records completed before the
            // failure stay in their lists, and the record still held in a _tmp field is lost, so
            // callers get a partly filled object.
            try
            {
                Parse();
            }catch(Exception e)
            {
                // Appends the failing path to bledy.txt, relative to the current working
                // directory; the exception text itself is not recorded.
                System.IO.StreamWriter sw = new System.IO.StreamWriter("bledy.txt",true);
                sw.WriteLine(FilePath);
                sw.Close();
            }
        }        

        /// <summary>
        /// Parsing is driven entirely by cell text. Structure such as rows or tables is not used,
        /// except that inner loops walk sibling nodes under the same parent.
        /// </summary>
        private void Parse()
        {
            var htmlDoc = new HtmlAgilityPack.HtmlDocument();
            // A missing file is not an error: placeholders are set and the method returns
            // normally.
            if (System.IO.File.Exists(FilePath))
            {
                // UTF-8 decoding is needed so that Polish labels compare exactly with the string
                // literals below.
                htmlDoc.Load(FilePath,Encoding.UTF8);
                // "//td" selects every td in document order, including nested ones. SelectNodes
                // returns null when nothing matches, hence the check before the loop.
                var tdCollection = htmlDoc.DocumentNode.SelectNodes("//td");
                // Empty until the first heading is seen; cells before it fall through the switch,
                // because no case matches an empty string.
                String status = "";
                if (tdCollection != null)
                {
                    // Each heading check compares trimmed text for exact equality. A heading cell
                    // sets status and is then also dispatched to its own parser, which ignores it
                    // because it matches no field label.
                    foreach (var node in tdCollection)
                    {
                        if(node.InnerText.Trim()== "Rubryka 1.2 - Numer nieruchomości")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Rubryka 1.3 - Położenie")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Podrubryka 1.4.1 - Działka ewidencyjna")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Podrubryka 1.4.2 - Budynek")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Podrubryka 1.4.3 - Urządzenie")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Podrubryka 1.4.4 - Lokal")
                        {
                            status = node.InnerText.Trim();
                        }
                        if (node.InnerText.Trim() == "Rubryka 1.5 - Obszar")
                        {
                            status = node.InnerText.Trim();
                        }


                        // Every cell after a heading goes to that section's parser until the next
                        // heading. This includes cells an inner loop already read ahead, which are
                        // visited again but ignored unless their text equals a top-level label of
                        // the same section.
                        switch (status)
                        {
                            case "Rubryka 1.2 - Numer nieruchomości":
                                parseNumerNieruchomosci_12(node);
                                break;
                            case "Rubryka 1.3 - Położenie":
                                parsePolozenie_13(node);
                                break;
                            case "Podrubryka 1.4.1 - Działka ewidencyjna":
                                parseDzialkaEwidencyjna_141(node);
                                break;
                            case "Podrubryka 1.4.2 - Budynek":
                                parseBudynek_142(node);
                                break;
                            case "Podrubryka 1.4.3 - Urządzenie":
                                parseUrzadzenie_143(node);
                                break;
                            case "Podrubryka 1.4.4 - Lokal":
                                parseLokal_144(node);
                                break;
                            case "Rubryka 1.5 - Obszar":
                                parseObszar_15(node);
                                break;
                        }
                    }
                }
            }
            else
            {
                setBrakDanych();
            }
          
        }

       
        

        /// <summary>
        /// Only the one label matters; every other cell in this section is ignored.
        /// </summary>
        private void parseNumerNieruchomosci_12(HtmlAgilityPack.HtmlNode node)
        {
            if (node.InnerText.Trim() == "1. Numer bieżący nieruchomości")
            {
                // Values are taken from the second sibling after the label, so one node in between
                // is skipped. If the label has fewer siblings, NextSibling is null and the
                // resulting exception aborts the parse through the constructor's catch.
                NumerBiezacyNieruchomosci = node.NextSibling.NextSibling.InnerText.Trim();
            }
        }

        /// <summary>
        /// A location record starts at "1. Numer porządkowy" and is closed at "6. Dzielnica"; the
        /// labels in between only fill fields of the current record.
        /// </summary>
        private void parsePolozenie_13(HtmlAgilityPack.HtmlNode node)
        {       

            if (node.InnerText.Trim() == "1. Numer porządkowy")
            {
                // Only the first record needs creating here; afterwards "6. Dzielnica" always
                // leaves a fresh instance in place.
                if (_tmpPolozenie == null)
                {
                    _tmpPolozenie = new Dz_1.Dz1Polozenie();
                }
                _tmpPolozenie.NumerPorzadkowy = node.NextSibling.NextSibling.InnerText.Trim();
                // The ordinal comes from the cell before the label; dots become spaces and the
                // result is trimmed again, so "1." becomes "1".
                _tmpPolozenie.Lp = node.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
            }
            else if (node.InnerText.Trim() == "2. Województwo")
            {
                // No null check: if this label comes before any "1. Numer porządkowy",
                // _tmpPolozenie is still null and the parse stops with an exception.
                _tmpPolozenie.Wojewodztwo = node.NextSibling.NextSibling.InnerText.Trim();
            }
            else if (node.InnerText.Trim() == "3. Powiat")
            {
                _tmpPolozenie.Powiat = node.NextSibling.NextSibling.InnerText.Trim();
            }
            else if (node.InnerText.Trim() == "4. Gmina")
            {
                _tmpPolozenie.Gmina = node.NextSibling.NextSibling.InnerText.Trim();
            }
            else if (node.InnerText.Trim() == "5. Miejscowość")
            {
                _tmpPolozenie.Miejscowosc = node.NextSibling.NextSibling.InnerText.Trim();
            }
            else if (node.InnerText.Trim() == "6. Dzielnica")
            {
                // "6. Dzielnica" completes the record; a location whose cells lack this label is
                // never added to the list.
                _tmpPolozenie.Dzielnica = node.NextSibling.NextSibling.InnerText.Trim();
                PolozenieList.Add(_tmpPolozenie);
                _tmpPolozenie = new Dz_1.Dz1Polozenie();
            }
        }

        /// <summary>
        /// A plot record starts at "1. Identyfikator działki" and is closed by "D: oznaczenie
        /// zbioru dokumentów". Several of its fields are lists read ahead from sibling nodes.
        /// </summary>
        private void parseDzialkaEwidencyjna_141(HtmlAgilityPack.HtmlNode node)
        {
            if(DzialkaList == null)
            {
                DzialkaList = new List<Dz_1.Dz1Dzialka>();
            }

            if (node.InnerText.Trim() == "1. Identyfikator działki")
            {
                if(_tmpDzialka == null)
                {
                    _tmpDzialka = new Dz_1.Dz1Dzialka();
                }
                // Here dots are removed instead of turned into spaces, so "1.2." becomes "12",
                // whereas the other parsers give "1 2".
                _tmpDzialka.Lp = node.PreviousSibling.InnerText.Trim().Replace(".",String.Empty).Trim();
                _tmpDzialka.IdentyfikatorDzialki = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "2. Numer działki")
            {
                _tmpDzialka.NumerDzialki = node.NextSibling.NextSibling.InnerText.Trim();                
            }else if (node.InnerText.Trim() == "A: numer obrębu ewidencyjnego")
            {
                _tmpDzialka.NumerObrebu = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "B: nazwa obrębu ewidencyjnego")
            {
                _tmpDzialka.NazwaObrebu = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "4. Położenie")
            {
                // The read-ahead loop takes the key from curr and the value from two siblings
                // further, then steps three siblings to the next pair. For siblings label, k1, x,
                // v1, k2, x, v2, "5. Ulica" it yields (k1,v1) and (k2,v2). The stop label must
                // land on one of those steps; otherwise the walk runs off the end and throws.
                var curr = node.NextSibling;

                // The list is replaced, not appended to, so a repeated label overwrites earlier
                // entries.
                _tmpDzialka.PolozenieList = new List<Dz_1.Dz1PolozenieId>();
                while (curr.InnerText.Trim() != "5. Ulica")
                {
                    _tmpDzialka.PolozenieList.Add(new Dz_1.Dz1PolozenieId(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "5. Ulica")
            {
                var curr = node.NextSibling;
                _tmpDzialka.UlicaList = new List<Dz_1.Dz1UlicaId>();
                // The stop text is the next label, which the outer loop will later dispatch on its
                // own.
                while (curr.InnerText.Trim() != "6. Sposób korzystania")
                {
                    _tmpDzialka.UlicaList.Add(new Dz_1.Dz1UlicaId(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
               
            }else if (node.InnerText.Trim() == "6. Sposób korzystania")
            {
                _tmpDzialka.SposobKorzystania = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "7. Odłączenie")
            {
                // The book number is read from the third sibling after the label and the area from
                // the sixth, a fixed layout with no check of the cells in between.
                _tmpDzialka.OdlaczenieNumerKsiegi = node.NextSibling.NextSibling.NextSibling.InnerText.Trim();
                _tmpDzialka.OdlaczenieObszar = node.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.InnerText.Trim();
            }else if(node.InnerText.Trim() == "8. Przyłączenie")
            {
                _tmpDzialka.PrzylaczenieNumerKsiegi = node.NextSibling.NextSibling.NextSibling.InnerText.Trim();
                _tmpDzialka.PrzylaczenieObszar = node.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "A: numer księgi zaginionej")
            {
                // The same three-step pair walk as for locations, stopping at the next lettered
                // label.
                var curr = node.NextSibling;
                _tmpDzialka.NumerKsiegiZaginionejList = new List<Dz_1.Dz1NumerKsiegi>();
                while (curr.InnerText.Trim() != "B: numer księgi zniszczonej")
                {
                    _tmpDzialka.NumerKsiegiZaginionejList.Add(new Dz_1.Dz1NumerKsiegi(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "B: numer księgi zniszczonej")
            {
                var curr = node.NextSibling;
                _tmpDzialka.NumerKsiegiZniszczonejList = new List<Dz_1.Dz1NumerKsiegi>();
                while (curr.InnerText.Trim() != "C: numer księgi dawnej")
                {
                    _tmpDzialka.NumerKsiegiZniszczonejList.Add(new Dz_1.Dz1NumerKsiegi(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "C: numer księgi dawnej")
            {
                var curr = node.NextSibling;
                _tmpDzialka.NumerKsiegiDawnejList = new List<Dz_1.Dz1NumerKsiegi>();
                while (curr.InnerText.Trim() != "D: oznaczenie zbioru dokumentów")
                {
                    _tmpDzialka.NumerKsiegiDawnejList.Add(new Dz_1.Dz1NumerKsiegi(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "D: oznaczenie zbioru dokumentów")
            {
                // This list is counted instead of being stopped by a label: the label cell's
                // rowspan gives the number of pairs. With rowspan="3", pairs are read at siblings
                // 1/3, 4/6 and 7/9; a missing or invalid rowspan reads one pair.
                var curr = node.NextSibling;
                _tmpDzialka.OznaczenieZbioruDokumentowList = new List<Dz_1.Dz1NumerKsiegi>();
                var ilosc = GetIloscWierszy(node);               
                while (ilosc > 0)
                {
                    _tmpDzialka.OznaczenieZbioruDokumentowList.Add(new Dz_1.Dz1NumerKsiegi(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                    ilosc = ilosc - 1;
                }                     
                // This is the plot's last label, so the record is stored here, even if some
                // earlier labels never appeared.
                DzialkaList.Add(_tmpDzialka);
                _tmpDzialka = new Dz_1.Dz1Dzialka();
            }
        }
        
        /// <summary>
        /// A building record starts at "1. Identyfikator budynku" and is closed at "15. Części
        /// wspólne po wyodrębnieniu lokali".
        /// </summary>
        private void parseBudynek_142(HtmlAgilityPack.HtmlNode node)
        {
            if(BudynekList == null)
            {
                BudynekList = new List<Dz_1.Dz1Budynek>();
            }

            if (node.InnerText.Trim() == "1. Identyfikator budynku")
            {
                if(_tmpBudynek == null)
                {
                    _tmpBudynek = new Dz_1.Dz1Budynek();
                }
                _tmpBudynek.IdentyfikatorBudynku = node.NextSibling.NextSibling.InnerText.Trim();
                _tmpBudynek.Lp = node.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
            }else if (node.InnerText.Trim() == "2. Identyfikator działki")
            {
                // The same three-step pair walk, stopping at "3. Położenie"; the list is replaced
                // on each occurrence of the label.
                var curr = node.NextSibling;
                _tmpBudynek.IdentyfikatorDzialki = new List<Dz_1.Dz1DzialkaId>();
                while(curr.InnerText.Trim() != "3. Położenie")
                {
                    _tmpBudynek.IdentyfikatorDzialki.Add(new Dz_1.Dz1DzialkaId(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "3. Położenie")
            {
                var curr = node.NextSibling;
                _tmpBudynek.PolozenieList = new List<Dz_1.Dz1PolozenieId>();
                while (curr.InnerText.Trim() != "4. Dane adresowe")
                {
                    _tmpBudynek.PolozenieList.Add(new Dz_1.Dz1PolozenieId(curr.InnerText.Trim(), curr.NextSibling.NextSibling.InnerText.Trim()));
                    curr = curr.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "4. Dane adresowe")
            {
                // The address list is created only when null, so a repeated label appends to it
                // rather than replacing it.
                if(_tmpBudynek.DaneAdresowe == null)
                {
                    _tmpBudynek.DaneAdresowe = new List<Dz_1.Dz1DaneAdresowe>();
                }
                Dz_1.Dz1DaneAdresowe tmp = new Dz_1.Dz1DaneAdresowe();
                var node2 = node.NextSibling;
                // Unlike the pair walks, this loop advances one sibling at a time and scans for
                // the A and B labels. Whatever lies between them is skipped.
                while (node2.InnerText.Trim() != "5. Liczba kondygnacji")
                {                    
                    // A starts an entry and B completes and stores it. An A without a following B
                    // is dropped; a B without an A stores an entry with no Lp or street.
                    if (node2.InnerText.Trim() == "A: nazwa ulicy (alei, placu)")
                    {
                        tmp.Lp = node2.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                        tmp.NazwaUlicy = node2.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if (node2.InnerText.Trim() == "B: numer porządkowy budynku")
                    {
                        tmp.NumerPorzadkowyBudynku = node2.NextSibling.NextSibling.InnerText.Trim();
                        _tmpBudynek.DaneAdresowe.Add(tmp);
                        tmp = new Dz_1.Dz1DaneAdresowe();
                    }
                    node2 = node2.NextSibling;
                }
            }else if (node.InnerText.Trim() == "5. Liczba kondygnacji")
            {
                _tmpBudynek.LiczbaKondygnacji = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "6. Liczba samodzielnych lokali")
            {
                _tmpBudynek.LiczbaSamodzielnychLokali = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "7. Powierzchnia użytkowa budynku")
            {
                _tmpBudynek.PowierzchniaUzytkowa = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "8. Przeznaczenie budynku")
            {
                _tmpBudynek.PrzeznaczenieBudynku = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "9. Dalszy opis budynku")
            {
                if(_tmpBudynek.DalszyOpisBudynku == null)
                {
                    _tmpBudynek.DalszyOpisBudynku = new List<Dz_1.Dz1NumerKsiegi>();
                }
                // The walk starts at the second sibling, not the first, so pairs sit at siblings
                // 2/4, 5/7 and so on, until the stop label.
                var currNode = node.NextSibling.NextSibling;
                while (currNode.InnerText.Trim() != "10. Nieruchomość, na której usytuowany jest budynek")
                {
                    _tmpBudynek.DalszyOpisBudynku.Add(new Dz_1.Dz1NumerKsiegi(currNode.InnerText.Trim(), currNode.NextSibling.NextSibling.InnerText.Trim()));
                    currNode = currNode.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "10. Nieruchomość, na której usytuowany jest budynek")
            {
                if(_tmpBudynek.NieruchomoscUsytuowanyBudynek == null)
                {
                    _tmpBudynek.NieruchomoscUsytuowanyBudynek = new List<Dz_1.Dz1NieruchomoscUsytuowanyBudynek>();
                }
                 // A one-sibling scan over three labels, A, B and C. Only C stores the entry, so A
                 // and B values without a closing C are discarded when the loop ends.
                 var currNode = node.NextSibling.NextSibling;
                 var tmp = new Dz_1.Dz1NieruchomoscUsytuowanyBudynek();
                while (currNode.InnerText.Trim() != "11. Odrębność")
                {
                    if(currNode.InnerText.Trim() == "A: numer księgi wieczystej")
                    {
                        tmp.Lp = currNode.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                        tmp.NumerKsiegiWieczystej = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if (currNode.InnerText.Trim() == "B: numer obrębu ewidencyjnego")
                    {
                        tmp.NumerObrebuEwidencyjnego = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if (currNode.InnerText.Trim() == "C: numer działki ewidencyjnej")
                    {
                        tmp.NumerDzialkiEwidencyjnej = currNode.NextSibling.NextSibling.InnerText.Trim();
                        _tmpBudynek.NieruchomoscUsytuowanyBudynek.Add(tmp);
                        tmp = new Dz_1.Dz1NieruchomoscUsytuowanyBudynek();
                    }
                    currNode = currNode.NextSibling;
                }
            }else if (node.InnerText.Trim() == "11. Odrębność")
            {
                _tmpBudynek.Odrebnosc = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "12. Odłączenie - numer księgi wieczystej")
            {
                // The ordinal is fixed to "1" and the number is read from the third sibling; only
                // one entry is kept, as a single value.
                _tmpBudynek.OdlaczenieNumerKsiegi = new Dz_1.Dz1NumerKsiegi("1", node.NextSibling.NextSibling.NextSibling.InnerText.Trim());
            }else if (node.InnerText.Trim() == "13. Przyłączenie - numer księgi wieczystej")
            {
                if(_tmpBudynek.PrzylaczenieNumerKsiegiLista == null)
                {
                    _tmpBudynek.PrzylaczenieNumerKsiegiLista = new List<Dz_1.Dz1NumerKsiegi>();
                }
                // Pairs start at the second sibling and stop at label 14; the list is kept across
                // repeats because it is created only when null.
                var currNode = node.NextSibling.NextSibling;
                while (currNode.InnerText.Trim() != "14. Informacja o wyodrębnionych lokalach")
                {
                    _tmpBudynek.PrzylaczenieNumerKsiegiLista.Add(new Dz_1.Dz1NumerKsiegi(currNode.InnerText.Trim(), currNode.NextSibling.NextSibling.InnerText.Trim()));
                    currNode = currNode.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "14. Informacja o wyodrębnionych lokalach")
            {
                if(_tmpBudynek.WyodrebnioneLokale == null)
                {
                    _tmpBudynek.WyodrebnioneLokale = new List<Dz_1.Dz1WyodrebnioneLokale>();
                }
                // The same one-sibling scan: A sets the number and Lp, and B stores the entry.
                var currNode = node.NextSibling.NextSibling;
                var tmp = new Dz_1.Dz1WyodrebnioneLokale();
                while (currNode.InnerText.Trim() != "15. Części wspólne po wyodrębnieniu lokali")
                {
                    if(currNode.InnerText.Trim() == "A: numer lokalu")
                    {
                        tmp.Lp = currNode.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                        tmp.NumerLokalu = currNode.NextSibling.NextSibling.InnerText.Trim();
                    } 
                    if (currNode.InnerText.Trim() == "B: numer księgi wieczystej")
                    {
                        tmp.NumerKsiegiWieczystej = currNode.NextSibling.NextSibling.InnerText.Trim();
                        _tmpBudynek.WyodrebnioneLokale.Add(tmp);
                        tmp = new Dz_1.Dz1WyodrebnioneLokale();
                    }
                    currNode = currNode.NextSibling;
                }
            }else if (node.InnerText.Trim() == "15. Części wspólne po wyodrębnieniu lokali")
            {
                // The building's last label stores the record and starts a fresh one.
                _tmpBudynek.CzesciWspolnePoWyodrebnieniu = node.NextSibling.NextSibling.InnerText.Trim();
                BudynekList.Add(_tmpBudynek);
                _tmpBudynek = new Dz_1.Dz1Budynek();
            }
        }

        /// <summary>
        /// A device record starts at "1. Identyfikator działki", the same text as the plot's first
        /// label; status alone tells the two apart. It is closed at "5. Przyłączenie - numer księgi
        /// wieczystej".
        /// </summary>
        private void parseUrzadzenie_143(HtmlAgilityPack.HtmlNode node)
        {
            if(UrzadzenieList == null)
            {
                UrzadzenieList = new List<Dz_1.Dz1Urzadzenie>();
            }
            if (node.InnerText.Trim() == "1. Identyfikator działki")
            {
                if(_tmpUrzadzenie == null)
                {
                    _tmpUrzadzenie = new Dz_1.Dz1Urzadzenie();
                }
                _tmpUrzadzenie.Lp = node.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                // The list is created inside the loop, so it stays null when the stop label
                // directly follows this label.
                var currNode = node.NextSibling;
                while (currNode.InnerText.Trim() != "2. Położenie")
                {
                    if(_tmpUrzadzenie.IdentyfikatorDzialkiLista == null)
                    {
                        _tmpUrzadzenie.IdentyfikatorDzialkiLista = new List<Dz_1.Dz1IdentyfikatorDzialki>();
                    }
                    _tmpUrzadzenie.IdentyfikatorDzialkiLista.Add(new Dz_1.Dz1IdentyfikatorDzialki(currNode.InnerText.Trim(), currNode.NextSibling.NextSibling.InnerText.Trim()   ));
                    currNode = currNode.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "2. Położenie")
            {
                var currNode = node.NextSibling;
                // The same pattern: the list exists only if at least one pair was read before "3.
                // Opis".
                while (currNode.InnerText.Trim() != "3. Opis")
                {
                    if(_tmpUrzadzenie.PolozenieList == null)
                    {
                        _tmpUrzadzenie.PolozenieList = new List<Dz_1.Dz1PolozenieId>();
                    }
                    _tmpUrzadzenie.PolozenieList.Add(new Dz_1.Dz1PolozenieId(currNode.InnerText.Trim(), currNode.NextSibling.NextSibling.InnerText.Trim()));
                    currNode = currNode.NextSibling.NextSibling.NextSibling;
                }
            }else if (node.InnerText.Trim() == "3. Opis")
            {
                _tmpUrzadzenie.Opis = node.NextSibling.NextSibling.InnerText.Trim();
            }else if (node.InnerText.Trim() == "4. Odłączenie - numer księgi wieczystej")
            {
                // As for buildings, a single entry with ordinal "1" and the third sibling as its
                // value.
                _tmpUrzadzenie.OdlaczenieNumerKsiegi = new Dz_1.Dz1NumerKsiegi("1", node.NextSibling.NextSibling.NextSibling.InnerText.Trim());
            }else if (node.InnerText.Trim() == "5. Przyłączenie - numer księgi wieczystej")
            {
                if(_tmpUrzadzenie.PrzylaczenieNumerKsiegiLista == null)
                {
                    _tmpUrzadzenie.PrzylaczenieNumerKsiegiLista = new List<Dz_1.Dz1NumerKsiegi>();
                }

                // Pairs start at the second sibling, and their count comes from the label's
                // rowspan instead of a stop label.
                var node2 = node.NextSibling.NextSibling;
                var currNode = GetIloscWierszy(node);
                while(currNode > 0)
                {
                    _tmpUrzadzenie.PrzylaczenieNumerKsiegiLista.Add(new Dz_1.Dz1NumerKsiegi(node2.InnerText.Trim(), node2.NextSibling.NextSibling.InnerText.Trim()));
                    node2 = node2.NextSibling.NextSibling.NextSibling;
                    currNode = currNode - 1;
                }
                // The record is stored after the counted pairs; this is the device's last label.
                UrzadzenieList.Add(_tmpUrzadzenie);
                _tmpUrzadzenie = new Dz_1.Dz1Urzadzenie();
            }
        }

        /// <summary>
        /// The checks here are separate ifs rather than else-ifs, which behaves the same because
        /// the labels are distinct. A premises record starts at "1. Identyfikator lokalu" and is
        /// closed at "11. Odrębność"; any other label before the first record throws on the null
        /// _tmpLokal.
        /// </summary>
        private void parseLokal_144(HtmlAgilityPack.HtmlNode node)
        {
            if(LokalList == null)
            {
                LokalList = new List<Dz_1.Dz1Lokal>();
            }
            if (node.InnerText.Trim() == "1. Identyfikator lokalu")
            {
                if(_tmpLokal == null)
                {
                    _tmpLokal = new Dz_1.Dz1Lokal();
                }
                _tmpLokal.Lp = node.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                _tmpLokal.IdentyfikatorLokalu = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "2. Ulica")
            {
                _tmpLokal.Ulica = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "3. Numer budynku")
            {
                _tmpLokal.NumerBudynku = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "4. Numer lokalu")
            {
                _tmpLokal.NumerLokalu = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "5. Przeznaczenie lokalu")
            {
                _tmpLokal.PrzeznaczenieLokalu = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "6. Opis lokalu")
            {
                Dz_1.Dz1OpisLokalu olDz1 = new Dz_1.Dz1OpisLokalu();
                var currNode = node.NextSibling;
                // A one-sibling scan for pairs of room-type and count labels. The list is created
                // inside the loop, so it stays null when nothing lies between this label and the
                // stop label.
                while(currNode.InnerText.Trim() != "7. Opis pomieszczeń przynależnych")
                {
                    if (_tmpLokal.OpisLokaluList == null)
                    {
                        _tmpLokal.OpisLokaluList = new List<Dz_1.Dz1OpisLokalu>();
                    }
                    if (currNode.InnerText.Trim() == "A: rodzaj izby")
                    {
                        if (olDz1 == null) olDz1 = new Dz_1.Dz1OpisLokalu();
                        olDz1.Lp = currNode.PreviousSibling.InnerText.Trim().Replace('.', ' ').Trim();
                        olDz1.RodzajIzby = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    // B closes an entry: a room type without a following count is not stored.
                    if (currNode.InnerText.Trim() == "B: liczba izb")
                    {
                        olDz1.LiczbaIzb = currNode.NextSibling.NextSibling.InnerText.Trim();
                        _tmpLokal.OpisLokaluList.Add(olDz1);
                        olDz1 = new Dz_1.Dz1OpisLokalu();
                    }                    
                    currNode = currNode.NextSibling;
                }
            }

            if (node.InnerText.Trim() == "7. Opis pomieszczeń przynależnych")
            {
                Dz_1.Dz1OpisPomieszczen dz1 = new Dz_1.Dz1OpisPomieszczen();
                // The same scan for auxiliary rooms, ending at "8. Kondygnacja".
                var currNode = node.NextSibling;
                while (currNode.InnerText.Trim() != "8. Kondygnacja")
                {
                    if (_tmpLokal.OpisPomieszczenList == null)
                    {
                        _tmpLokal.OpisPomieszczenList = new List<Dz_1.Dz1OpisPomieszczen>();
                    }
                    if (currNode.InnerText.Trim() == "A: rodzaj pomieszczenia")
                    {
                        if (dz1 == null) dz1 = new Dz_1.Dz1OpisPomieszczen();
                        dz1.Lp = currNode.PreviousSibling.InnerText.Trim().Replace('.', ' ').Trim();
                        dz1.RodzajPomieszczenia = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if (currNode.InnerText.Trim() == "B: liczba pomieszczeń")
                    {
                        dz1.LiczbaPomieszczen = currNode.NextSibling.NextSibling.InnerText.Trim();
                        _tmpLokal.OpisPomieszczenList.Add(dz1);
                        dz1 = new Dz_1.Dz1OpisPomieszczen();
                    }
                    currNode = currNode.NextSibling;
                }
            }

            if (node.InnerText.Trim() == "8. Kondygnacja")
            {
                _tmpLokal.Kondygnacja = node.NextSibling.NextSibling.InnerText.Trim();
            }

            if (node.InnerText.Trim() == "9. Przyłączenie - numer księgi wieczystej")
            {
                if(_tmpLokal.PrzylaczenieNumerKsiegiList == null)
                {
                    _tmpLokal.PrzylaczenieNumerKsiegiList = new List<Dz_1.Dz1NumerKsiegi>();
                }
                // Pairs start at the second sibling. The null check below also ends the loop when
                // the three-step walk runs past the last sibling, so a missing "10." label ends
                // the list instead of failing on the next loop test.
                var currNode = node.NextSibling.NextSibling;
                while(currNode.InnerText.Trim() != "10. Nieruchomość zabudowana budynkiem")
                {
                    _tmpLokal.PrzylaczenieNumerKsiegiList.Add(new Dz_1.Dz1NumerKsiegi(currNode.InnerText.Trim(), currNode.NextSibling.NextSibling.InnerText.Trim()));
                    currNode = currNode.NextSibling.NextSibling.NextSibling;
                    if (currNode == null)
                    {
                        break;
                    }
                }
                
            }

            if (node.InnerText.Trim() == "10. Nieruchomość zabudowana budynkiem")
            {
                if(_tmpLokal.NieruchomoscZabudowanaBudynkiemList== null)
                {
                    _tmpLokal.NieruchomoscZabudowanaBudynkiemList = new List<Dz_1.Dz1NieruchomoscZabudowanaBudynkiem>();
                }
                // A one-sibling scan for the A, B and C labels, where C stores the entry. The null
                // check ends the walk at the last sibling when the stop label is absent.
                var currNode = node.NextSibling.NextSibling;
                Dz_1.Dz1NieruchomoscZabudowanaBudynkiem tmp = new Dz_1.Dz1NieruchomoscZabudowanaBudynkiem();
                while (currNode.InnerText.Trim() != "11. Odrębność")
                {
                    if(currNode.InnerText.Trim() == "A: numer księgi wieczystej")
                    {
                        tmp.Lp = currNode.PreviousSibling.InnerText.Trim().Replace('.',' ').Trim();
                        tmp.NumerKsiegiWieczystej = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if(currNode.InnerText.Trim() == "B: numer obrębu ewidencyjnego")
                    {
                        tmp.NumerObrebuEwidencyjnego = currNode.NextSibling.NextSibling.InnerText.Trim();
                    }
                    if(currNode.InnerText.Trim() == "C: numer działki ewidencyjnej")
                    {
                        tmp.NumerDzialkiEwidencyjnej = currNode.NextSibling.NextSibling.InnerText.Trim();
                        _tmpLokal.NieruchomoscZabudowanaBudynkiemList.Add(tmp);
                        tmp = new Dz_1.Dz1NieruchomoscZabudowanaBudynkiem();
                    }
                    currNode = currNode.NextSibling;
                    if(currNode == null)
                    {
                        break;
                    }
                }
            }

            // The same label also appears under buildings; status decides which parser sees it.
            // Here it completes and stores the premises record.
            if (node.InnerText.Trim() == "11. Odrębność")
            {
                _tmpLokal.Odrebnosc = node.NextSibling.NextSibling.InnerText.Trim();
                LokalList.Add(_tmpLokal);
                _tmpLokal = new Dz_1.Dz1Lokal();
            }
        }

        

        /// <summary>
        /// Only the "1. Obszar" cell is read; its value is the second sibling after the label.
        /// </summary>
        private void parseObszar_15(HtmlAgilityPack.HtmlNode node)
        {
            if (node.InnerText.Trim() == "1. Obszar")
            {
                Obszar = node.NextSibling.NextSibling.InnerText.Trim();
            }
        }

        /// <summary>
        /// Returns the label cell's rowspan as a row count, defaulting to 1. The first rowspan
        /// attribute wins. A value that Int32.Parse rejects, such as "abc" or one too large for an
        /// int, falls back to 1 through the catch. A parsed 0 or negative value is returned as is,
        /// and the callers' loops then read no pairs.
        /// </summary>
        private static int GetIloscWierszy(HtmlAgilityPack.HtmlNode node)
        {
            // The default covers both a cell with no attributes and a cell without rowspan.
            var ilosci = 1;
            try
            {
                if (node.HasAttributes)
                {
                    foreach (var item in node.Attributes.Where(item => item.Name == "rowspan"))
                    {
                        ilosci = Int32.Parse(item.Value);
                        break;
                    }
                }
            }catch(Exception e)
            {
                ilosci = 1;
            }
            return ilosci;
        }
    }
}
