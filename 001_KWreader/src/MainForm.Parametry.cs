/*
 * Event handlers and helpers behind a form's parameter tabs. Six checkbox groups each have a
 * toggle button whose caption ("check all" or "uncheck all") decides which way it flips the whole
 * group. For five of the groups, every checkbox change re-evaluates that caption. Checkbox and
 * text-box states are copied into a DefaultChxSet by WriteDefChx and back by ReadDefChx, which is
 * how settings are saved to and loaded from config files. A menu action scans subfolders of a
 * chosen folder, counts entries in each Dzial_1-O.html, and writes a CSV plus a text summary. The
 * run button saves the current state to last.cfg and then creates the checker.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using HtmlAgilityPack;
using LicenseNORLARA;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using KW_reader.Properties;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace KW_reader
{
    public partial class MainForm : Form
    {

        #region [ OKŁADKA ]

        /// <summary>
        /// Toggles the cover-page group. The button caption is the only state it reads: if it shows
        /// the "check all" resource, all seven boxes are checked and the caption swaps; otherwise
        /// all are cleared.
        /// </summary>
        private void okl_btnCheckAll_Click(object sender, EventArgs e)
        {
            // Any caption other than chxCheckAll, including chxUncheckAll, falls to the clear
            // branch.
            if (okl_btnCheckAll.Text == Resources.chxCheckAll)
            {
                okl_chxNumerKsiegi.Checked = true;
                okl_chxNazwaSadu.Checked = true;
                okl_chxSiedzibaSadu.Checked = true;
                okl_chxKodWydzialu.Checked = true;
                okl_chxNumerWydzialu.Checked = true;
                okl_chxNazwaWydzialu.Checked = true;
                okl_chxTypKsiegi.Checked = true;
                // The caption swap must follow the assignments, or the next click would repeat the
                // same direction.
                okl_btnCheckAll.Text = Resources.chxUncheckAll;
            }
            else
            {
                okl_chxNumerKsiegi.Checked = false;
                okl_chxNazwaSadu.Checked = false;
                okl_chxSiedzibaSadu.Checked = false;
                okl_chxKodWydzialu.Checked = false;
                okl_chxNumerWydzialu.Checked = false;
                okl_chxNazwaWydzialu.Checked = false;
                okl_chxTypKsiegi.Checked = false;
                okl_btnCheckAll.Text = Resources.chxCheckAll;
            }
        }
        #endregion

        #region [ PołOŻENIE NIERUCHOMOŚCI ]

        /// <summary>
        /// Checkboxes without a text box only need the group caption recomputed.
        /// </summary>
        private void pol_chxNumerBiezacyNieruchomosci_CheckedChanged(object sender, EventArgs e)
        {
            pol_CheckAll();
        }

        private void pol_chxNumerPorzadkowy_CheckedChanged(object sender, EventArgs e)
        {
            pol_CheckAll();
        }

        /// <summary>
        /// The province text box is editable only while its checkbox is ticked, so the filter value
        /// and its flag stay paired. pol_CheckAll then updates the group button.
        /// </summary>
        private void pol_chxWojewodztwo_CheckedChanged(object sender, EventArgs e)
        {
            pol_txtWojewodztwo.Enabled = pol_chxWojewodztwo.Checked;
            pol_CheckAll();
        }

        private void pol_chxPowiat_CheckedChanged(object sender, EventArgs e)
        {
            pol_txtPowiat.Enabled = pol_chxPowiat.Checked;
            pol_CheckAll();
        }

        private void pol_chxGmina_CheckedChanged(object sender, EventArgs e)
        {
            pol_txtGmina.Enabled = pol_chxGmina.Checked;
            pol_CheckAll();
        }

        private void pol_chxMiejscowosc_CheckedChanged(object sender, EventArgs e)
        {
            pol_txtMiejscowosc.Enabled = pol_chxMiejscowosc.Checked;
            pol_CheckAll();
        }

        private void pol_chxDzielnica_CheckedChanged(object sender, EventArgs e)
        {
            pol_CheckAll();
        }

        /// <summary>
        /// Derives the location group's button caption from its seven checkboxes. "Uncheck all"
        /// appears only when every box is ticked. Example: six ticked and Dzielnica clear gives
        /// "check all", so the next click ticks the seventh too.
        /// </summary>
        private void pol_CheckAll()
        {
            if (pol_chxNumerBiezacyNieruchomosci.Checked &&
                pol_chxNumerPorzadkowy.Checked &&
                pol_chxWojewodztwo.Checked &&
                pol_chxPowiat.Checked &&
                pol_chxGmina.Checked &&
                pol_chxMiejscowosc.Checked &&
                pol_chxDzielnica.Checked)
                pol_btnCheckAll.Text = Resources.chxUncheckAll;
            else
                pol_btnCheckAll.Text = Resources.chxCheckAll;
        }

        /// <summary>
        /// Refills the four location filter text boxes from the stored default parameter object.
        /// </summary>
        private void pol_btmSetDefault_Click(object sender, EventArgs e)
        {
            pol_setDefaultParams(_defaultParamsKw);

        }
        /// <summary>
        /// Copies province, county, commune and locality from defParamKw into the text boxes, but
        /// only when at least one land-register book is loaded. It does not touch the checkboxes or
        /// their Enabled links.
        /// </summary>
        private void pol_setDefaultParams(DefaultParamsKw defParamKw)
        {
            // With an empty book list the text boxes stay as they are and only the status bar
            // explains why.
            if (_listaKsiagWieczystych.Count == 0)
                statusLabel.Text = "Nie można załadować, brak ksiąg";
            else
            {
                // If defParamKw is null, the first property read throws, and the catch returns
                // with no text box changed.
                try
                {
                    pol_txtWojewodztwo.Text = defParamKw.Wojewodztwo;
                    pol_txtPowiat.Text = defParamKw.Powiat;
                    pol_txtGmina.Text = defParamKw.Gmina;
                    pol_txtMiejscowosc.Text = defParamKw.Miejscowosc;
                }
                catch (Exception)
                {
                    //do nothing
                    return;
                }

            }

        }

        /// <summary>
        /// Toggles the location group. It tests the opposite caption to the cover handler: only an
        /// exact "uncheck all" clears, and any other caption ticks everything.
        /// </summary>
        private void pol_btnCheckAll_Click(object sender, EventArgs e)
        {
            if (pol_btnCheckAll.Text == Resources.chxUncheckAll)
            {
                // Each assignment that changes a value raises CheckedChanged, which can re-run
                // pol_CheckAll mid-sequence. The explicit caption set at the end of each branch
                // gives the final result either way.
                pol_chxNumerBiezacyNieruchomosci.Checked = false;
                pol_chxNumerPorzadkowy.Checked = false;
                pol_chxWojewodztwo.Checked = false;
                pol_chxPowiat.Checked = false;
                pol_chxGmina.Checked = false;
                pol_chxMiejscowosc.Checked = false;
                pol_chxDzielnica.Checked = false;
                pol_btnCheckAll.Text = Resources.chxCheckAll;
            }
            else
            {
                pol_chxNumerBiezacyNieruchomosci.Checked = true;
                pol_chxNumerPorzadkowy.Checked = true;
                pol_chxWojewodztwo.Checked = true;
                pol_chxPowiat.Checked = true;
                pol_chxGmina.Checked = true;
                pol_chxMiejscowosc.Checked = true;
                pol_chxDzielnica.Checked = true;
                pol_btnCheckAll.Text = Resources.chxUncheckAll;
            }
        }
        #endregion

        #region [ DZIAŁKA ]

        /// <summary>
        /// Every plot checkbox handler just recomputes the group caption.
        /// </summary>
        private void dzi_chxIdentyfikatorDzialki_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        private void dzi_chxNumerDzialki_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        private void dzi_chxObrebEwidencyjny_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        private void dzi_chxPolozenie_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        private void dzi_chxUlica_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        private void dzi_chxSposobKorzystania_CheckedChanged(object sender, EventArgs e)
        {
            dzi_CheckAll();
        }

        /// <summary>
        /// Plot group caption: "uncheck all" only when all six boxes are ticked, otherwise "check
        /// all".
        /// </summary>
        private void dzi_CheckAll()
        {
            if (dzi_chxIdentyfikatorDzialki.Checked &&
                dzi_chxNumerDzialki.Checked &&
                dzi_chxObrebEwidencyjny.Checked &&
                dzi_chxPolozenie.Checked &&
                dzi_chxUlica.Checked &&
                dzi_chxSposobKorzystania.Checked)
                dzi_btnCheckAll.Text = Resources.chxUncheckAll;
            else
                dzi_btnCheckAll.Text = Resources.chxCheckAll;
        }

        /// <summary>
        /// Toggles the six plot checkboxes. An exact "uncheck all" caption clears them; any other
        /// caption ticks them.
        /// </summary>
        private void dzi_btnCheckAll_Click(object sender, EventArgs e)
        {
            if (dzi_btnCheckAll.Text == Resources.chxUncheckAll)
            {
                dzi_chxIdentyfikatorDzialki.Checked = false;
                dzi_chxNumerDzialki.Checked = false;
                dzi_chxObrebEwidencyjny.Checked = false;
                dzi_chxPolozenie.Checked = false;
                dzi_chxUlica.Checked = false;
                dzi_chxSposobKorzystania.Checked = false;
                // The caption is written after the boxes so it matches their final, uniform state.
                dzi_btnCheckAll.Text = Resources.chxCheckAll;
            }
            else
            {
                dzi_chxIdentyfikatorDzialki.Checked = true;
                dzi_chxNumerDzialki.Checked = true;
                dzi_chxObrebEwidencyjny.Checked = true;
                dzi_chxPolozenie.Checked = true;
                dzi_chxUlica.Checked = true;
                dzi_chxSposobKorzystania.Checked = true;
                dzi_btnCheckAll.Text = Resources.chxUncheckAll;
            }
        }
        #endregion

        #region [ BUDYNEK ]

        /// <summary>
        /// Each building checkbox handler re-evaluates the eleven-box building caption.
        /// </summary>
        private void bud_chxIdentyfikatorBudynku_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxPolozenie_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxIdentyfikatorDzialki_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxLiczbaKondygnacji_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxDaneAdresowe_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxLiczbaSamodzielnychLokali_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxPowierzchniaUzytkowa_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxPrzeznaczenieBudynku_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxNieruchomoscUsytuowanie_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxOdrebnosc_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        private void bud_chxCzesciWspolne_CheckedChanged(object sender, EventArgs e)
        {
            bud_CheckAll();
        }

        /// <summary>
        /// Building group caption: all eleven ticked gives "uncheck all". Example: ten ticked with
        /// Odrebnosc clear gives "check all".
        /// </summary>
        private void bud_CheckAll()
        {
            if (bud_chxIdentyfikatorBudynku.Checked &&
                bud_chxIdentyfikatorDzialki.Checked &&
                bud_chxPolozenie.Checked &&
                bud_chxDaneAdresowe.Checked &&
                bud_chxLiczbaKondygnacji.Checked &&
                bud_chxLiczbaSamodzielnychLokali.Checked &&
                bud_chxPowierzchniaUzytkowa.Checked &&
                bud_chxPrzeznaczenieBudynku.Checked &&
                bud_chxNieruchomoscUsytuowanie.Checked &&
                bud_chxOdrebnosc.Checked &&
                bud_chxCzesciWspolne.Checked)
                bud_btnCheckAll.Text = Resources.chxUncheckAll;
            else
                bud_btnCheckAll.Text = Resources.chxCheckAll;
        }

        /// <summary>
        /// Toggles the building group. Here an exact "check all" caption ticks everything, and any
        /// other caption clears all eleven boxes.
        /// </summary>
        private void bud_btnCheckAll_Click(object sender, EventArgs e)
        {
            if (bud_btnCheckAll.Text == Resources.chxCheckAll)
            {
                bud_chxIdentyfikatorBudynku.Checked = true;
                bud_chxIdentyfikatorDzialki.Checked = true;
                bud_chxPolozenie.Checked = true;
                bud_chxDaneAdresowe.Checked = true;
                bud_chxLiczbaKondygnacji.Checked = true;
                bud_chxLiczbaSamodzielnychLokali.Checked = true;
                bud_chxPowierzchniaUzytkowa.Checked = true;
                bud_chxPrzeznaczenieBudynku.Checked = true;
                bud_chxNieruchomoscUsytuowanie.Checked = true;
                bud_chxOdrebnosc.Checked = true;
                bud_chxCzesciWspolne.Checked = true;
                bud_btnCheckAll.Text = Resources.chxUncheckAll;
            }
            else
            {
                bud_chxIdentyfikatorBudynku.Checked = false;
                bud_chxIdentyfikatorDzialki.Checked = false;
                bud_chxPolozenie.Checked = false;
                bud_chxDaneAdresowe.Checked = false;
                bud_chxLiczbaKondygnacji.Checked = false;
                bud_chxLiczbaSamodzielnychLokali.Checked = false;
                bud_chxPowierzchniaUzytkowa.Checked = false;
                bud_chxPrzeznaczenieBudynku.Checked = false;
                bud_chxNieruchomoscUsytuowanie.Checked = false;
                bud_chxOdrebnosc.Checked = false;
                bud_chxCzesciWspolne.Checked = false;
                bud_btnCheckAll.Text = Resources.chxCheckAll;
            }
        }
        #endregion

        #region [ URZĄDZENIE ]

        /// <summary>
        /// Device group handlers recompute the caption from its three boxes.
        /// </summary>
        private void urz_chxIdentyfikatorDzialki_CheckedChanged(object sender, EventArgs e)
        {
            urz_CheckAll();
        }

        private void urz_chxPolozenie_CheckedChanged(object sender, EventArgs e)
        {
            urz_CheckAll();
        }

        private void urz_chxOpis_CheckedChanged(object sender, EventArgs e)
        {
            urz_CheckAll();
        }

        /// <summary>
        /// The caption reads "uncheck all" only when identifier, location and description are all
        /// ticked.
        /// </summary>
        private void urz_CheckAll()
        {
            if (urz_chxIdentyfikatorDzialki.Checked &&
                urz_chxPolozenie.Checked &&
                urz_chxOpis.Checked)
                urz_btnCheckAll.Text = Resources.chxUncheckAll;
            else
                urz_btnCheckAll.Text = Resources.chxCheckAll;
        }

        /// <summary>
        /// Toggles the three device checkboxes, keyed on an exact "check all" caption.
        /// </summary>
        private void urz_btnCheckAll_Click(object sender, EventArgs e)
        {
            if (urz_btnCheckAll.Text == Resources.chxCheckAll)
            {
                urz_chxIdentyfikatorDzialki.Checked = true;
                urz_chxPolozenie.Checked = true;
                urz_chxOpis.Checked = true;

                urz_btnCheckAll.Text = Resources.chxUncheckAll;
            }
            else
            {
                urz_chxIdentyfikatorDzialki.Checked = false;
                urz_chxPolozenie.Checked = false;
                urz_chxOpis.Checked = false;

                urz_btnCheckAll.Text = Resources.chxCheckAll;
            }
        }
        #endregion

        #region [ LOKAL ]

        /// <summary>
        /// Each unit checkbox handler recomputes the caption over all nine unit boxes.
        /// </summary>
        private void lok_chxIdentyfikatorLokalu_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxUlica_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxPrzeznaczenieLokalu_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxOpisLokalu_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxOpisPomieszczen_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxKondygnacja_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxOdrebnosc_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxNumerBudynku_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        private void lok_chxNumerLokalu_CheckedChanged(object sender, EventArgs e)
        {
            lok_CheckAll();
        }

        /// <summary>
        /// Unit group caption: "uncheck all" only when all nine are ticked.
        /// </summary>
        private void lok_CheckAll()
        {
            if (lok_chxIdentyfikatorLokalu.Checked &&
                lok_chxUlica.Checked &&
                lok_chxNumerBudynku.Checked &&
                lok_chxNumerLokalu.Checked &&
                lok_chxPrzeznaczenieLokalu.Checked &&
                lok_chxOpisLokalu.Checked &&
                lok_chxOpisPomieszczen.Checked &&
                lok_chxKondygnacja.Checked &&
                lok_chxOdrebnosc.Checked)
                lok_btnCheckAll.Text = Resources.chxUncheckAll;
            else
                lok_btnCheckAll.Text = Resources.chxCheckAll;
        }

        /// <summary>
        /// Toggles the nine unit checkboxes, keyed on an exact "check all" caption. Any other
        /// caption clears them.
        /// </summary>
        private void lok_btnCheckAll_Click(object sender, EventArgs e)
        {
            if (lok_btnCheckAll.Text == Resources.chxCheckAll)
            {
                lok_chxIdentyfikatorLokalu.Checked = true;
                lok_chxUlica.Checked = true;
                lok_chxNumerBudynku.Checked = true;
                lok_chxNumerLokalu.Checked = true;
                lok_chxPrzeznaczenieLokalu.Checked = true;
                lok_chxOpisLokalu.Checked = true;
                lok_chxOpisPomieszczen.Checked = true;
                lok_chxKondygnacja.Checked = true;
                lok_chxOdrebnosc.Checked = true;
                lok_btnCheckAll.Text = Resources.chxUncheckAll;
            }
            else
            {
                lok_chxIdentyfikatorLokalu.Checked = false;
                lok_chxUlica.Checked = false;
                lok_chxNumerBudynku.Checked = false;
                lok_chxNumerLokalu.Checked = false;
                lok_chxPrzeznaczenieLokalu.Checked = false;
                lok_chxOpisLokalu.Checked = false;
                lok_chxOpisPomieszczen.Checked = false;
                lok_chxKondygnacja.Checked = false;
                lok_chxOdrebnosc.Checked = false;
                lok_btnCheckAll.Text = Resources.chxCheckAll;
            }
        }
        #endregion

        /// <summary>
        /// Aligns the Enabled state of the five cover text boxes and four location text boxes with
        /// their checkboxes. It does not recompute any group caption.
        /// </summary>
        private void InitParams()
        {
            okl_txtNazwaSadu.Enabled = okl_chxNazwaSadu.Checked;
            okl_txtSiedzibaSadu.Enabled = okl_chxSiedzibaSadu.Checked;
            okl_txtKodWydzialu.Enabled = okl_chxKodWydzialu.Checked;
            okl_txtNumerWydzialu.Enabled = okl_chxNumerWydzialu.Checked;
            okl_txtNazwaWydzialu.Enabled = okl_chxNazwaWydzialu.Checked;
            pol_txtWojewodztwo.Enabled = pol_chxWojewodztwo.Checked;
            pol_txtPowiat.Enabled = pol_chxPowiat.Checked;
            pol_txtGmina.Enabled = pol_chxGmina.Checked;
            pol_txtMiejscowosc.Enabled = pol_chxMiejscowosc.Checked;
        }

        /// <summary>
        /// Appends one line to the info text area. The newline is a bare "\n" added after the
        /// message.
        /// </summary>
        private void Log(string message)
        {
            InputTextAreaInfo.AppendText(message);
            InputTextAreaInfo.AppendText("\n");
        }

        /// <summary>
        /// Writes each loaded land-register book to the info area through its ToString, one line
        /// per book. An empty list writes nothing.
        /// </summary>
        private void WypiszListe()
        {
            foreach (KsiegaWieczysta c in _listaKsiagWieczystych)
            {
                Log(c.ToString());
            }
            
        }

        /// <summary>
        /// Reloads default.cfg into the shared _defChx and pushes it into every control. Unlike
        /// loadDefFromFile_Click, the read's return value is not checked, so controls are refreshed
        /// from whatever _defChx holds afterwards.
        /// </summary>
        private void check_btnAllDefaultParams_Click(object sender, EventArgs e)
        {
            _defChx.CzytajZPliku("default.cfg");
            ReadDefChx(_defChx);
        }

        /// <summary>
        /// Shows licence information through the licence checker held by the form.
        /// </summary>
        private void informacjeOLicencjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _licenseChecker.showLicenseInfo();
        }

        /// <summary>
        /// Batch scan: every subfolder of a chosen folder is treated as one land-register book. For
        /// each, the handler counts plots, buildings, devices and units found in Dzial_1-O.html. It
        /// writes one CSV row per folder plus totals to a text file, then shows the totals.
        /// </summary>
        private void wypiszObiektyToolStripMenuItem_Click(object sender, EventArgs e)
        {   
            // A null path ends the action with nothing written.
            var path = AppTools.GetPath(null);
            if (path == null) return;
            // The subfolder list is held in _listaKwPaths only for this scan and is reset to null
            // at the end.
            _listaKwPaths = AppTools.GetSubFoldersList(path);

            // Both output files use relative names, so they land in the process's current working
            // directory, overwriting earlier results.
            StreamWriter wynikWyszukiwaniaCsv = new StreamWriter("analizaKsiag.csv");
            StreamWriter podsumowanieAnalizyKw = new StreamWriter("podsumowanie.txt");
            // Columns are separated by semicolons, and every row, the header included, ends with
            // "\n".
            wynikWyszukiwaniaCsv.Write("KW_path;ilosc_dzialek;ilosc_budynkow;ilosc_urzadzen;ilosc_lokali\n");

            int ileDzialek = 0, ileBudynkow = 0, ileUrzadzen = 0, ileLokali = 0;
            foreach (string kw in _listaKwPaths)
            {
                //ilosc nieruchemosci w ksiedze
                int dzialekWKw = 0, budynkowWKw = 0, urzadzenWKw = 0, lokaliWKw = 0;
                // A folder without Dzial_1-O.html still gets a row, with all four counts at zero,
                // and still counts toward the folder total in the summary.
                if (!File.Exists(kw + "\\Dzial_1-O.html"))
                {
                    wynikWyszukiwaniaCsv.Write(kw + ";" + dzialekWKw + ";" + budynkowWKw + ";" + urzadzenWKw + ";" + lokaliWKw + "\n");
                    continue;
                }
                HtmlDocument htmlDzialI = new HtmlDocument();
                // The page is parsed as UTF-8, which the Polish labels compared below depend on.
                htmlDzialI.Load(kw + "\\Dzial_1-O.html", Encoding.UTF8);
                // Collects every td cell in the document. HtmlAgilityPack's SelectNodes returns
                // null, not an empty collection, when nothing matches, hence the check below.
                var nodes = htmlDzialI.DocumentNode.SelectNodes("//td");
                if (nodes != null)
                    foreach (HtmlNode node in nodes)
                    {
                        // Each object is recognised by one table cell whose trimmed text exactly
                        // equals its label. Example: two "1. Identyfikator działki" cells and one
                        // "1. Identyfikator budynku" cell give the row "path;2;1;0;0".
                        if (node.InnerText.Trim() == "1. Identyfikator działki")
                            dzialekWKw++;
                        if (node.InnerText.Trim() == "1. Identyfikator budynku")
                            budynkowWKw++;
                        // Any cell whose trimmed text is exactly "3. Opis" increments the device
                        // count.
                        if (node.InnerText.Trim() == "3. Opis")
                            urzadzenWKw++;
                        if (node.InnerText.Trim() == "1. Identyfikator lokalu")
                            lokaliWKw++;
                    }
                // The per-folder counts go into the CSV and are then added to the running totals
                // for the summary.
                wynikWyszukiwaniaCsv.Write(kw + ";" + dzialekWKw + ";" + budynkowWKw + ";" + urzadzenWKw + ";" + lokaliWKw + "\n");
                ileDzialek += dzialekWKw;
                ileBudynkow += budynkowWKw;
                ileUrzadzen += urzadzenWKw;
                ileLokali += lokaliWKw;
            }
            // Builds the summary text once; the same string goes to podsumowanie.txt and to the
            // message box.
            String txtSubDir = "Podsumowanie działania analizy programu KW_reader\n";
            // The number analysed is the folder count, including folders skipped for lacking the
            // HTML file.
            txtSubDir += "Zanalizowano: " + _listaKwPaths.Count + " ksiąg wieczystych\n";
            txtSubDir += "w tym:\n";
            txtSubDir += "\t-działek: " + ileDzialek + "\n";
            txtSubDir += "\t-budynków: " + ileBudynkow + "\n";
            txtSubDir += "\t-urzadzeń: " + ileUrzadzen + "\n";
            txtSubDir += "\t-lokali: " + ileLokali + "\n";
            // The timestamp uses DateTime.Now with the current culture's default format.
            txtSubDir += "\n === wygenerowano: " + DateTime.Now;
            podsumowanieAnalizyKw.Write(txtSubDir);
            // Both writers are closed before the message box appears, so the files are complete
            // while the user reads it.
            wynikWyszukiwaniaCsv.Close();
            podsumowanieAnalizyKw.Close();
            MessageBox.Show(txtSubDir, "Zakończono", MessageBoxButtons.OK, MessageBoxIcon.Information);
            _listaKwPaths = null;
        }
        /// <summary>
        /// Captures the current control state into the shared _defChx and stores it as default.cfg,
        /// the same file check_btnAllDefaultParams_Click reads back.
        /// </summary>
        private void zapiszJakoDomyślneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteDefChx(ref _defChx);
            _defChx.ZapiszdoPliku("default.cfg");
        }

        /// <summary>
        /// Same capture as the default save, but ZapiszdoPliku receives null instead of a file
        /// name, so choosing the target is left to that method.
        /// </summary>
        private void zaiszUstawieniaDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WriteDefChx(ref _defChx);
            _defChx.ZapiszdoPliku(null);
        }
        /// <summary>
        /// Copies every checkbox's Checked value and nine filter text boxes into chx. Passing by
        /// ref makes the writes land in the caller's field even if DefaultChxSet is a value type.
        /// Any checkbox added here also needs its mirror line in ReadDefChx to round-trip.
        /// </summary>
        private void WriteDefChx(ref DefaultChxSet chx)
        {
            //okl
            chx.OklChxNumerKsiegiChx = okl_chxNumerKsiegi.Checked;
            chx.OklChxNazwaSaduChx = okl_chxNazwaSadu.Checked;
            chx.OklChxSiedzibaSaduChx = okl_chxSiedzibaSadu.Checked;
            chx.OklChxKodWydzialuChx = okl_chxKodWydzialu.Checked;
            chx.OklChxNumerWydzialuChx = okl_chxNumerWydzialu.Checked;
            chx.OklChxNazwaWydzialuChx = okl_chxNazwaWydzialu.Checked;
            chx.OklChxTypKsiegiChx = okl_chxTypKsiegi.Checked;

            // Only the cover and location groups have text values; the plot, building, device and
            // unit groups store checkbox flags only.
            chx.OklTxtNazwaSaduTxt = okl_txtNazwaSadu.Text;
            chx.OklTxtSiedzibaSaduTxt = okl_txtSiedzibaSadu.Text;
            chx.OklTxtKodWydzialuTxt = okl_txtKodWydzialu.Text;
            chx.OklTxtNumerWydzialuTxt = okl_txtNumerWydzialu.Text;
            chx.OklTxtNazwaWydzialuTxt = okl_txtNazwaWydzialu.Text;

            //polnier
            chx.PolChxNumerBiezacyNieruchomosciChx = pol_chxNumerBiezacyNieruchomosci.Checked;
            chx.PolChxNumerPorzadkowyChx = pol_chxNumerPorzadkowy.Checked;
            chx.PolChxWojewodztwoChx = pol_chxWojewodztwo.Checked;
            chx.PolChxPowiatChx = pol_chxPowiat.Checked;
            chx.PolChxGminaChx = pol_chxGmina.Checked;
            chx.PolChxMiejscowoscChx = pol_chxMiejscowosc.Checked;
            chx.PolChxDzielnicaChx = pol_chxDzielnica.Checked;

            chx.PolTxtWojewodztwoTxt = pol_txtWojewodztwo.Text;
            chx.PolTxtPowiatTxt = pol_txtPowiat.Text;
            chx.PolTxtGminaTxt = pol_txtGmina.Text;
            chx.PolTxtMiejscowoscTxt = pol_txtMiejscowosc.Text;

            //dzialka
            chx.DziChxIdentyfikatorDzialkiChx = dzi_chxIdentyfikatorDzialki.Checked;
            chx.DziChxNumerDzialkiChx = dzi_chxNumerDzialki.Checked;
            chx.DziChxObrebEwidencyjnyChx = dzi_chxObrebEwidencyjny.Checked;
            chx.DziChxPolozenieChx = dzi_chxPolozenie.Checked;
            chx.DziChxUlicaChx = dzi_chxUlica.Checked;
            chx.DziChxSposobKorzystaniaChx = dzi_chxSposobKorzystania.Checked;

            //budynek
            chx.BudChxIdentyfikatorBudynkuChx = bud_chxIdentyfikatorBudynku.Checked;
            chx.BudChxIdentyfikatorDzialkiChx = bud_chxIdentyfikatorDzialki.Checked;
            chx.BudChxPolozenieChx = bud_chxPolozenie.Checked;
            chx.BudChxDaneAdresoweChx = bud_chxDaneAdresowe.Checked;
            chx.BudChxLiczbaKondygnacjiChx = bud_chxLiczbaKondygnacji.Checked;
            chx.BudChxLiczbaSamodzielnychLokaliChx = bud_chxLiczbaSamodzielnychLokali.Checked;
            chx.BudChxPowierzchniaUzytkowaChx = bud_chxPowierzchniaUzytkowa.Checked;
            chx.BudChxPrzeznaczenieBudynkuChx = bud_chxPrzeznaczenieBudynku.Checked;
            chx.BudChxNieruchomoscUsytuowanieChx = bud_chxNieruchomoscUsytuowanie.Checked;
            chx.BudChxOdrebnoscChx = bud_chxOdrebnosc.Checked;
            chx.BudChxCzesciWspolneChx = bud_chxCzesciWspolne.Checked;

            //urzadzenie
            chx.UrzChxIdentyfikatorDzialkiChx = urz_chxIdentyfikatorDzialki.Checked;
            chx.UrzChxPolozenieChx = urz_chxPolozenie.Checked;
            chx.UrzChxOpisChx = urz_chxOpis.Checked;

            //lokal
            chx.LokChxIdentyfikatorLokaluChx = lok_chxIdentyfikatorLokalu.Checked;
            chx.LokChxUlicaChx = lok_chxUlica.Checked;
            chx.LokChxNumerBudynkuChx = lok_chxNumerBudynku.Checked;
            chx.LokChxNumerLokaluChx = lok_chxNumerLokalu.Checked;
            chx.LokChxPrzeznaczenieLokaluChx = lok_chxPrzeznaczenieLokalu.Checked;
            chx.LokChxOpisLokaluChx = lok_chxOpisLokalu.Checked;
            chx.LokChxOpisPomieszczenChx = lok_chxOpisPomieszczen.Checked;
            chx.LokChxKondygnacjaChx = lok_chxKondygnacja.Checked;
            chx.LokChxOdrebnoscChx = lok_chxOdrebnosc.Checked;
        }
        /// <summary>
        /// Inverse of WriteDefChx: pushes every stored flag and text back into the controls.
        /// Checked changes raise CheckedChanged, so group captions and text-box Enabled links
        /// follow through the handlers above.
        /// </summary>
        private void ReadDefChx(DefaultChxSet chx)
        {
            //okl
            okl_chxNumerKsiegi.Checked = chx.OklChxNumerKsiegiChx;
            okl_chxNazwaSadu.Checked = chx.OklChxNazwaSaduChx;
            okl_chxSiedzibaSadu.Checked = chx.OklChxSiedzibaSaduChx;
            okl_chxKodWydzialu.Checked = chx.OklChxKodWydzialuChx;
            okl_chxNumerWydzialu.Checked = chx.OklChxNumerWydzialuChx;
            okl_chxNazwaWydzialu.Checked = chx.OklChxNazwaWydzialuChx;
            okl_chxTypKsiegi.Checked = chx.OklChxTypKsiegiChx;

            // The texts are restored after the checkboxes, so a text box disabled by its cleared
            // checkbox still receives its saved value.
            okl_txtNazwaSadu.Text = chx.OklTxtNazwaSaduTxt;
            okl_txtSiedzibaSadu.Text = chx.OklTxtSiedzibaSaduTxt;
            okl_txtKodWydzialu.Text = chx.OklTxtKodWydzialuTxt;
            okl_txtNumerWydzialu.Text = chx.OklTxtNumerWydzialuTxt;
            okl_txtNazwaWydzialu.Text = chx.OklTxtNazwaWydzialuTxt;

            //polnier
            pol_chxNumerBiezacyNieruchomosci.Checked = chx.PolChxNumerBiezacyNieruchomosciChx;
            pol_chxNumerPorzadkowy.Checked = chx.PolChxNumerPorzadkowyChx;
            pol_chxWojewodztwo.Checked = chx.PolChxWojewodztwoChx;
            pol_chxPowiat.Checked = chx.PolChxPowiatChx;
            pol_chxGmina.Checked = chx.PolChxGminaChx;
            pol_chxMiejscowosc.Checked = chx.PolChxMiejscowoscChx;
            pol_chxDzielnica.Checked = chx.PolChxDzielnicaChx;

            pol_txtWojewodztwo.Text = chx.PolTxtWojewodztwoTxt;
            pol_txtPowiat.Text = chx.PolTxtPowiatTxt;
            pol_txtGmina.Text = chx.PolTxtGminaTxt;
            pol_txtMiejscowosc.Text = chx.PolTxtMiejscowoscTxt;

            //dzialka
            dzi_chxIdentyfikatorDzialki.Checked = chx.DziChxIdentyfikatorDzialkiChx;
            dzi_chxNumerDzialki.Checked = chx.DziChxNumerDzialkiChx;
            dzi_chxObrebEwidencyjny.Checked = chx.DziChxObrebEwidencyjnyChx;
            dzi_chxPolozenie.Checked = chx.DziChxPolozenieChx;
            dzi_chxUlica.Checked = chx.DziChxUlicaChx;
            dzi_chxSposobKorzystania.Checked = chx.DziChxSposobKorzystaniaChx;

            //budynek
            bud_chxIdentyfikatorBudynku.Checked = chx.BudChxIdentyfikatorBudynkuChx;
            bud_chxIdentyfikatorDzialki.Checked = chx.BudChxIdentyfikatorDzialkiChx;
            bud_chxPolozenie.Checked = chx.BudChxPolozenieChx;
            bud_chxDaneAdresowe.Checked = chx.BudChxDaneAdresoweChx;
            bud_chxLiczbaKondygnacji.Checked = chx.BudChxLiczbaKondygnacjiChx;
            bud_chxLiczbaSamodzielnychLokali.Checked = chx.BudChxLiczbaSamodzielnychLokaliChx;
            bud_chxPowierzchniaUzytkowa.Checked = chx.BudChxPowierzchniaUzytkowaChx;
            bud_chxPrzeznaczenieBudynku.Checked = chx.BudChxPrzeznaczenieBudynkuChx;
            bud_chxNieruchomoscUsytuowanie.Checked = chx.BudChxNieruchomoscUsytuowanieChx;
            bud_chxOdrebnosc.Checked = chx.BudChxOdrebnoscChx;
            bud_chxCzesciWspolne.Checked = chx.BudChxCzesciWspolneChx;

            //urzadzenie
            urz_chxIdentyfikatorDzialki.Checked = chx.UrzChxIdentyfikatorDzialkiChx;
            urz_chxPolozenie.Checked = chx.UrzChxPolozenieChx;
            urz_chxOpis.Checked = chx.UrzChxOpisChx;

            //lokal
            lok_chxIdentyfikatorLokalu.Checked = chx.LokChxIdentyfikatorLokaluChx;
            lok_chxUlica.Checked = chx.LokChxUlicaChx;
            lok_chxNumerBudynku.Checked = chx.LokChxNumerBudynkuChx;
            lok_chxNumerLokalu.Checked = chx.LokChxNumerLokaluChx;
            lok_chxPrzeznaczenieLokalu.Checked = chx.LokChxPrzeznaczenieLokaluChx;
            lok_chxOpisLokalu.Checked = chx.LokChxOpisLokaluChx;
            lok_chxOpisPomieszczen.Checked = chx.LokChxOpisPomieszczenChx;
            lok_chxKondygnacja.Checked = chx.LokChxKondygnacjaChx;
            lok_chxOdrebnosc.Checked = chx.LokChxOdrebnoscChx;
        }
        /// <summary>
        /// The settings menu is shown only while the tab named "tabEmptyCheck" is selected, and
        /// hidden on any other tab.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            ustawieniaToolStripMenuItem.Visible = tabControl1.SelectedTab.Name == "tabEmptyCheck";
        }

        /// <summary>
        /// Starts a check run. The current control state is saved to last.cfg first, so it is
        /// preserved before the checker is constructed.
        /// </summary>
        private void btn_emptyCheckRun_Click(object sender, EventArgs e)
        {
            //zapisanie parametrow z ostatniego uruchomienia
            WriteDefChx(ref _lastChxSet);
            // _lastChxSet is separate from _defChx, so running never changes the stored defaults.
            _lastChxSet.ZapiszdoPliku("last.cfg");

            // The checker receives this form and the loaded book list, and replaces any earlier
            // instance in the checker field.
            checker = new EmptyParamsCheckerClass(this, _listaKsiagWieczystych);
        }


        /// <summary>
        /// Loads settings into a fresh DefaultChxSet, leaving the shared _defChx untouched. The
        /// controls change only when CzytajZPliku returns true.
        /// </summary>
        private void loadDefFromFile_Click(object sender, EventArgs e)
        {
            DefaultChxSet chx = new DefaultChxSet(null);
            if (chx.CzytajZPliku(null)) ReadDefChx(chx);
        }

        /// <summary>
        /// The current path text is handed to the file dialog helper, and its return value always
        /// replaces the text box contents.
        /// </summary>
        private void ewidChoseFile_Click(object sender, EventArgs e)
        {
            dz_ewidTxtPath.Text = AppTools.GetWynikFileOpen(dz_ewidTxtPath.Text);
        }
        /// <summary>
        /// Public so code outside the form can report progress. Refresh repaints at once, so the
        /// new text shows even while long work keeps the UI thread busy.
        /// </summary>
        public void SetStatusLabel(String text)
        {
            statusLabel.Text = text;
            this.Refresh();
        }

        private void groupBox8_Enter(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same as ewidChoseFile_Click, but for the building path text box.
        /// </summary>
        private void bud_ewidChoseFile_Click(object sender, EventArgs e)
        {
            bud_ewidTxtPath.Text = AppTools.GetWynikFileOpen(bud_ewidTxtPath.Text);
        }

    }
}
