/*
 * Reads the HTML page Dzial_1-Sp.html from a given folder and fills three public results: a list
 * of rights records, one perpetual-usufruct record and one housing-cooperative record. Parse walks
 * every td cell in document order and remembers the last section header it passed. Each cell is
 * then handed to the handler for that section. The handlers key on label cells and read the two
 * sibling cells after a label as the entry index and the field content. The rights handler builds
 * records across many calls using the tmp fields, so cells must arrive in page order.
 */
using HtmlAgilityPack;
using KW_reader.Dz_1;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace KW_reader
{
    public class KwDzial1Sp
    {
        /// <summary>
        /// Completed rights records, one per right; a record is added only when its "7. Rodzaj
        /// zmiany" block has been read.
        /// </summary>
        public List<Dz1SpisPraw_1_11_1> SpisPraw_Lista;
        public Dz1PrawoUzytkowaniaWieczystego1_11_2 PrawoUzytkowania;
        public Dz_1_OpisSpoldzielni_1_11_3 OpisSpoldzielni;
        /// <summary>
        /// Stop markers for the "7. Rodzaj zmiany" triple loop: a blank cell, a dash, the 1.11.2
        /// header, or the first label of the next right ends the list.
        /// </summary>
        List<string> listaPrzerwanrubryki_11_1 = new List<string> {
            "",
            "-",
            "Podrubryka 1.11.2 - Prawo użytkowania wieczystego",
            "1. Numer prawa"
        };

        string _filePath;
        /// <summary>
        /// Record under construction, shared across successive parseSpisPraw_11_1 calls; created at
        /// "1. Numer prawa" and replaced with a fresh one after it is stored.
        /// </summary>
        Dz1SpisPraw_1_11_1 tmpSpisPraw_11_1;
        /// <summary>
        /// Linked-book entry being filled between its A and B labels; appended to the current
        /// record at B.
        /// </summary>
        Dz1KsiegaPowiazana tmpKsiegaPowiazana;
        /// <summary>
        /// Share entry being filled between its A and D labels; appended to the current record at
        /// D.
        /// </summary>
        Dz1UdzialZwiazany tmpUdzialZwiazany;
        /// <summary>
        /// Walking cursor for the change-type loop, read by sprawdziPorownajSasiadowzWartoscia
        /// instead of its node parameter.
        /// </summary>
        HtmlNode tmpNode;
        public KwDzial1Sp(string pathFolder)
        {
            // The path is joined with a backslash, so pathFolder should not end with one.
            _filePath = pathFolder + "\\Dzial_1-Sp.html";
            SpisPraw_Lista = new List<Dz1SpisPraw_1_11_1>();
            PrawoUzytkowania = new Dz1PrawoUzytkowaniaWieczystego1_11_2();
            OpisSpoldzielni = new Dz_1_OpisSpoldzielni_1_11_3();
            // Any exception in parsing is caught here: the file path is appended to bledy.txt in
            // the working directory, and the results keep whatever was filled before the failure.
            try
            {
                Parse();
            }
            catch (Exception)
            {
                using (StreamWriter sw = new StreamWriter("bledy.txt", true))
                {
                    sw.WriteLine(_filePath);
                }

            }

        }
        private void Parse()
        {
            HtmlDocument doc = new HtmlDocument();
            // A missing file is not an error; the results stay as the empty objects created in the
            // constructor.
            if (File.Exists(_filePath))
            {
                doc.Load(_filePath, Encoding.UTF8);
                HtmlNodeCollection tdCollection = doc.DocumentNode.SelectNodes("//td");
                string title = "";
                // Every td goes through both switches, including header and value cells, so the
                // handlers must ignore text that is not one of their labels.
                foreach (HtmlNode td in tdCollection)
                {
                    // Only exact header texts change the current section; "Rubryka 1.12" matches
                    // no handler below, so cells after it are skipped.
                    switch (td.InnerText.Trim())
                    {
                        case "Podrubryka 1.11.1 - Spis praw związanych z własnością":
                            title = td.InnerText.Trim(); break;
                        case "Podrubryka 1.11.2 - Prawo użytkowania wieczystego":
                            title = td.InnerText.Trim(); break;
                        case "Podrubryka 1.11.3 - Opis spółdzielni mieszkaniowej":
                            title = td.InnerText.Trim(); break;
                        case "Rubryka 1.12 - Podstawa wpisu":
                            title = td.InnerText.Trim(); break;

                        default:
                            break;
                    }

                    // The header cell itself is passed to its handler too, where it matches no
                    // label and does nothing.
                    switch (title)
                    {
                        case "Podrubryka 1.11.1 - Spis praw związanych z własnością":
                            parseSpisPraw_11_1(td);
                            break;
                        case "Podrubryka 1.11.2 - Prawo użytkowania wieczystego":
                            parseSpisPraw_11_2(td);
                            break;
                        case "Podrubryka 1.11.3 - Opis spółdzielni mieszkaniowej":
                            parseSpisPraw_11_3(td);
                            break;
                    }



                }

            }
        }

        private void parseSpisPraw_11_3(HtmlNode node)
        {
            // The constructor already creates this object, so normally all three fields are
            // written into the same instance and a repeated label overwrites the earlier value.
            if (OpisSpoldzielni == null)
                OpisSpoldzielni = new Dz_1_OpisSpoldzielni_1_11_3();

            // Layout assumed for every label: the label cell is directly followed by the
            // entry-index cell and then the content cell.
            if (node.InnerText.Trim() == "1. Nazwa spółdzielni mieszkaniowej")
            {
                OpisSpoldzielni.NazwaSpoldzielniMieszkaniowej.IndexWpisu = node.NextSibling.InnerText.Trim();
                OpisSpoldzielni.NazwaSpoldzielniMieszkaniowej.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "2. Siedziba spółdzielni mieszkaniowej")
            {
                OpisSpoldzielni.SiedzibaSpoldzielniMieszkaniowej.IndexWpisu = node.NextSibling.InnerText.Trim();
                OpisSpoldzielni.SiedzibaSpoldzielniMieszkaniowej.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "3. REGON spółdzielni mieszkaniowej")
            {
                OpisSpoldzielni.RegonSpoldzielniMieszkaniowej.IndexWpisu = node.NextSibling.InnerText.Trim();
                OpisSpoldzielni.RegonSpoldzielniMieszkaniowej.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else
            {

            }
        }

        private void parseSpisPraw_11_2(HtmlNode node)
        {
            // As in the 1.11.3 handler, fields of one shared object are set, and a later matching
            // label overwrites an earlier one.
            if (PrawoUzytkowania == null)
                PrawoUzytkowania = new Dz1PrawoUzytkowaniaWieczystego1_11_2();

            if (node.InnerText.Trim() == "1. Okres użytkowania")
            {
                PrawoUzytkowania.OkresUzytkowania.IndexWpisu = node.NextSibling.InnerText.Trim();
                PrawoUzytkowania.OkresUzytkowania.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "2. Sposób korzystania")
            {
                PrawoUzytkowania.SposobKorzystania.IndexWpisu = node.NextSibling.InnerText.Trim();
                PrawoUzytkowania.SposobKorzystania.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else
            {

            }
        }

        private void parseSpisPraw_11_1(HtmlNode node)
        {


            // Starts a new right; every other label handled below writes into tmpSpisPraw_11_1, so
            // this label must come first in each right's block.
            if (node.InnerText.Trim() == "1. Numer prawa")
            {

                tmpSpisPraw_11_1 = new Dz1SpisPraw_1_11_1();
                // Lp comes from the cell just before the label, the row's ordinal column.
                tmpSpisPraw_11_1.Lp = node.PreviousSibling.InnerText.Trim();
                tmpSpisPraw_11_1.NumerPrawa.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpSpisPraw_11_1.NumerPrawa.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "2. Napis")
            {
                tmpSpisPraw_11_1.Napis.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpSpisPraw_11_1.Napis.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "3. Rodzaj prawa")
            {
                tmpSpisPraw_11_1.RodzajPrawa.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpSpisPraw_11_1.RodzajPrawa.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "4. Treść prawa")
            {
                tmpSpisPraw_11_1.TrescPrawa.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpSpisPraw_11_1.TrescPrawa.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "A: numer księgi wieczystej")
            {
                // A fresh entry already exists after each B, so this creation step matters only
                // for the first linked book.
                if (tmpKsiegaPowiazana == null)
                    tmpKsiegaPowiazana = new Dz1KsiegaPowiazana();

                tmpKsiegaPowiazana.Lp = node.PreviousSibling.InnerText.Trim();
                tmpKsiegaPowiazana.NumerKsiegi.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpKsiegaPowiazana.NumerKsiegi.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();

            }
            else if (node.InnerText.Trim() == "B: kolejny numer wpisu")
            {
                tmpKsiegaPowiazana.KolejnyNumer.IndexWpisu = node.NextSibling.InnerText.Trim();
                tmpKsiegaPowiazana.KolejnyNumer.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();
                // The list is created on first use, so a right with no linked books keeps
                // KsiegaPowiazana as null rather than an empty list.
                if (tmpSpisPraw_11_1.KsiegaPowiazana == null)
                    tmpSpisPraw_11_1.KsiegaPowiazana = new List<Dz1KsiegaPowiazana>();
                tmpSpisPraw_11_1.KsiegaPowiazana.Add(tmpKsiegaPowiazana);
                tmpKsiegaPowiazana = new Dz1KsiegaPowiazana();

            }
            else
            {
                #region Udział w prawach związanych z własnością
                // These four checks are separate ifs, not else-ifs, but the label texts differ, so
                // at most one matches a given cell.
                if (node.InnerText.Trim() == "A: wielkość udziału w nieruchomości wspólnej, którą stanowi grunt oraz części budynku i urządzenia, które nie służą wyłącznie do użytku właścicieli lokali")
                {
                    if (tmpUdzialZwiazany == null)
                        tmpUdzialZwiazany = new Dz1UdzialZwiazany();

                    tmpUdzialZwiazany.Lp = node.PreviousSibling.InnerText.Trim();
                    tmpUdzialZwiazany.WielkoscUdzialuStanowiGrunt.IndexWpisu = node.NextSibling.InnerText.Trim();
                    tmpUdzialZwiazany.WielkoscUdzialuStanowiGrunt.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();


                }
                if (node.InnerText.Trim() == "B: wielkość udziału w nieruchomości wspólnej, którą stanowi prawo użytkowania wieczystego oraz części budynku i urządzenia, które nie służą wyłącznie do użytku właścicieli lokali")
                {
                    tmpUdzialZwiazany.WielkoscUdzialuStanowiPrawo.IndexWpisu = node.NextSibling.InnerText.Trim();
                    tmpUdzialZwiazany.WielkoscUdzialuStanowiPrawo.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();


                }
                if (node.InnerText.Trim() == "C: numer księgi wieczystej")
                {
                    tmpUdzialZwiazany.NumerKsiegi.IndexWpisu = node.NextSibling.InnerText.Trim();
                    tmpUdzialZwiazany.NumerKsiegi.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();


                }
                if (node.InnerText.Trim() == "D: numer udziału w prawie")
                {
                    tmpUdzialZwiazany.NumerUdzialuWPrawie.IndexWpisu = node.NextSibling.InnerText.Trim();
                    tmpUdzialZwiazany.NumerUdzialuWPrawie.TrescPola = node.NextSibling.NextSibling.InnerText.Trim();
                    // As with linked books, UdzialPowiazany stays null for a right without shares.
                    if (tmpSpisPraw_11_1.UdzialPowiazany == null)
                        tmpSpisPraw_11_1.UdzialPowiazany = new List<Dz1UdzialZwiazany>();
                    tmpSpisPraw_11_1.UdzialPowiazany.Add(tmpUdzialZwiazany);
                    tmpUdzialZwiazany = new Dz1UdzialZwiazany();

                }
                #endregion
                //7. Rodzaj zmiany
                if (node.InnerText.Trim() == "7. Rodzaj zmiany")
                {
                    tmpNode = node.NextSibling;
                    if (tmpSpisPraw_11_1.RodzajZmianyList == null)
                        tmpSpisPraw_11_1.RodzajZmianyList = new KW_WpisLista();
                    // The end check looks at the whole triple before it is added, so a marker in
                    // any of the three cells stops the loop without adding that triple.
                    while (!sprawdzKoniecListy(node, listaPrzerwanrubryki_11_1))
                    {
                        tmpSpisPraw_11_1.RodzajZmianyList.Add(new KW_WpisItemOnList(tmpNode.InnerText.Trim(),
                            tmpNode.NextSibling.InnerText.Trim(),
                            tmpNode.NextSibling.NextSibling.InnerText.Trim()));
                        // Moves the cursor three cells forward to the start of the next triple.
                        tmpNode = tmpNode.NextSibling.NextSibling.NextSibling;
                    }
                    // Reaching this label closes the current right: it is stored, and the later
                    // labels of the next right need "1. Numer prawa" to start a record again.
                    SpisPraw_Lista.Add(tmpSpisPraw_11_1);
                    tmpSpisPraw_11_1 = new Dz1SpisPraw_1_11_1();
                }
            }





        }

        /// <summary>
        /// Returns true as soon as any marker matches tmpNode or one of its next two siblings; the
        /// node argument is passed on but not read.
        /// </summary>
        private bool sprawdzKoniecListy(HtmlNode node, List<string> listaPrzerwan)
        {
            foreach (string item in listaPrzerwan)
            {
                if (sprawdziPorownajSasiadowzWartoscia(node, item))
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Compares the cursor cell and its next two siblings with val. Running past the last
        /// sibling throws here, and any exception counts as a match, so the triple loop ends
        /// instead of failing.
        /// </summary>
        private bool sprawdziPorownajSasiadowzWartoscia(HtmlNode node, string val)
        {
            try
            {
                if (tmpNode.InnerText.Trim() == val) return true;
                if (tmpNode.NextSibling.InnerText.Trim() == val) return true;
                if (tmpNode.NextSibling.NextSibling.InnerText.Trim() == val) return true;
            }
            catch (NullReferenceException)
            {

                return true;
            }
            catch (ArgumentNullException)
            {

                return true;
            }
            catch (Exception)
            {
                return true;

            }
            return false;


        }
    }

}
