/*
 * Loads a folder of exported land-register books and offers tabs for checking and comparing them.
 * The constructor hides the four analysis tabs and disables the menus that need data. The run
 * button then reads every subfolder of the chosen root into `_listaKsiagWieczystych` through
 * `wczytanieDanych_mainThread`, which runs synchronously on the UI thread. On success the button
 * restores the tabs, applies the checkbox set from last.cfg and builds `_defaultParamsKw` from the
 * new list. The public properties forward checkbox and textbox state to the designer controls. The
 * okl_ handlers keep each textbox's enabled state and the check-all button label in step with the
 * checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using KW_reader.Properties;
using KW_reader.Ewid;
using KW_reader._EWOpis;
using KW_reader._Dane;
using System.Linq;
using System.Threading;
using KW_reader._Forms;
using LicenseNORLARA;
 

namespace KW_reader
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Cap on books read under the "Testowa" license type. The loop counts a folder before it
        /// tests the cap, so the 11th folder gives 11 &gt; 10 and breaks before it is added,
        /// leaving exactly 10 books.
        /// </summary>
        private readonly int MAXTESTOWA = 10;

     
        /// <summary>
        /// Supplied by the constructor. The load loop asks it for the license type once per folder,
        /// plus once for the opening log line.
        /// </summary>
        private readonly LicenseChecker _licenseChecker;
        /// <summary>
        /// Subfolder paths of the chosen root as returned by `AppTools.GetSubFoldersList`. Each run
        /// reassigns it, and each entry is read as one book.
        /// </summary>
        private List<string> _listaKwPaths;
        /// <summary>
        /// A fresh list is created at the start of every load. A load that stops part way therefore
        /// leaves only the books read so far. `okl_setDefaultParams` refuses to act when it is
        /// empty.
        /// </summary>
        private List<KsiegaWieczysta> _listaKsiagWieczystych;
        /// <summary>
        /// Rebuilt from `_listaKsiagWieczystych` only after a successful load. The okl default
        /// button copies its court and division values into the textboxes.
        /// </summary>
        private DefaultParamsKw _defaultParamsKw;
    
        /// <summary>
        /// Read from "default.cfg" in the constructor. `_lastChxSet` is read from "last.cfg" and is
        /// the set passed to `ReadDefChx` after each successful load.
        /// </summary>
        private DefaultChxSet _defChx;
        private DefaultChxSet _lastChxSet;
         


        private EmptyParamsCheckerClass checker;

        private CheckEwidFormat ce;
        private EwidTable DzialkiEwidTabela;
        private EwidTable BudynkiEwidTabela;
        private EwidTable LokaleEwidTabela;


        private FirebirdConnectorForm firebirdConnectionForm;
        private FirebirdConnector connector;



        private EwidTable DzialkiEwOpisTabela;
        private EwidTable BudynkiEwOpisTabela;
        private EwidTable LokaleEwOpisTabela;


        private PorownanieEwid porownanieEwidKw;


        private PorownanieEwid porownanieEwOpisKw;


        /// <summary>
        /// Root folder of the books. The browse button sets it, and the load overwrites it from the
        /// textbox, so text typed by hand takes precedence over the last browse result.
        /// </summary>
        private string _mainPath = "";

        /// <summary>
        /// These error lists start empty rather than null, so code reading them before any
        /// comparison sees zero entries.
        /// </summary>
        private List<BledyPorownaniaEwid> _bledyKwList = new List<BledyPorownaniaEwid>();


        private List<BledyPorownaniaEwid> _bledyKwListEwOpisAll = new List<BledyPorownaniaEwid>();

        private List<BledyPorownaniaEwid> _bledyKwListEwOpis = new List<BledyPorownaniaEwid>();




        private PorownanieEwid porownanieSwdeManagerKw;


        /// <summary>
        /// Order matters: `InitializeComponent` must run first, because every following line
        /// touches designer controls. The tabs and menus are hidden or disabled so that nothing can
        /// act on books until a load succeeds. `lc` is kept for the license checks made during
        /// loading.
        /// </summary>
        public MainForm(LicenseChecker lc)
        {
            InitializeComponent();
            InitParams();

            
            
            // These four tabs are added back only in `InputBtnRun_Click`, and only when the load
            // returns true.
            tabControl1.Controls.Remove(tabEwid);
            tabControl1.Controls.Remove(tabEmptyCheck);
            tabControl1.Controls.Remove(tabEwOpis);
            tabControl1.Controls.Remove(tabSwdeManager);

            _defChx = new DefaultChxSet("default.cfg");
            _lastChxSet = new DefaultChxSet("last.cfg");

    
            _licenseChecker = lc;
            // Four of these five items are re-enabled after every run, whether it succeeded or
            // failed. The reports item is not re-enabled by the run button.
            generujBudynkiZLokaliToolStripMenuItem.Enabled = false;
            listaKWLokaliZBudynkowToolStripMenuItem.Enabled = false;
            listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Enabled = false;
            eksportKWDoPlikuToolStripMenuItem.Enabled = false;
            raportyToolStripMenuItem.Enabled = false;


            AppTools.wstawZnacznik();
            AppTools.addLogZmianaKW("Uruchomiono aplikacje");
        }

        /// <summary>
        /// Despite its name this runs on the caller's thread, so the form is frozen during the
        /// load, and `Refresh` calls are the only way progress gets painted. It returns false only
        /// when the directory is missing. An empty root or a trial run cut short still returns
        /// true.
        /// </summary>
        private bool wczytanieDanych_mainThread(ToolStripStatusLabel statusLabelsLabel)
        {
            Log("Typ Licencji: " + _licenseChecker.getTypeOfLicense());
            Log("Uruchomiono analizę kw...\n");

            // The textbox is read here rather than trusting `_mainPath`, so what the user sees is
            // what gets loaded.
            _mainPath = InputTxtBoxMainPath.Text;

            // Only a missing directory fails here. An existing folder with no subfolders passes,
            // yields zero books and still returns true.
            if (!System.IO.Directory.Exists(_mainPath))
            {
                statusLabelsLabel.Text = Resources.Form1_wczytanieDanych_mainThread_Nie_ma_takiego_katalogu__;
                Log("Nie znaleziono podanego katalogu!!!");
                return false;
            }
         
 

            _listaKwPaths = AppTools.GetSubFoldersList(_mainPath);
            Log("Rozpoczęto analizę katalogu: " + _mainPath);
            // A one-based count of the folder being processed, incremented before any check. For
            // example, the fifth folder has `licznikKw` equal to 5 when the modulo tests run.
            int licznikKw = 0;
            int iloscKw = _listaKwPaths.Count;
            _listaKsiagWieczystych = new List<KsiegaWieczysta>();

            // Forces a repaint before the blocking loop starts. Without it the log lines written
            // above would not appear until the load ends.
            Refresh();
            foreach (string sciezkaDoKw in _listaKwPaths)
            {
                licznikKw++;
                // The license type is compared as an exact string on every iteration. Any other
                // value takes the full-speed branch below.
                if (_licenseChecker.getTypeOfLicense() == "Testowa")
                {
                    // Trial mode waits one second per book, so the 10 allowed books take about ten
                    // seconds beyond their read time.
                    System.Threading.Thread.Sleep(1000);
                    // Trial progress is logged every 5th book, at counts 5 and 10. The full branch
                    // logs every 50th book.
                    if (licznikKw % 5 == 0)
                    {
                        Log("przetworzono: " + licznikKw + "/" + iloscKw);
                        Refresh();
                    }

                    // Once the counter passes the cap, the message box is shown and the loop ends
                    // before the current folder is read. The method still returns true with the
                    // books already added.
                    if (licznikKw > MAXTESTOWA)
                    {
                        System.Windows.Forms.MessageBox.Show("Aplikacja w wersji testowej \nAplikacja przetwarza oganiczoną ilość KW\n\nAby usunąć to ograniczenie skontaktuj się z firmą Geoprzyklad.");
                        break;
                    }
                    Console.WriteLine("oczekiwano");
                }
                else
                {
                    // With a full license the log line appears every 50 books, but `Refresh` runs
                    // on every book so the form keeps repainting.
                    if (licznikKw % 50 == 0)
                        Log("przetworzono: " + licznikKw + "/" + iloscKw);
                    Refresh();
                }

                // Each subfolder is taken to be one exported book and is read through the
                // KsiegaWieczysta constructor. An exception thrown here is not caught in this
                // method. It leaves the list partly filled, and the caller reports a failed load.
                _listaKsiagWieczystych.Add(new KsiegaWieczysta(sciezkaDoKw));

             
                // The status label changes only on multiples of 20. With 45 folders it shows
                // 20/45, then 40/45, then the end text set after the loop.
                if (licznikKw % 20 != 0) continue;
                statusLabelsLabel.Text = "przetworzono: " + licznikKw + "/" + iloscKw;
            }

            // Reports the number of books actually added. Under the trial cap this can be less
            // than `iloscKw`.
            Log("\n=====\nLiczba zanalizowanych ksiąg wieczystych:  " + _listaKsiagWieczystych.Count);
            statusLabelsLabel.Text = Resources.EndThread; //wyswietlanie napisu gdy program przestanie działać

            return true;
        }

        #region danebkw

        public List<KsiegaWieczysta> ListaKW { get; }
        #endregion

        #region okl_chx

        /// <summary>
        /// These properties hold no state of their own; they read and write the designer checkboxes
        /// directly. Setting one to a new value raises that box's `CheckedChanged` handler, which
        /// for okl_ boxes also toggles the textbox and the check-all label.
        /// </summary>
        public bool OklNumerKsiegiChx
        {
            get { return okl_chxNumerKsiegi.Checked; }
            set { okl_chxNumerKsiegi.Checked = value; }
        }
        public bool OklNazwaSaduChx
        {
            get { return okl_chxNazwaSadu.Checked; }
            set { okl_chxNazwaSadu.Checked = value; }
        }
        public bool OklSiedzibaSaduChx
        {
            get { return okl_chxSiedzibaSadu.Checked; }
            set { okl_chxSiedzibaSadu.Checked = value; }
        }
        public bool OklKodWydzialuChx
        {
            get { return okl_chxKodWydzialu.Checked; }
            set { okl_chxKodWydzialu.Checked = value; }
        }
        public bool OklNumerWydzialuChx
        {
            get { return okl_chxNumerWydzialu.Checked; }
            set { okl_chxNumerWydzialu.Checked = value; }
        }
        public bool OklNazwaWydzialuChx
        {
            get { return okl_chxNazwaWydzialu.Checked; }
            set { okl_chxNazwaWydzialu.Checked = value; }
        }
        public bool OklTypKsiegiChx
        {
            get { return okl_chxTypKsiegi.Checked; }
            set { okl_chxTypKsiegi.Checked = value; }
        }

        #endregion

        #region okl_txt
        /// <summary>
        /// These read and write the okl_ textboxes directly. A value can be read or set even while
        /// the textbox is disabled because its checkbox is off.
        /// </summary>
        public string OklNazwaSaduTxt
        {
            get { return okl_txtNazwaSadu.Text; }
            set { okl_txtNazwaSadu.Text = value; }
        }
        public string OklSiedzibaSaduTxt
        {
            get { return okl_txtSiedzibaSadu.Text; }
            set { okl_txtSiedzibaSadu.Text = value; }
        }
        public string OklKodWydzialuTxt
        {
            get { return okl_txtKodWydzialu.Text; }
            set { okl_txtKodWydzialu.Text = value; }
        }
        public string OklNumerWydzialuTxt
        {
            get { return okl_txtNumerWydzialu.Text; }
            set { okl_txtNumerWydzialu.Text = value; }
        }
        public string OklNazwaWydzialuTxt
        {
            get { return okl_txtNazwaWydzialu.Text; }
            set { okl_txtNazwaWydzialu.Text = value; }
        } 
        #endregion

        #region pol_chx
        /// <summary>
        /// Placement (pol_) checkbox accessors. No `CheckedChanged` handlers for these boxes appear
        /// in this form, so setting one changes only the box.
        /// </summary>
        public bool PolNumerBiezacyNieruchomosciChx 
        {
            get { return pol_chxNumerBiezacyNieruchomosci.Checked; }
            set { pol_chxNumerBiezacyNieruchomosci.Checked = value; }
        }
        public bool PolNumerPorzadkowyChx
        {
            get { return pol_chxNumerPorzadkowy.Checked; }
            set { pol_chxNumerPorzadkowy.Checked = value; }
        }
        public bool PolWojewodztwoChx
        {
            get { return pol_chxWojewodztwo.Checked; }
            set { pol_chxWojewodztwo.Checked = value; }
        }
        public bool PolPowiatChx
        {
            get { return pol_chxPowiat.Checked; }
            set { pol_chxPowiat.Checked = value; }
        }
        public bool PolGminaChx
        {
            get { return pol_chxGmina.Checked; }
            set { pol_chxGmina.Checked = value; }
        }
        public bool PolMiejscowoscChx
        {
            get { return pol_chxMiejscowosc.Checked; }
            set { pol_chxMiejscowosc.Checked = value; }
        }
        public bool PolDzielnicaChx
        {
            get { return pol_chxDzielnica.Checked; }
            set { pol_chxDzielnica.Checked = value; }
        } 
        #endregion

        #region pol_txt
        /// <summary>
        /// Placement text accessors backed directly by the pol_ textboxes.
        /// </summary>
        public string PolWojewodztwoTxt
        {
            get { return pol_txtWojewodztwo.Text; }
            set { pol_txtWojewodztwo.Text = value; }
        }
        public string PolPowiatTxt
        {
            get { return pol_txtPowiat.Text; }
            set { pol_txtPowiat.Text = value; }
        }
        public string PolGminaTxt
        {
            get { return pol_txtGmina.Text; }
            set { pol_txtGmina.Text = value; }
        }
        public string PolMiejscowoscTxt
        {
            get { return pol_txtMiejscowosc.Text; }
            set { pol_txtMiejscowosc.Text = value; }
        } 
        #endregion

        #region dzi_chx
        /// <summary>
        /// Parcel (dzi_) checkbox accessors, each a direct pass-through to one designer checkbox.
        /// </summary>
        public bool DziIdentyfikatorDzialkiChx
        {
            get { return dzi_chxIdentyfikatorDzialki.Checked; }
            set { dzi_chxIdentyfikatorDzialki.Checked = value; }
        }
        public bool DziNumerDzialkiChx
        {
            get { return dzi_chxNumerDzialki.Checked; }
            set { dzi_chxNumerDzialki.Checked = value; }
        }
        public bool DziObrebEwidencyjnyChx
        {
            get { return dzi_chxObrebEwidencyjny.Checked; }
            set { dzi_chxObrebEwidencyjny.Checked = value; }
        }
        public bool DziPolozenieChx
        {
            get { return dzi_chxPolozenie.Checked; }
            set { dzi_chxPolozenie.Checked = value; }
        }
        public bool DziUlicaChx
        {
            get { return dzi_chxUlica.Checked; }
            set { dzi_chxUlica.Checked = value; }
        }
        public bool DziSposobKorzystaniaChx
        {
            get { return dzi_chxSposobKorzystania.Checked; }
            set { dzi_chxSposobKorzystania.Checked = value; }
        } 
        #endregion

        #region bud_chx
        /// <summary>
        /// Building (bud_) checkbox accessors, each a direct pass-through to one designer checkbox.
        /// </summary>
        public bool BudIdentyfikatorBudynkuChx
        {
            get { return bud_chxIdentyfikatorBudynku.Checked; }
            set { bud_chxIdentyfikatorBudynku.Checked = value; }
        }
        public bool BudIdentyfikatorDzialkiChx
        {
            get { return bud_chxIdentyfikatorDzialki.Checked; }
            set { bud_chxIdentyfikatorDzialki.Checked = value; }
        }
        public bool BudPolozenieChx
        {
            get { return bud_chxPolozenie.Checked; }
            set { bud_chxPolozenie.Checked = value; }
        }
        public bool BudDaneAdresoweChx
        {
            get { return bud_chxDaneAdresowe.Checked; }
            set { bud_chxDaneAdresowe.Checked = value; }
        }
        public bool BudLiczbaKondygnacjiChx
        {
            get { return bud_chxLiczbaKondygnacji.Checked; }
            set { bud_chxLiczbaKondygnacji.Checked = value; }
        }
        public bool BudLiczbaSamodzielnychLokaliChx
        {
            get { return bud_chxLiczbaSamodzielnychLokali.Checked; }
            set { bud_chxLiczbaSamodzielnychLokali.Checked = value; }
        }
        public bool BudPowierzchniaUzytkowaChx
        {
            get { return bud_chxPowierzchniaUzytkowa.Checked; }
            set { bud_chxPowierzchniaUzytkowa.Checked = value; }
        }
        public bool BudPrzeznaczenieBudynkuChx
        {
            get { return bud_chxPrzeznaczenieBudynku.Checked; }
            set { bud_chxPrzeznaczenieBudynku.Checked = value; }
        }
        public bool BudNieruchomoscUsytuowanieChx
        {
            get { return bud_chxNieruchomoscUsytuowanie.Checked; }
            set { bud_chxNieruchomoscUsytuowanie.Checked = value; }
        }
        public bool BudOdrebnoscChx
        {
            get { return bud_chxOdrebnosc.Checked; }
            set { bud_chxOdrebnosc.Checked = value; }
        }
        public bool BudCzesciWspolneChx
        {
            get { return bud_chxCzesciWspolne.Checked; }
            set { bud_chxCzesciWspolne.Checked = value; }
        } 
        #endregion

        #region urz_chx
        /// <summary>
        /// Device (urz_) checkbox accessors, each a direct pass-through to one designer checkbox.
        /// </summary>
        public bool UrzIdentyfikatorDzialkiChx
        {
            get { return urz_chxIdentyfikatorDzialki.Checked; }
            set { urz_chxIdentyfikatorDzialki.Checked = value; }
        }
        public bool UrzPolozenieChx
        {
            get { return urz_chxPolozenie.Checked; }
            set { urz_chxPolozenie.Checked = value; }
        }
        public bool UrzOpisChx
        {
            get { return urz_chxOpis.Checked; }
            set { urz_chxOpis.Checked = value; }
        } 
        #endregion

        #region lok_chx
        /// <summary>
        /// Unit (lok_) checkbox accessors, each a direct pass-through to one designer checkbox.
        /// </summary>
        public bool LokIdentyfikatorLokaluChx
        {
            get { return lok_chxIdentyfikatorLokalu.Checked; }
            set { lok_chxIdentyfikatorLokalu.Checked = value; }
        }
        public bool LokUlicaChx
        {
            get { return lok_chxUlica.Checked; }
            set { lok_chxUlica.Checked = value; }
        }
        public bool LokNumerBudynkuChx
        {
            get { return lok_chxNumerBudynku.Checked; }
            set { lok_chxNumerBudynku.Checked = value; }
        }
        public bool LokNumerLokaluChx
        {
            get { return lok_chxNumerLokalu.Checked; }
            set { lok_chxNumerLokalu.Checked = value; }
        }
        public bool LokPrzeznaczenieLokaluChx
        {
            get { return lok_chxPrzeznaczenieLokalu.Checked; }
            set { lok_chxPrzeznaczenieLokalu.Checked = value; }
        }
        public bool LokOpisLokaluChx
        {
            get { return lok_chxOpisLokalu.Checked; }
            set { lok_chxOpisLokalu.Checked = value; }
        }
        public bool LokOpisPomieszczenChx
        {
            get { return lok_chxOpisPomieszczen.Checked; }
            set { lok_chxOpisPomieszczen.Checked = value; }
        }
        public bool LokKondygnacjaChx
        {
            get { return lok_chxKondygnacja.Checked; }
            set { lok_chxKondygnacja.Checked = value; }
        }
        public bool LokOdrebnoscChx
        {
            get { return lok_chxOdrebnosc.Checked; }
            set { lok_chxOdrebnosc.Checked = value; }
        } 
        #endregion

        #region chxclick
        #region tabOkladka

        #region dane
        /// <summary>
        /// Copies the five court and division strings from `defParamKw` into the matching textboxes
        /// and leaves the checkboxes as they are. An exception during the copy is caught with no
        /// action, so the textboxes assigned before it keep their new values.
        /// </summary>
        private void okl_setDefaultParams(DefaultParamsKw defParamKw)
        {
            // Default values come from loaded books. With an empty list the status bar explains
            // the refusal and no textbox changes.
            if (_listaKsiagWieczystych.Count == 0)
            {
                statusLabel.Text = "Nie można załadować, brak ksiąg";
                return;
            }

            try
            {
                // The book number and book type have no textbox, so only these five fields receive
                // defaults.
                okl_txtNazwaSadu.Text = defParamKw.NazwaSadu;
                okl_txtSiedzibaSadu.Text = defParamKw.SiedzibaSadu;
                okl_txtKodWydzialu.Text = defParamKw.KodWydzialu;
                okl_txtNumerWydzialu.Text = defParamKw.NumerWydzialu;
                okl_txtNazwaWydzialu.Text = defParamKw.NazwaWydzialu;
            }
            catch (Exception)
            {
            }
        } 
        #endregion

        /// <summary>
        /// Passes the defaults built by the last successful load. After a failed run this is still
        /// the earlier object, while the book list has already been replaced.
        /// </summary>
        private void okl_btnSetDefault_Click(object sender, EventArgs e)
        {
            okl_setDefaultParams(_defaultParamsKw);
        }

        /// <summary>
        /// The book number and book type boxes have no textbox to toggle, so their handlers only
        /// refresh the check-all label.
        /// </summary>
        private void okl_chxNumerKsiegi_CheckedChanged(object sender, EventArgs e)
        {
            okl_CheckAll();
        }
        private void okl_chxNazwaSadu_CheckedChanged(object sender, EventArgs e)
        {
            // Each textbox is enabled only while its checkbox is ticked, so a value can be edited
            // only for fields that are selected.
            okl_txtNazwaSadu.Enabled = okl_chxNazwaSadu.Checked;
            okl_CheckAll();
        }
        private void okl_chxSiedzibaSadu_CheckedChanged(object sender, EventArgs e)
        {
            okl_txtSiedzibaSadu.Enabled = okl_chxSiedzibaSadu.Checked;
            okl_CheckAll();
        }
        private void okl_chxKodWydzialu_CheckedChanged(object sender, EventArgs e)
        {
            okl_txtKodWydzialu.Enabled = okl_chxKodWydzialu.Checked;
            okl_CheckAll();
        }
        private void okl_chxNumerWydzialu_CheckedChanged(object sender, EventArgs e)
        {
            okl_txtNumerWydzialu.Enabled = okl_chxNumerWydzialu.Checked;
            okl_CheckAll();
        }
        private void okl_chxNazwaWydzialu_CheckedChanged(object sender, EventArgs e)
        {
            okl_txtNazwaWydzialu.Enabled = okl_chxNazwaWydzialu.Checked;
            okl_CheckAll();
        }
        private void okl_chxTypKsiegi_CheckedChanged(object sender, EventArgs e)
        {
            okl_CheckAll();
        }

        /// <summary>
        /// Changes no checkboxes; it only picks the label of `okl_btnCheckAll`. All seven ticked
        /// shows the uncheck-all text, and any one unticked, for example six of seven, shows the
        /// check-all text.
        /// </summary>
        private void okl_CheckAll()
        {
            if (okl_chxNumerKsiegi.Checked &&
                okl_chxNazwaSadu.Checked &&
                okl_chxSiedzibaSadu.Checked &&
                okl_chxKodWydzialu.Checked &&
                okl_chxNumerWydzialu.Checked &&
                okl_chxNazwaWydzialu.Checked &&
                okl_chxTypKsiegi.Checked)
            {
                okl_btnCheckAll.Text = Resources.chxUncheckAll;
            }
            else
            {
                okl_btnCheckAll.Text = Resources.chxCheckAll;
            }
        }
        #endregion

        #endregion 


        #region Uruchamia

        /// <summary>
        /// Passes the current textbox text to `AppTools.GetPath` and stores whatever comes back
        /// both in `_mainPath` and in the textbox.
        /// </summary>
        private void InputBtnWybierzMainPath_Click(object sender, EventArgs e)
        {
            //ustawienia dla okna wyboru katalogu

            _mainPath = AppTools.GetPath(InputTxtBoxMainPath.Text);
            InputTxtBoxMainPath.Text = _mainPath;
        }

        /// <summary>
        /// Locks the menus and analysis tabs, then runs the whole load on the UI thread. On success
        /// it restores the tabs, the last checkbox set and the default parameters; otherwise it
        /// shows a warning. It then unlocks the run button and four menus.
        /// </summary>
        private void InputBtnRun_Click(object sender, EventArgs e)
        {
            // Disabled first so that no menu action can reach a book list that is about to be
            // rebuilt.
            generujBudynkiZLokaliToolStripMenuItem.Enabled = false;
            listaKWLokaliZBudynkowToolStripMenuItem.Enabled = false;
            listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Enabled = false;
            eksportKWDoPlikuToolStripMenuItem.Enabled = false;
            raportyToolStripMenuItem.Enabled = false;

            // A blank or whitespace-only path stops here. A non-blank path that does not exist
            // goes on, and the load returns false, giving the failure message below.
            if (InputTxtBoxMainPath.Text.Trim() == "")
            {
                MessageBox.Show(@"Wybierz ścieżkę katalogu", @"Błąd", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // Removing a tab that is already absent has no effect, so this is harmless on the
                // first run, when the constructor has already removed them.
                tabControl1.Controls.Remove(tabEmptyCheck);
                tabControl1.Controls.Remove(tabEwid);
                tabControl1.Controls.Remove(tabEwOpis);
                tabControl1.Controls.Remove(tabSwdeManager);
                // Kept disabled for the whole synchronous load and restored after the success or
                // failure branch.
                InputBtnRun.Enabled = false;

                AppTools.showWaitMessage(null);
                bool wczytano = false;
                // A book that fails to load fails the whole load, reported below.
                try { wczytano = wczytanieDanych_mainThread(statusLabel); }
                catch (Exception ex) { Log(ex.Message); }
                if (wczytano)
                {
                    // Added back in this order after the load tab, which fixes their order in the
                    // tab strip.
                    tabControl1.Controls.Add(tabEmptyCheck);
                    tabControl1.Controls.Add(tabEwid);
                    tabControl1.Controls.Add(tabEwOpis);
                    tabControl1.Controls.Add(tabSwdeManager);
                    // Runs only after the tabs are present again. `_defaultParamsKw` is built from
                    // the list just loaded, so the okl default button reflects this run's books.
                    ReadDefChx(_lastChxSet);
                    _defaultParamsKw = new DefaultParamsKw(_listaKsiagWieczystych);
                }
                else
                {
                    MessageBox.Show(@"Nie udało się załadować danych", @"Błąd", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                // The run button and the menus that need books are re-enabled whether or not the load
                // succeeded. The reports menu stays disabled here.
                InputBtnRun.Enabled = true;

                generujBudynkiZLokaliToolStripMenuItem.Enabled = true;
                listaKWLokaliZBudynkowToolStripMenuItem.Enabled = true;
                listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem.Enabled = true;
                eksportKWDoPlikuToolStripMenuItem.Enabled = true;

            }
        }
        #endregion


        /// <summary>
        /// Designer-managed controls. The accessor properties and click handlers above work
        /// directly on these fields.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog1;
        private Button InputBtnWybierzMainPath;
        private TextBox InputTxtBoxMainPath;
        private Label labelMainPath;
        private Button InputBtnRun;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;
        private OpenFileDialog openFileDialog1;
        private RichTextBox InputTextAreaInfo;
        private TabControl tabControl1;
        private TabPage tabLoadData;
        private TabPage tabEwid;
        private MenuStrip mainMenu;
        private ToolStripMenuItem pomocToolStripMenuItem;
        private ToolStripMenuItem informacjeOLicencjiToolStripMenuItem;
        private Label label1;
        private Button dz_ewidChoseFile;
        private TextBox dz_ewidTxtPath;
        private ToolStripMenuItem analizaToolStripMenuItem;
        private ToolStripMenuItem wypiszObiektyToolStripMenuItem;
        private GroupBox groupBox1;
        private TabPage tabEmptyCheck;
        private TabControl tabControl2;
        private TabPage tabOkladkaCheck;
        private TabPage tabPolozenieCheck;
        private TabPage tabDzialkiCheck;
        private TabPage tabBudynkiCheck;
        private TabPage tabUrzadzeniaCheck;
        private TabPage tabLokaleCheck;
        private GroupBox groupBox2;
        private Button okl_btnSetDefault;
        private CheckBox okl_chxNazwaSadu;
        private TextBox okl_txtNazwaWydzialu;
        private TextBox okl_txtNazwaSadu;
        private CheckBox okl_chxNazwaWydzialu;
        private CheckBox okl_chxSiedzibaSadu;
        private TextBox okl_txtNumerWydzialu;
        private TextBox okl_txtSiedzibaSadu;
        private CheckBox okl_chxNumerWydzialu;
        private CheckBox okl_chxKodWydzialu;
        private TextBox okl_txtKodWydzialu;
        private CheckBox okl_chxNumerKsiegi;
        private Button okl_btnCheckAll;
        private CheckBox okl_chxTypKsiegi;
        private ToolTip toolTip1;
        private GroupBox groupBox3;
        private CheckBox pol_chxDzielnica;
        private TextBox pol_txtMiejscowosc;
        private CheckBox pol_chxMiejscowosc;
        private TextBox pol_txtGmina;
        private CheckBox pol_chxGmina;
        private TextBox pol_txtPowiat;
        private CheckBox pol_chxPowiat;
        private TextBox pol_txtWojewodztwo;
        private CheckBox pol_chxWojewodztwo;
        private CheckBox pol_chxNumerPorzadkowy;
        private CheckBox pol_chxNumerBiezacyNieruchomosci;
        private Button pol_btmSetDefault;
        private Button pol_btnCheckAll;
        private Button check_btnAllDefaultParams;
        private Button btn_emptyCheckRun;
        private Button loadDefFromFile;
        private GroupBox groupBox4;
        private Button dzi_btnCheckAll;
        private CheckBox dzi_chxSposobKorzystania;
        private CheckBox dzi_chxUlica;
        private CheckBox dzi_chxPolozenie;
        private CheckBox dzi_chxObrebEwidencyjny;
        private CheckBox dzi_chxNumerDzialki;
        private CheckBox dzi_chxIdentyfikatorDzialki;
        private GroupBox groupBox5;
        private CheckBox bud_chxNieruchomoscUsytuowanie;
        private CheckBox bud_chxPrzeznaczenieBudynku;
        private CheckBox bud_chxPowierzchniaUzytkowa;
        private CheckBox bud_chxLiczbaSamodzielnychLokali;
        private CheckBox bud_chxLiczbaKondygnacji;
        private CheckBox bud_chxDaneAdresowe;
        private CheckBox bud_chxPolozenie;
        private CheckBox bud_chxIdentyfikatorDzialki;
        private CheckBox bud_chxIdentyfikatorBudynku;
        private CheckBox bud_chxCzesciWspolne;
        private CheckBox bud_chxOdrebnosc;
        private Button bud_btnCheckAll;
        private GroupBox groupBox6;
        private CheckBox urz_chxIdentyfikatorDzialki;
        private Button urz_btnCheckAll;
        private CheckBox urz_chxOpis;
        private CheckBox urz_chxPolozenie;
        private GroupBox groupBox7;
        private CheckBox lok_chxOdrebnosc;
        private CheckBox lok_chxOpisPomieszczen;
        private CheckBox lok_chxKondygnacja;
        private CheckBox lok_chxOpisLokalu;
        private CheckBox lok_chxPrzeznaczenieLokalu;
        private CheckBox lok_chxNumerLokalu;
        private CheckBox lok_chxNumerBudynku;
        private CheckBox lok_chxUlica;
        private CheckBox lok_chxIdentyfikatorLokalu;
        private Button lok_btnCheckAll;
        private ToolStripMenuItem ustawieniaToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private Button dz_EwidBtnRun;
        private CheckBox chx_eachKwFile;
        private GroupBox groupBox8;
        private GroupBox groupBox10;
        private Button lok_EwidBtnRun;
        private TextBox lok_ewidTxtPath;
        private Button lok_ewidChoseFile;
        private Label label3;
        private GroupBox groupBox9;
        private TextBox bud_ewidTxtPath;
        private Button bud_ewidChoseFile;
        private Label label2;
        private Button All_EwidBtnRun;
        private Button bud_EwidBtnRun;
        private ToolStripMenuItem generujBudynkiZLokaliToolStripMenuItem;
        private ToolStripMenuItem listaKWLokaliZBudynkowToolStripMenuItem;
        private ToolStripMenuItem raportyToolStripMenuItem;
        private ToolStripMenuItem raportRozbieznosciDlaGminyToolStripMenuItem;
        private TabPage tabEwOpis;
        private Button btnCreateConnection;
        private GroupBox groupBox11;
        private Label label4;
        private Label lblConnection;
        private Button btnEWOpisRunAll;
        private GroupBox groupBox14;
        private Button btnEWOpisBudUruchom;
        private GroupBox groupBox13;
        private Button btnEWOpisLokUruchom;
        private GroupBox groupBox12;
        private Button btnEWOpisDzUruchom;
        private ToolStripMenuItem wypiszListeZPESELToolStripMenuItem;
        private ToolStripMenuItem wypiszListeZPESELToolStripMenuItem1;
        private ToolStripMenuItem listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem;
        private TabPage tabSwdeManager;
        private GroupBox groupBox15;
        private Button btn_dz_SwdeM_Uruchom;
        private TextBox dz_SwdeM_filePath;
        private Button btn_dz_SwdeM_wybierz;
        private Label label5;
        private GroupBox groupBox16;
        private Button btn_bud_SwdeM_Uruchom;
        private TextBox bud_SwdeM_filePath;
        private Button btn_bud_SwdeM_wybierz;
        private Label label6;
        private GroupBox groupBox17;
        private Button btn_lok_SwdeM_Uruchom;
        private TextBox lok_SwdeM_filePath;
        private Button btn_lok_SwdeM_Wybierz;
        private Label label7;
        private ToolStripMenuItem eksportKWDoPlikuToolStripMenuItem;
  
    private System.ComponentModel.IContainer components = null;
    }
}
