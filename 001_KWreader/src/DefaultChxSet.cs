/*
 * Keeps a set of on/off flags and a few default texts, grouped by the field prefixes Okl, Pol,
 * Dzi, Bud, Urz and Lok, and stores them in a plain text file of "Key : value" lines.
 * ZapiszdoPliku writes every field in a fixed order. CzytajZPliku reads the file back line by line
 * and hands each key and value to SetParam, which assigns the field whose key matches. Both
 * methods fall back to a Windows Forms file dialog filtered to .cfg files when no path is passed.
 * The constructor joins them: given an existing path it loads that file, otherwise it writes the
 * current defaults to the path.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace KW_reader
{
    /// <summary>
    /// domyślne ustawienia CHX przy zapisie kw
    /// </summary>
    class DefaultChxSet
    {
        /// <summary>
        /// Flags start as false and text values as empty strings, so a file that lacks a key leaves
        /// that field at this default after reading.
        /// </summary>
        public bool OklChxNumerKsiegiChx = false;
        public bool OklChxNazwaSaduChx = false;
        public string OklTxtNazwaSaduTxt = "";
        public bool OklChxSiedzibaSaduChx = false;
        public string OklTxtSiedzibaSaduTxt = "";
        public bool OklChxKodWydzialuChx = false;
        public string OklTxtKodWydzialuTxt = "";
        public bool OklChxNumerWydzialuChx = false;
        public string OklTxtNumerWydzialuTxt = "";
        public bool OklChxNazwaWydzialuChx = false;
        public string OklTxtNazwaWydzialuTxt = "";
        public bool OklChxTypKsiegiChx = false;

        public bool PolChxNumerBiezacyNieruchomosciChx = false;
        public bool PolChxNumerPorzadkowyChx = false;
        public bool PolChxWojewodztwoChx = false;
        public string PolTxtWojewodztwoTxt = "";
        public bool PolChxPowiatChx = false;
        public string PolTxtPowiatTxt = "";
        public bool PolChxGminaChx = false;
        public string PolTxtGminaTxt = "";
        public bool PolChxMiejscowoscChx = false;
        public string PolTxtMiejscowoscTxt = "";
        /// <summary>
        /// Only a flag is kept for this item; unlike the four fields above it, it has no text value
        /// in the file.
        /// </summary>
        public bool PolChxDzielnicaChx = false;

        /// <summary>
        /// The Dzi, Bud, Urz and Lok groups hold flags only. Their keys in the file carry a
        /// lowercase prefix such as "dzi_" only where the same name occurs in more than one group:
        /// IdentyfikatorDzialki and Polozenie in three groups each, Ulica and Odrebnosc in two
        /// each.
        /// </summary>
        public bool DziChxIdentyfikatorDzialkiChx = false;
        public bool DziChxNumerDzialkiChx = false;
        public bool DziChxObrebEwidencyjnyChx = false;
        public bool DziChxPolozenieChx = false;
        public bool DziChxUlicaChx = false;
        public bool DziChxSposobKorzystaniaChx = false;

        public bool BudChxIdentyfikatorBudynkuChx = false;
        public bool BudChxIdentyfikatorDzialkiChx = false;
        public bool BudChxPolozenieChx = false;
        public bool BudChxDaneAdresoweChx = false;
        public bool BudChxLiczbaKondygnacjiChx = false;
        public bool BudChxLiczbaSamodzielnychLokaliChx = false;
        public bool BudChxPowierzchniaUzytkowaChx = false;
        public bool BudChxPrzeznaczenieBudynkuChx = false;
        public bool BudChxNieruchomoscUsytuowanieChx = false;
        public bool BudChxOdrebnoscChx = false;
        public bool BudChxCzesciWspolneChx = false;

        public bool UrzChxIdentyfikatorDzialkiChx = false;
        public bool UrzChxPolozenieChx = false;
        public bool UrzChxOpisChx = false;

        public bool LokChxIdentyfikatorLokaluChx = false;
        public bool LokChxUlicaChx = false;
        public bool LokChxNumerBudynkuChx = false;
        public bool LokChxNumerLokaluChx = false;
        public bool LokChxPrzeznaczenieLokaluChx = false;
        public bool LokChxOpisLokaluChx = false;
        public bool LokChxOpisPomieszczenChx = false;
        public bool LokChxKondygnacjaChx = false;
        public bool LokChxOdrebnoscChx = false;
        
        /// <summary>
        /// Set by the constructor to its path argument when one is passed; otherwise it stays null.
        /// </summary>
        private string _path = null;

        /// <summary>
        /// With no argument, or null, the object keeps the defaults above and touches no file.
        /// Given a path that does not exist yet, the defaults are written there, so a later
        /// construction with the same path finds and loads the file. A flag value that
        /// Boolean.Parse cannot read throws out of the constructor.
        /// </summary>
        public DefaultChxSet(string path = null)
        {
            if (path != null)
            {
                if (File.Exists(path) && path.Trim() != "")
                {
                    CzytajZPliku(path);
                }
                else
                {
                    // The path is non-null here, so ZapiszdoPliku writes straight to it without
                    // showing a dialog.
                    ZapiszdoPliku(path);
                }
                this._path = path;
            }
        }

        /// <summary>
        /// With a null path a save dialog asks for the file, and cancelling it returns without
        /// writing anything. StreamWriter opened this way replaces any earlier content of the file.
        /// </summary>
        public void ZapiszdoPliku(string filepath =null)
        {
            if (filepath == null)
            {
                filepath = GetCfgFileSave();
                if (filepath == null) return;
            }

            using (StreamWriter sw = new StreamWriter(filepath))
            {
                // Every entry starts with "\n", so the file begins with an empty line and has no
                // trailing newline; the reader skips that empty line because it holds no colon.
                // The spaces that pad keys to a column are removed by Trim when reading. Flags are
                // written by bool.ToString as "True" or "False", which Boolean.Parse accepts back.
                // Each key here must match the string compared in SetParam exactly, including
                // "OpisPomiesczenCHX"; a key spelled differently in one place is ignored on read
                // and the field keeps its value.
                sw.Write("\nNumerKsiegiCHX                 : " + OklChxNumerKsiegiChx.ToString() + 
                    "\nNazwaSaduCHX                 : " + OklChxNazwaSaduChx.ToString() + 
                    "\nNazwaSaduTXT                 : " + OklTxtNazwaSaduTxt +
                    "\nSiedzibaSaduCHX              : " + OklChxSiedzibaSaduChx.ToString() + 
                    "\nSiedzibaSaduTXT              : " + OklTxtSiedzibaSaduTxt +
                    "\nKodWydzialuCHX               : " + OklChxKodWydzialuChx.ToString() + 
                    "\nKodWydzialuTXT               : " + OklTxtKodWydzialuTxt +
                    "\nNumerWydzialuCHX             : " + OklChxNumerWydzialuChx.ToString() + 
                    "\nNumerWydzialuTXT             : " + OklTxtNumerWydzialuTxt +
                    "\nNazwaWydzialuCHX             : " + OklChxNazwaWydzialuChx.ToString() + 
                    "\nNazwaWydzialuTXT             : " + OklTxtNazwaWydzialuTxt +
                    "\nTypKsiegiCHX                 : " + OklChxTypKsiegiChx.ToString() + 
                    "\nNumerBiezacyNieruchomosciCHX : " + PolChxNumerBiezacyNieruchomosciChx.ToString() + 
                    "\nNumerPorzadkowyCHX           : " + PolChxNumerPorzadkowyChx.ToString() + 
                    "\nWojewodztwoCHX               : " + PolChxWojewodztwoChx.ToString() + 
                    "\nWojewodztwoTXT               : " + PolTxtWojewodztwoTxt +
                    "\nPowiatCHX                    : " + PolChxPowiatChx.ToString() + 
                    "\nPowiatTXT                    : " + PolTxtPowiatTxt + 
                    "\nGminaCHX                     : " + PolChxGminaChx.ToString() + 
                    "\nGminaTXT                     : " + PolTxtGminaTxt +
                    "\nMiejscowoscCHX               : " + PolChxMiejscowoscChx.ToString() + 
                    "\nMiejscowoscTXT               : " + PolTxtMiejscowoscTxt +
                    "\nDzielnicaCHX                 : " + PolChxDzielnicaChx.ToString() + 
                    "\ndzi_IdentyfikatorDzialkiCHX      : " + DziChxIdentyfikatorDzialkiChx.ToString() + 
                    "\nNumerDzialkiCHX              : " + DziChxNumerDzialkiChx.ToString() + 
                    "\nObrebEwidencyjnyCHX          : " + DziChxObrebEwidencyjnyChx.ToString() + 
                    "\ndzi_PolozenieCHX                 : " + DziChxPolozenieChx.ToString() + 
                    "\ndzi_UlicaCHX                     : " + DziChxUlicaChx.ToString() + 
                    "\nSposobKorzystaniaCHX         : " + DziChxSposobKorzystaniaChx.ToString() + 
                    "\nIdentyfikatorBudynkuCHX      : " + BudChxIdentyfikatorBudynkuChx.ToString() + 
                    "\nbud_IdentyfikatorDzialkiCHX      : " + BudChxIdentyfikatorDzialkiChx.ToString() + 
                    "\nbud_PolozenieCHX                 : " + BudChxPolozenieChx.ToString() + 
                    "\nDaneAdresoweCHX              : " + BudChxDaneAdresoweChx.ToString() + 
                    "\nLiczbaKondygnacjiCHX         : " + BudChxLiczbaKondygnacjiChx.ToString() + 
                    "\nLiczbaSamodzielnychLokaliCHX : " + BudChxLiczbaSamodzielnychLokaliChx.ToString() + 
                    "\nPowierzchniaUzytkowaCHX      : " + BudChxPowierzchniaUzytkowaChx.ToString() + 
                    "\nPrzeznaczenieBudynkuCHX      : " + BudChxPrzeznaczenieBudynkuChx.ToString() + 
                    "\nNieruchomoscUsytuowanieCHX   : " + BudChxNieruchomoscUsytuowanieChx.ToString() + 
                    "\nbud_OdrebnoscCHX                 : " + BudChxOdrebnoscChx.ToString() + 
                    "\nCzesciWspolneCHX             : " + BudChxCzesciWspolneChx.ToString() + 
                    "\nurz_IdentyfikatorDzialkiCHX      : " + UrzChxIdentyfikatorDzialkiChx.ToString() + 
                    "\nurz_PolozenieCHX                 : " + UrzChxPolozenieChx.ToString() + 
                    "\nOpisCHX                      : " + UrzChxOpisChx.ToString() + 
                    "\nIdentyfikatorLokaluCHX       : " + LokChxIdentyfikatorLokaluChx.ToString() + 
                    "\nlok_UlicaCHX                     : " + LokChxUlicaChx.ToString() + 
                    "\nNumerBudynkuCHX              : " + LokChxNumerBudynkuChx.ToString() + 
                    "\nNumerLokaluCHX               : " + LokChxNumerLokaluChx.ToString() + 
                    "\nPrzeznaczenieLokaluCHX       : " + LokChxPrzeznaczenieLokaluChx.ToString() + 
                    "\nOpisLokaluCHX                : " + LokChxOpisLokaluChx.ToString() + 
                    "\nOpisPomiesczenCHX            : " + LokChxOpisPomieszczenChx.ToString() + 
                    "\nKondygnacjaCHX               : " + LokChxKondygnacjaChx.ToString() + 
                    "\nlok_OdrebnoscCHX                 : " + LokChxOdrebnoscChx.ToString());
                sw.Close();
            }
        }
        /// <summary>
        /// Returns false when the dialog is cancelled or the file is not there, and true once every
        /// line has been read. With a null path an open dialog asks for the file. Fields whose keys
        /// are absent from the file keep their current values, so a read only overwrites what the
        /// file names.
        /// </summary>
        public bool CzytajZPliku(string filepath = null)
        {
            if (filepath == null)
            {
                filepath = GetCfgFileOpen();
                if (filepath == null) return false;
            }
            if (File.Exists(filepath) && filepath.Trim() != "")
            {
                string line = "";
                // The file is closed even when a value throws while it is read.
                using (StreamReader sr = new StreamReader(filepath))
                while((line = sr.ReadLine()) != null)
                {
                    // A line is used only if it has a colon after its first character; the empty
                    // first line and other lines without a colon are skipped, and for ":x" the
                    // last colon is at index 0, so that line is skipped too.
                    if (line.LastIndexOf(':') > 0)
                    {
                        // The text after the first colon becomes the value. For
                        // "NazwaSaduTXT : Sad : X" the value is "Sad : X".
                        string[] temp = line.Split(new[] { ':' }, 2);
                        // Splitting with a count of 2 always yields two items here, because the
                        // line holds at least one colon.
                        SetParam(temp[0].Trim(), temp[1].Trim());
                    }
                }
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Compares the name with every key in turn rather than stopping at the first match; a name
        /// matching no key changes nothing, so unknown keys are ignored. Flag values go through
        /// Boolean.Parse, which accepts "True" or "False" in any letter case and throws
        /// FormatException on anything else, such as an empty value, ending the read in
        /// CzytajZPliku. Text values are stored as given after trimming.
        /// </summary>
        private void SetParam(string name, string val)
        {
            if (name == "NumerKsiegiCHX") OklChxNumerKsiegiChx = Boolean.Parse(val); 
            if (name == "NazwaSaduCHX") OklChxNazwaSaduChx = Boolean.Parse(val); 
            if (name == "SiedzibaSaduCHX") OklChxSiedzibaSaduChx = Boolean.Parse(val); 
            if (name == "KodWydzialuCHX") OklChxKodWydzialuChx = Boolean.Parse(val); 
            if (name == "NumerWydzialuCHX") OklChxNumerWydzialuChx = Boolean.Parse(val); 
            if (name == "NazwaWydzialuCHX") OklChxNazwaWydzialuChx = Boolean.Parse(val); 
            if (name == "TypKsiegiCHX") OklChxTypKsiegiChx = Boolean.Parse(val); 
            if (name == "NazwaSaduTXT") OklTxtNazwaSaduTxt = val; 
            if (name == "SiedzibaSaduTXT") OklTxtSiedzibaSaduTxt = val; 
            if (name == "KodWydzialuTXT") OklTxtKodWydzialuTxt = val; 
            if (name == "NumerWydzialuTXT") OklTxtNumerWydzialuTxt = val; 
            if (name == "NazwaWydzialuTXT") OklTxtNazwaWydzialuTxt = val; 

            if (name == "NumerBiezacyNieruchomosciCHX") PolChxNumerBiezacyNieruchomosciChx = Boolean.Parse(val); 
            if (name == "NumerPorzadkowyCHX") PolChxNumerPorzadkowyChx = Boolean.Parse(val); 
            if (name == "WojewodztwoCHX") PolChxWojewodztwoChx = Boolean.Parse(val); 
            if (name == "PowiatCHX") PolChxPowiatChx = Boolean.Parse(val); 
            if (name == "GminaCHX") PolChxGminaChx = Boolean.Parse(val); 
            if (name == "MiejscowoscCHX") PolChxMiejscowoscChx = Boolean.Parse(val); 
            if (name == "DzielnicaCHX") PolChxDzielnicaChx = Boolean.Parse(val); 
            if (name == "WojewodztwoTXT") PolTxtWojewodztwoTxt = val; 
            if (name == "PowiatTXT") PolTxtPowiatTxt = val; 
            if (name == "GminaTXT") PolTxtGminaTxt = val; 
            if (name == "MiejscowoscTXT") PolTxtMiejscowoscTxt = val; 

            // These keys must keep their prefix; "IdentyfikatorDzialkiCHX" without one matches no
            // key at all.
            if (name == "dzi_IdentyfikatorDzialkiCHX") DziChxIdentyfikatorDzialkiChx = Boolean.Parse(val); 
            if (name == "NumerDzialkiCHX") DziChxNumerDzialkiChx = Boolean.Parse(val); 
            if (name == "ObrebEwidencyjnyCHX") DziChxObrebEwidencyjnyChx = Boolean.Parse(val); 
            if (name == "dzi_PolozenieCHX") DziChxPolozenieChx = Boolean.Parse(val); 
            if (name == "dzi_UlicaCHX") DziChxUlicaChx = Boolean.Parse(val); 
            if (name == "SposobKorzystaniaCHX") DziChxSposobKorzystaniaChx = Boolean.Parse(val); 

            if (name == "IdentyfikatorBudynkuCHX") BudChxIdentyfikatorBudynkuChx = Boolean.Parse(val); 
            if (name == "bud_IdentyfikatorDzialkiCHX") BudChxIdentyfikatorDzialkiChx = Boolean.Parse(val); 
            if (name == "bud_PolozenieCHX") BudChxPolozenieChx = Boolean.Parse(val); 
            if (name == "DaneAdresoweCHX") BudChxDaneAdresoweChx = Boolean.Parse(val); 
            if (name == "LiczbaKondygnacjiCHX") BudChxLiczbaKondygnacjiChx = Boolean.Parse(val); 
            if (name == "LiczbaSamodzielnychLokaliCHX") BudChxLiczbaSamodzielnychLokaliChx = Boolean.Parse(val); 
            if (name == "PowierzchniaUzytkowaCHX") BudChxPowierzchniaUzytkowaChx = Boolean.Parse(val); 
            if (name == "PrzeznaczenieBudynkuCHX") BudChxPrzeznaczenieBudynkuChx = Boolean.Parse(val); 
            if (name == "NieruchomoscUsytuowanieCHX") BudChxNieruchomoscUsytuowanieChx = Boolean.Parse(val); 
            if (name == "bud_OdrebnoscCHX") BudChxOdrebnoscChx = Boolean.Parse(val); 
            if (name == "CzesciWspolneCHX") BudChxCzesciWspolneChx = Boolean.Parse(val); 

            if (name == "urz_IdentyfikatorDzialkiCHX") UrzChxIdentyfikatorDzialkiChx = Boolean.Parse(val); 
            if (name == "urz_PolozenieCHX") UrzChxPolozenieChx = Boolean.Parse(val); 
            // OpisCHX has no prefix and sets the Urz flag; the Lok group's description flags use
            // the separate keys OpisLokaluCHX and OpisPomiesczenCHX.
            if (name == "OpisCHX") UrzChxOpisChx = Boolean.Parse(val); 


            if (name == "IdentyfikatorLokaluCHX") LokChxIdentyfikatorLokaluChx = Boolean.Parse(val); 
            if (name == "lok_UlicaCHX") LokChxUlicaChx = Boolean.Parse(val); 
            if (name == "NumerBudynkuCHX") LokChxNumerBudynkuChx = Boolean.Parse(val); 
            if (name == "NumerLokaluCHX") LokChxNumerLokaluChx = Boolean.Parse(val); 
            if (name == "PrzeznaczenieLokaluCHX") LokChxPrzeznaczenieLokaluChx = Boolean.Parse(val); 
            if (name == "OpisLokaluCHX") LokChxOpisLokaluChx = Boolean.Parse(val); 
            if (name == "OpisPomiesczenCHX") LokChxOpisPomieszczenChx = Boolean.Parse(val); 
            if (name == "KondygnacjaCHX") LokChxKondygnacjaChx = Boolean.Parse(val); 
            if (name == "lok_OdrebnoscCHX") LokChxOdrebnoscChx = Boolean.Parse(val);
        }
        /// <summary>
        /// Returns the chosen file name, or null when the dialog closes with anything but OK, in
        /// which case ZapiszdoPliku writes nothing. RestoreDirectory puts the process's current
        /// directory back after the dialog closes.
        /// </summary>
        private string GetCfgFileSave()
        {
            SaveFileDialog openPdfFileDialog = new SaveFileDialog();
            openPdfFileDialog.Filter = "cfg file (*.cfg)|*.cfg";
            openPdfFileDialog.RestoreDirectory = true;
            if (openPdfFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openPdfFileDialog.FileName;
            }
            else
                return null;
        }
        /// <summary>
        /// Works like the save dialog but picks a file to read; a null result makes CzytajZPliku
        /// return false.
        /// </summary>
        private string GetCfgFileOpen()
        {
            OpenFileDialog openPdfFileDialog = new OpenFileDialog();
            openPdfFileDialog.Filter = "cfg file (*.cfg)|*.cfg";
            openPdfFileDialog.RestoreDirectory = true;
            if (openPdfFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openPdfFileDialog.FileName;
            }
            else
                return null;
        }
    }
}
