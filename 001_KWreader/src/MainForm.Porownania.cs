/*
 * Compares the land-register books in _listaKsiagWieczystych against parcel, building and premises
 * registries. The registries come from CSV or Excel files, from an SWDE Manager export, or from an
 * EWOpis Firebird database reached through a connector made in a dialog. Each run builds an
 * EwidTable, hands it with a save path to a PorownanieEwid comparer, and keeps the comparer's
 * error list in a form field. The registry tables and error lists stay in fields, so the report
 * menu can later rebuild parcel divergence reports from them. GetExcelFileSave is the shared save
 * dialog, and a null path from it ends a run before any analysis. The other report items write
 * deduplicated text lists of the loaded books into files named relative to the current directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HtmlAgilityPack;
using KW_reader.Dz_1;
using KW_reader.Ewid;
using KW_reader._Dane;
using KW_reader._Tools;
using KW_reader._SwdeManager;
using KW_reader._EWOpis.sqlFirebird;
using KW_reader._Forms;


namespace KW_reader {
    public partial class MainForm {
        #region PAGE PORÓWNANIE

        private void lok_ewidChoseFile_Click(object sender, EventArgs e) {
            lok_ewidTxtPath.Text = AppTools.GetWynikFileOpen(lok_ewidTxtPath.Text);
        }

        /// <summary>
        /// Clears the comparer so GetBledyKwDzialkiEwid builds a new one. The errors it returns are
        /// appended to _bledyKwList, so the results of earlier runs stay in that list.
        /// </summary>
        private void dz_EwidBtnRun_Click(object sender, EventArgs e) {
            porownanieEwidKw = null;
            if (!File.Exists(dz_ewidTxtPath.Text)) {
                MessageBox.Show("Nie znaleziono pliku!", "Błąd", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
            string firstFilePath = dz_ewidTxtPath.Text;
            // With no second argument, GetBledyKwDzialkiEwid opens its own save dialog, proposing
            // Ewid\dz_zbiorczy.xls.
            _bledyKwList.AddRange(GetBledyKwDzialkiEwid(firstFilePath));
            // Enabling the report menu lets its items use the parcels table just built in
            // DzialkiEwidTabela.
            raportyToolStripMenuItem.Enabled = true;

        }
        /// <summary>
        /// Returns the comparer's errors for one parcel registry file. When All_EwidBtnRun_Click
        /// passes fPath, that path is used instead of the save dialog. A cancelled dialog (null or
        /// empty path) returns an empty list without reading the file. A .csv file first goes
        /// through the CheckEwidFormat dialog for its separator and header row; any other extension
        /// is read as Excel. The comparer in porownanieEwidKw is reused when already set, so one
        /// run of the All handler feeds up to three registries into one comparer.
        /// </summary>
        List<BledyPorownaniaEwid> GetBledyKwDzialkiEwid(string pathEwidFile, string fPath = null)
        {
            string filePath = null;
            if (fPath == null)
            {
                filePath = GetExcelFileSave("Ewid\\dz_zbiorczy.xls");
            }
            else
            {
                filePath = fPath;
            }
            AppTools.addLog("GetBledyKwDzialki filepath" + filePath);
            AppTools.addLog("GetBledyKwDzialki pathEwidFile" + pathEwidFile);
            if (filePath == null || filePath == "")
            {
                return new List<BledyPorownaniaEwid>();
            }
            // Path.GetExtension keeps the letter case, so only a lowercase ".csv" takes this
            // branch; a file named "dzialki.CSV" is handed to ExcelReader.
            if (Path.GetExtension(pathEwidFile) == ".csv")
            {
                ce = new CheckEwidFormat(pathEwidFile);
                ce.ShowDialog();
                // When IsSet is false nothing is analysed, and after the notice below an empty
                // list is returned.
                if (ce.IsSet)
                {
                    DzialkiEwidTabela = new EwidTable(pathEwidFile, ce.Separator, ce.IsHeader);
                    if (porownanieEwidKw == null)
                    {
                        porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                    }
                    porownanieEwidKw.AnalizujDzialki(DzialkiEwidTabela, filePath, chx_eachKwFile.Checked);
                    // The source CSV is removed from disk once the analysis has run, so a second
                    // run on the same path stops at the File.Exists check in the button handlers.
                    File.Delete(pathEwidFile);
                    return porownanieEwidKw.GetListaBledow();
                }
                // The "Anulowano" notice appears only while the CSV still exists on disk.
                if (File.Exists(pathEwidFile)) MessageBox.Show("Anulowano", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return new List<BledyPorownaniaEwid>();
            }
            else
            {
                DzialkiEwidTabela = new ExcelReader(pathEwidFile).ToEwidTable();
                // After an Excel import, KW numbers in the "Nr KW" column are normalized before
                // comparing.
                DzialkiEwidTabela.updateKwNumber_Ewid("Nr KW");
                AppTools.addLog("utworzono obiekt");
                if (porownanieEwidKw == null)
                {
                    porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                }
                porownanieEwidKw.AnalizujDzialki(DzialkiEwidTabela, filePath, chx_eachKwFile.Checked);
                AppTools.addLog("wykonano porównanie obiekt");
                return porownanieEwidKw.GetListaBledow();
            }

        }

        /// <summary>
        /// Building-file counterpart of dz_EwidBtnRun_Click. It resets the comparer, checks the
        /// path and appends the returned errors to _bledyKwList, but leaves the report menu as it
        /// is.
        /// </summary>
        private void bud_EwidBtnRun_Click(object sender, EventArgs e) {
            porownanieEwidKw = null;
            if (!File.Exists(bud_ewidTxtPath.Text)) {
                MessageBox.Show("Nie znaleziono pliku z Budynkami!", "Błąd", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
            string firstFilePath = bud_ewidTxtPath.Text;
            _bledyKwList.AddRange(GetBledyKwBudynki(firstFilePath));
        }
        /// <summary>
        /// Same contract as GetBledyKwDzialkiEwid, for a building registry. fPath replaces the save
        /// dialog, a cancelled dialog gives an empty list, and a .csv goes through CheckEwidFormat.
        /// Here the Excel branch also shows a "Zakończono" notice, and a cancelled CSV format
        /// dialog falls through to the empty list at the end.
        /// </summary>
        List<BledyPorownaniaEwid> GetBledyKwBudynki(string path, string fPath = null)
        {
            string filePath = null;
            if (fPath == null)
            {
                filePath = GetExcelFileSave("Ewid\\bd_zbiorczy.xls");
            }
            else
            {
                filePath = fPath;
            }
            if (filePath == null || filePath == "")
            {
                return new List<BledyPorownaniaEwid>();
            }
            // As in the parcel method, the extension test is case-sensitive.
            if (Path.GetExtension(path) == ".csv")
            {
                ce = new CheckEwidFormat(path);
                ce.ShowDialog();
                if (ce.IsSet)
                {
                    BudynkiEwidTabela = new EwidTable(path, ce.Separator, ce.IsHeader);
                    if (porownanieEwidKw == null)
                    {
                        porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                    }
                    // As in the parcel path, the CSV is deleted only after a successful analysis.
                    porownanieEwidKw.AnalizujBudynki(BudynkiEwidTabela, filePath, chx_eachKwFile.Checked);
                    File.Delete(path);
                    return porownanieEwidKw.GetListaBledow();
                }
                if (File.Exists(path)) MessageBox.Show("Anulowano", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Excel rows get their "Nr KW" numbers normalized before the analysis; the CSV
                // branch above passes its table on as read.
                BudynkiEwidTabela = new ExcelReader(path).ToEwidTable();
                BudynkiEwidTabela.updateKwNumber_Ewid("Nr KW");
                if (porownanieEwidKw == null)
                {
                    porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                }
                porownanieEwidKw.AnalizujBudynki(BudynkiEwidTabela, filePath, chx_eachKwFile.Checked);
                // This notice is shown in both the single-file run and the All run, as the method
                // does not know which one called it.
                MessageBox.Show("Zakończono", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return porownanieEwidKw.GetListaBledow();
            }
            return new List<BledyPorownaniaEwid>();
        }

        private void lok_EwidBtnRun_Click(object sender, EventArgs e) {
            porownanieEwidKw = null;
            if (!File.Exists(lok_ewidTxtPath.Text)) {
                MessageBox.Show("Nie znaleziono pliku z Lokalami!", "Błąd", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
            string firstFilePath = lok_ewidTxtPath.Text;
            _bledyKwList.AddRange(GetBledyKwLokal(firstFilePath));
        }
        /// <summary>
        /// Premises counterpart of the two methods above. Unlike them, its CSV branch also
        /// normalizes the "Nr KW" column, and both branches show "Zakończono" after the analysis. A
        /// cancelled format dialog ends at the empty list below.
        /// </summary>
        List<BledyPorownaniaEwid> GetBledyKwLokal(string path, string fPath = null)
        {
            string filePath = null;
            if (fPath == null)
            {
                filePath = GetExcelFileSave("Ewid\\lk_zbiorczy.xls");
            }
            else
            {
                filePath = fPath;
            }
            if (filePath == null || filePath == "")
            {
                return new List<BledyPorownaniaEwid>();
            }
            if (Path.GetExtension(path) == ".csv")
            {
                ce = new CheckEwidFormat(path);
                ce.ShowDialog();
                if (ce.IsSet)
                {
                    LokaleEwidTabela = new EwidTable(path, ce.Separator, ce.IsHeader);
                    LokaleEwidTabela.updateKwNumber_Ewid("Nr KW");
                    if (porownanieEwidKw == null)
                    {
                        porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                    }
                    porownanieEwidKw.AnalizujLokale(LokaleEwidTabela, filePath, chx_eachKwFile.Checked);
                    File.Delete(path);
                    MessageBox.Show("Zakończono", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return porownanieEwidKw.GetListaBledow();
                }
                if (File.Exists(path)) MessageBox.Show("Anulowano", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                LokaleEwidTabela = new ExcelReader(path).ToEwidTable();
                LokaleEwidTabela.updateKwNumber_Ewid("Nr KW");
                if (porownanieEwidKw == null)
                {
                    porownanieEwidKw = new PorownanieEwid(this._listaKsiagWieczystych, this);
                }
                porownanieEwidKw.AnalizujLokale(LokaleEwidTabela, filePath, chx_eachKwFile.Checked);
                MessageBox.Show("Zakończono", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return porownanieEwidKw.GetListaBledow();
            }
            return new List<BledyPorownaniaEwid>();
        }

        /// <summary>
        /// Runs up to three registries into one comparer and one summary file. Paths left empty are
        /// skipped silently, while a non-empty path to a missing file is listed in a warning that
        /// lets the user continue or stop. Example: a valid parcels path, an empty buildings path
        /// and a missing premises path give one premises line in the warning; after OK only the
        /// parcels are analysed. The single save path goes as fPath to each GetBledyKw* method, so
        /// none of them opens its own save dialog, and ExportZbiorczy then writes the combined
        /// result to that same path.
        /// </summary>
        private void All_EwidBtnRun_Click(object sender, EventArgs e) {
            // Because it is reset here, the comparer is created by the first registry actually
            // analysed and reused by the later ones.
            porownanieEwidKw = null;

            string errors = "";
            if (!File.Exists(dz_ewidTxtPath.Text) && dz_ewidTxtPath.Text != "") {
                errors += "\n nie znaleziono pliku działek dla zadanej scieżki: \n" + dz_ewidTxtPath.Text;
            }
            if (!File.Exists(bud_ewidTxtPath.Text) && bud_ewidTxtPath.Text != "") {
                errors += "\n nie znaleziono pliku budynkow dla zadanej scieżki: \n" + bud_ewidTxtPath.Text;
            }
            if (!File.Exists(lok_ewidTxtPath.Text) && lok_ewidTxtPath.Text != "") {
                errors += "\n nie znaleziono pliku lokali dla zadanej scieżki: \n" + lok_ewidTxtPath.Text;
            }
            if (errors != "")
            {
                if ((DialogResult.Cancel == MessageBox.Show("Pojawiły się błędy, czy kontynuować? \n\nBłędy:" + errors, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)))
                {
                    return;
                }
            }

            // With all three boxes empty there is nothing to compare; the warning above cannot
            // have appeared then, since it lists only non-empty paths.
            if (dz_ewidTxtPath.Text == "" && bud_ewidTxtPath.Text == "" && lok_ewidTxtPath.Text == "")
                return;
            string engElementFilePath = GetExcelFileSave("Ewid\\zbiorczy.xls");
            if (engElementFilePath == null) return;

             
            if (File.Exists(dz_ewidTxtPath.Text))
            {
                _bledyKwList.AddRange(GetBledyKwDzialkiEwid(dz_ewidTxtPath.Text,engElementFilePath));
            }
            if (File.Exists(bud_ewidTxtPath.Text)) {
                _bledyKwList.AddRange(GetBledyKwBudynki(bud_ewidTxtPath.Text,engElementFilePath));
            }
            if (File.Exists(lok_ewidTxtPath.Text)) {
                _bledyKwList.AddRange(GetBledyKwLokal(lok_ewidTxtPath.Text,engElementFilePath));
            }
            

            // Still null when no registry was analysed, for example when every file was missing or
            // every CSV format dialog was cancelled. In that case nothing is exported and the
            // status label is left unchanged.
            if (porownanieEwidKw == null) return;
            porownanieEwidKw.ExportZbiorczy(engElementFilePath, chx_eachKwFile.Checked);
            statusLabel.Text = "Pomyślnie zakończono eksport";
            raportyToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// The SWDE Manager pickers pass the current box text to AppTools.GetWynikFileOpenXlsx and
        /// write its result back into the same box.
        /// </summary>
        private void btn_dz_SwdeM_wybierz_Click(object sender, EventArgs e) {
            dz_SwdeM_filePath.Text = AppTools.GetWynikFileOpenXlsx(dz_SwdeM_filePath.Text);
        }

        private void btn_bud_SwdeM_wybierz_Click(object sender, EventArgs e) {
            bud_SwdeM_filePath.Text = AppTools.GetWynikFileOpenXlsx(bud_SwdeM_filePath.Text);
        }

        private void btn_lok_SwdeM_Wybierz_Click(object sender, EventArgs e) {
            lok_SwdeM_filePath.Text = AppTools.GetWynikFileOpenXlsx(lok_SwdeM_filePath.Text);
        }

        /// <summary>
        /// The helper returns null on a missing file or a cancelled save. Otherwise it has just
        /// created porownanieSwdeManagerKw, which the next line relies on. Nothing in these
        /// handlers adds their errors to _bledyKwList.
        /// </summary>
        private void btn_dz_SwdeM_Uruchom_Click(object sender, EventArgs e) {
            var filePath = GetSwdeManagerPorownanie(dz_SwdeM_filePath.Text, "SwdeManager\\dz_zbiorczy.xls", out SwdeManagerTable table);
            if (filePath == null) return;
            porownanieSwdeManagerKw.AnalizujDzialkiSwdeManager(table, filePath, chx_eachKwFile.Checked);
        }

        private void btn_bud_SwdeM_Uruchom_Click(object sender, EventArgs e) {
            var filePath = GetSwdeManagerPorownanie(bud_SwdeM_filePath.Text, "SwdeManager\\bd_zbiorczy.xls", out SwdeManagerTable table);
            if (filePath == null) return;
            porownanieSwdeManagerKw.AnalizujBudynkiSwdeManager(table, filePath, chx_eachKwFile.Checked);
        }

        /// <summary>
        /// Reads the SWDE Manager export, completes its KW numbers and asks where to save the
        /// summary. A fresh comparer is made for each run, since its error list accumulates.
        /// Returns null when the file is missing or the save is cancelled.
        /// </summary>
        private string GetSwdeManagerPorownanie(string path, string filename, out SwdeManagerTable table) {
            // Assigned first, so the out parameter is also set on the early return.
            table = null;
            if (!File.Exists(path)) {
                MessageBox.Show("Nie znaleziono pliku!", "Błąd", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return null;
            }
            // The table is read before the save dialog, so a cancelled save has still read the
            // whole file.
            table = new SwdeManagerTable(path, this);
            table.updateKwNumber_SWDE_Manager("KW");
            string filePath = GetExcelFileSave(filename);
            if (filePath == null) return null;
            porownanieSwdeManagerKw = new PorownanieEwid(_listaKsiagWieczystych, this);
            return filePath;
        }

        #region EWOpis

        private void btnCreateConnection_Click(object sender, EventArgs e) {
            // The form is kept, so its values stay for the next connection.
            if (firebirdConnectionForm == null) firebirdConnectionForm = new FirebirdConnectorForm();
            // A cancelled dialog keeps the previous connector and label text.
            if (firebirdConnectionForm.ShowDialog() != DialogResult.OK) return;
            connector = firebirdConnectionForm.Connector;
            lblConnection.Text = connector.getConnectionName();
        }

        /// <summary>
        /// The EWOpis handlers replace _bledyKwListEwOpis instead of appending to it.
        /// zapiszExcelEwOpis reads whichever list was stored last to mark owner errors.
        /// </summary>
        private void btnEWOpisDzUruchom_Click(object sender, EventArgs e) {
            var filePath = GetEwOpisFileSave("EwOpis\\dz_zbiorczy.xls");
            if (filePath == null) return;
            _bledyKwListEwOpis = PorownajDzialkiEwOpis(filePath);
            raportyToolStripMenuItem.Enabled = true;
        }

        private void btnEWOpisBudUruchom_Click(object sender, EventArgs e) {
            var filePath = GetEwOpisFileSave("EwOpis\\bd_zbiorczy.xls");
            if (filePath == null) return;
            _bledyKwListEwOpis = PorownajBudynkiEwOpis(filePath);
            raportyToolStripMenuItem.Enabled = true;
        }

        private void btnEWOpisLokUruchom_Click(object sender, EventArgs e) {
            var filePath = GetEwOpisFileSave("EwOpis\\lk_zbiorczy.xls");
            if (filePath == null) return;
            _bledyKwListEwOpis = PorownajLokaleEwOpis(filePath);
            raportyToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// The three comparisons in turn, each to its own file beside the chosen summary, which
        /// then gets all their errors. The report keeps the parcels' errors.
        /// </summary>
        private void btnEWOpisRunAll_Click(object sender, EventArgs e) {
            var filePath = GetEwOpisFileSave("EwOpis\\zbiorczy.xls");
            if (filePath == null) return;
            var folder = Path.GetDirectoryName(filePath);
            _bledyKwListEwOpis = PorownajDzialkiEwOpis(Path.Combine(folder, "dz_zbiorczy.xls"));
            // A copy, so the AddRange calls below leave _bledyKwListEwOpis holding the parcel
            // errors alone.
            _bledyKwListEwOpisAll = new List<BledyPorownaniaEwid>(_bledyKwListEwOpis);
            _bledyKwListEwOpisAll.AddRange(PorownajBudynkiEwOpis(Path.Combine(folder, "bd_zbiorczy.xls")));
            _bledyKwListEwOpisAll.AddRange(PorownajLokaleEwOpis(Path.Combine(folder, "lk_zbiorczy.xls")));
            // By now porownanieEwOpisKw is the comparer made by PorownajLokaleEwOpis; the combined
            // list is passed to it explicitly.
            porownanieEwOpisKw.ExportBledyKwToExcel(_bledyKwListEwOpisAll, filePath);
            raportyToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Without a connection it says so and returns null; otherwise the chosen save path, or
        /// null on cancel.
        /// </summary>
        private string GetEwOpisFileSave(string filename) {
            if (connector == null) {
                MessageBox.Show("Brak połączenia z bazą EWOPIS", "Błąd", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return null;
            }
            return GetExcelFileSave(filename);
        }

        /// <summary>
        /// Queries the parcels through the current connector, normalizes the KW numbers found in
        /// the "DOKUMENTY" column, and analyses them with a new comparer, so the returned errors
        /// cover this query alone. The table stays in DzialkiEwOpisTabela for the divergence
        /// report. The connector must be set; callers reach this only after GetEwOpisFileSave has
        /// checked it.
        /// </summary>
        private List<BledyPorownaniaEwid> PorownajDzialkiEwOpis(string filePath) {
            DzialkiEwOpisTabela = ToEwidTable(connector.executeSelectQuery(FirebirdQuery.DzialkiQuery));
            DzialkiEwOpisTabela.updateKwNumber_DzialkiEwOpis("DOKUMENTY");
            porownanieEwOpisKw = new PorownanieEwid(_listaKsiagWieczystych, this);
            porownanieEwOpisKw.AnalizujDzialkiEwOpis(DzialkiEwOpisTabela, filePath);
            return porownanieEwOpisKw.GetListaBledowEwOpis();
        }

        /// <summary>
        /// Building variant of PorownajDzialkiEwOpis; its KW numbers come from the "NRDZ_DOK"
        /// column, and the table stays in BudynkiEwOpisTabela.
        /// </summary>
        private List<BledyPorownaniaEwid> PorownajBudynkiEwOpis(string filePath) {
            BudynkiEwOpisTabela = ToEwidTable(connector.executeSelectQuery(FirebirdQuery.BudynkiQuery));
            BudynkiEwOpisTabela.updateKwNumber_BudynkiEwOpis("NRDZ_DOK");
            porownanieEwOpisKw = new PorownanieEwid(_listaKsiagWieczystych, this);
            porownanieEwOpisKw.AnalizujBudynkiEwOpis(BudynkiEwOpisTabela, filePath);
            return porownanieEwOpisKw.GetListaBledowEwOpis();
        }

        /// <summary>
        /// Premises variant of PorownajDzialkiEwOpis; its KW numbers come from the "DOK" column,
        /// and the table stays in LokaleEwOpisTabela.
        /// </summary>
        private List<BledyPorownaniaEwid> PorownajLokaleEwOpis(string filePath) {
            LokaleEwOpisTabela = ToEwidTable(connector.executeSelectQuery(FirebirdQuery.LokaleQuery));
            LokaleEwOpisTabela.updateKwNumber_LokaleEwOpis("DOK");
            porownanieEwOpisKw = new PorownanieEwid(_listaKsiagWieczystych, this);
            porownanieEwOpisKw.AnalizujLokaleEwOpis(LokaleEwOpisTabela, filePath);
            return porownanieEwOpisKw.GetListaBledowEwOpis();
        }

        /// <summary>
        /// A query's rows as an EwidTable, in ExcelReader.ToEwidTable's pattern: the column names
        /// as the header, a row each, NULL read as "" and values trimmed.
        /// </summary>
        private static EwidTable ToEwidTable(IDataReader reader) {
            // The reader is disposed when the using block ends, also when reading throws. Example:
            // a row with NR " 12/3 " and POW NULL becomes the values "12/3" and "".
            var table = new EwidTable();
            using (reader) {
                // reader.GetName maps each ordinal from 0 to FieldCount-1 to its column name, in
                // query order.
                table.AddHeader(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList());
                while (reader.Read())
                    table.AddRow(new EwidRow(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString().Trim())));
            }
            return table;
        }

        #endregion

        /// <summary>
        /// Resolves the proposed relative name against the current directory and creates its folder
        /// if needed. It then opens a save dialog there with the file name filled in and only .xls
        /// offered. Returns the chosen full path, or null when the dialog is not confirmed with OK.
        /// Example: "Ewid\\dz_zbiorczy.xls" proposes dz_zbiorczy.xls in an Ewid folder under the
        /// current directory.
        /// </summary>
        private string GetExcelFileSave(string filename) {

            string outputFile = Path.GetFullPath(filename);
            string generalOutputFolder = Path.GetDirectoryName(outputFile);
            // The folder is created up front so the dialog can open in it even on the first run.
            if (!Directory.Exists(generalOutputFolder))
                Directory.CreateDirectory(generalOutputFolder);

            string fileName = Path.GetFileName(outputFile);

            Console.WriteLine(outputFile);

            var openFileDialog1 = new SaveFileDialog {
                RestoreDirectory = false,
                InitialDirectory = generalOutputFolder,
                FileName = fileName,
                Filter = "Excel file (*.xls)|*.xls"
            };
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                return openFileDialog1.FileName;
            }
            return null;
        }

        #endregion

        #region Tworzenie raportów

        /// <summary>
        /// For each book with premises in Dział I, lists every book number in each premises'
        /// PrzylaczenieNumerKsiegiList as "book -&gt; number". Repeated pairs are dropped with
        /// List.Contains, which keeps the first-seen order. ListaBudynkowKW.txt is resolved against
        /// the current directory and overwritten on each run.
        /// </summary>
        private void generujBudynkiZLokaliToolStripMenuItem_Click(object sender, EventArgs e) {
            var bud = new List<string>();
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych)
            {
                if (itemKw.Dzial1.LokalList == null)
                {
                    continue;
                }
                if (itemKw.Dzial1.LokalList.Count == 0)
                {
                    continue;
                }
                foreach (var it in itemKw.Dzial1.LokalList) {
                    foreach (Dz1NumerKsiegi Wy in it.PrzylaczenieNumerKsiegiList) {
                        if (!bud.Contains(itemKw.NumerKw + " -> " + Wy.NumerKsiegi))
                            bud.Add(itemKw.NumerKw + " -> " + Wy.NumerKsiegi);
                    }
                }

            }
            using (var sw = new StreamWriter(@"ListaBudynkowKW.txt")) {
                foreach (var cs in bud) {
                    sw.WriteLine(cs);
                }
            }
        }

        /// <summary>
        /// For each book with buildings in Dział I, lists every separated premises of each
        /// building. Each line is "book -&gt; lokal nr: number", then a tab and that premises' book
        /// number. Repeated lines are dropped in first-seen order, and ListaLokaliKW.txt in the
        /// current directory is overwritten on each run.
        /// </summary>
        private void listaKWLokaliZBudynkowToolStripMenuItem_Click(object sender, EventArgs e) {
            var lok = new List<string>();
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych)
            {
                if (itemKw.Dzial1.BudynekList == null)
                {
                    continue;
                }
                if (itemKw.Dzial1.BudynekList.Count == 0)
                {
                    continue;
                }
                foreach (var it in itemKw.Dzial1.BudynekList) {
                    foreach (Dz1WyodrebnioneLokale Wy in it.WyodrebnioneLokale) {
                        if (!lok.Contains(itemKw.NumerKw + " -> lokal nr: " + Wy.NumerLokalu + " \t " + Wy.NumerKsiegiWieczystej))
                            lok.Add(itemKw.NumerKw + " -> lokal nr: " + Wy.NumerLokalu + " \t " + Wy.NumerKsiegiWieczystej);
                    }
                }
            }
            using (var sw = new StreamWriter(@"ListaLokaliKW.txt")) {
                foreach (var cs in lok) {
                    sw.WriteLine(cs);
                }
            }
        }

        /// <summary>
        /// Pairs each parcel of a book with each of its former book numbers. The Where filters skip
        /// books without a parcel list and parcels without a former-number list, so a null list
        /// never reaches the inner loops. The output ListaDzialekKsiegaDawnaKW.txt is overwritten
        /// on each run.
        /// </summary>
        private void listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem_Click(object sender, EventArgs e) {
            var dzialki = new List<string>();
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList != null))
            {
                foreach (var dz in itemKw.Dzial1.DzialkaList.Where(x => x.NumerKsiegiDawnejList != null)) {
                    foreach (Dz1NumerKsiegi dawna in dz.NumerKsiegiDawnejList) {
                        // A repeated parcel and former number of one book is written once.
                        var line = itemKw.NumerKw + " -> działka nr: " + dz.NumerDzialki + " \t " + dawna.NumerKsiegi;
                        if (!dzialki.Contains(line))
                            dzialki.Add(line);
                    }
                }
            }
            using (var sw = new StreamWriter(@"ListaDzialekKsiegaDawnaKW.txt")) {
                foreach (var cs in dzialki) {
                    sw.WriteLine(cs);
                }
            }
        }

        /// <summary>
        /// The only list here that refuses to run with no books loaded. Each natural person from
        /// Dział II of each book gives one line: the book number, "-&gt;", and that person's
        /// toPeselString text. Identical lines are written once to ListaPESEL.txt in the current
        /// directory.
        /// </summary>
        private void wypiszListeZPESELToolStripMenuItem_Click(object sender, EventArgs e) {
            if (_listaKsiagWieczystych == null || _listaKsiagWieczystych.Count == 0) {
                MessageBox.Show("Brak wczytanych ksiąg", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var osoby = new List<string>();
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych) {
                foreach (Dz2OsobaFizyczna osoba in itemKw.Dzial2.ListaOsobFizycznychKW()) {
                    var line = itemKw.NumerKw + " -> " + osoba.toPeselString();
                    if (!osoby.Contains(line))
                        osoby.Add(line);
                }
            }
            using (var sw = new StreamWriter(@"ListaPESEL.txt")) {
                foreach (var cs in osoby) {
                    sw.WriteLine(cs);
                }
            }
        }

        /// <summary>
        /// The export dialog is modal and receives the loaded book list.
        /// </summary>
        private void eksportKWDoPlikuToolStripMenuItem_Click(object sender, EventArgs e) {
            new ExportKW(_listaKsiagWieczystych).ShowDialog();
        }

        /// <summary>
        /// Needs at least one parcel comparison, either from files (DzialkiEwidTabela) or from
        /// EWOpis (DzialkiEwOpisTabela). Each available source gets its own save dialog and
        /// workbook, Ewid first. Cancelling the Ewid dialog returns before the EWOpis dialog is
        /// offered. A table whose Count is zero still asks for a path but writes nothing.
        /// </summary>
        private void raportRozbieznosciDlaGminyToolStripMenuItem_Click(object sender, EventArgs e) {
            if (DzialkiEwidTabela == null && DzialkiEwOpisTabela == null) {
                MessageBox.Show("Niewykonano porównania działek.\nOperacja przerwana", "Błąd", MessageBoxButtons.OK,
                                 MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

           string raport;
            
           if (DzialkiEwidTabela != null) {
               raport = AppTools.GetWynikFileSaveExcelPath("Raporty\\RaportRozbieznosciEwid.xls");
               if (raport == null) return;
               if (DzialkiEwidTabela.Count > 0) zapiszExcelEwid(raport);
           }
           if (DzialkiEwOpisTabela != null) {
               raport = AppTools.GetWynikFileSaveExcelPath("Raporty\\RaportRozbieznosciEwOpis.xls");
               if (raport == null) return;
               if (DzialkiEwOpisTabela.Count > 0) {
                   zapiszExcelEwOpis(raport);
               }
           }
        }

        /// <summary>
        /// The Ewid twin of zapiszExcelEwOpis: one row per parcel found in the book or in the Ewid
        /// table, with the precinct name compared as well. Only rows with a difference are written.
        /// </summary>
        private void zapiszExcelEwid(string filenameExcel) {
            var eksel = new ExcelWriter(filenameExcel, TypRaportu.RaportDzialkiWithObr);
            var list = new List<RaportRow>();
            // Lp counts books with parcels, so all rows of one book share a number. A book whose
            // rows all agree still uses up a number, so the printed numbers may have gaps.
            int Lp = 0;
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList != null && x.Dzial1.DzialkaList.Count > 0)) {
                Lp++;
                // o2 holds the book's parcel numbers, trimmed, and o3 the Ewid table's numbers for
                // this KW; their distinct union gives one row per parcel. Example: a book with
                // 12/1 and 12/2 and an Ewid table with 12/2 and 15 give three rows: 12/1 missing
                // in Ewid, 12/2 on both sides, and 15 missing in the book.
                List<string> o2 = itemKw.Dzial1.DzialkaList.Select(x => x.NumerDzialki.Trim()).ToList();
                List<string> o3 = DzialkiEwidTabela.GetListaDzialekByKW(itemKw.NumerKw);
                // The owner text is built once per book and is the same for every row of that
                // book.
                string wlascicielKW = string.Join(" ", itemKw.Dzial2.listaWlascicieliToCompareTylkoPojedynczo());
                foreach (string itemDzialka in o2.Concat(o3).Distinct()) {
                    // Empty numbers and the "---" placeholder get no row.
                    if (itemDzialka == null || itemDzialka == "" || itemDzialka == "---") continue;
                    // Book parcels are matched ignoring case and outer spaces, so two book entries
                    // with the same number both feed the precinct and area text.
                    var kwDzialki = itemKw.Dzial1.DzialkaList.Where(x => x.NumerDzialki.ToLower().Trim() == itemDzialka.ToLower()).ToList();
                    var row = new RaportRow {
                        Lp = Lp, nrKW = itemKw.NumerKw, uwagi = " ", uwagiDoRozbieznosci = " ",
                        nrDzKW = o2.Contains(itemDzialka) ? itemDzialka : "",
                        nrDzPorownanie = o3.Contains(itemDzialka) ? itemDzialka : "",
                        obrKw = string.Join("  ", kwDzialki.Select(x => x.NazwaObrebu)),
                        obrPorownanie = string.Join("  ", DzialkiEwidTabela.GetListaObrebNazwaByKWEwid(itemKw.NumerKw, itemDzialka)),
                        powKW = string.Join("  ", kwDzialki.Select(x => x.PrzylaczenieObszar)).Trim(),
                        powPorownanie = string.Join("  ", DzialkiEwidTabela.GetListaPowierzchniByKWEwid(itemKw.NumerKw, itemDzialka)),
                        wlascicielKW = wlascicielKW,
                        wlascicielPorownanie = string.Join(" | ", DzialkiEwidTabela.GetListaWlascicieliByKW(itemKw.NumerKw, itemDzialka))
                    };
                    // Exact text match: a number present on one side only leaves the other side
                    // "", so the flag is false.
                    row.nrDzOK = row.nrDzPorownanie == row.nrDzKW;
                    // Precinct names are compared ignoring case and outer spaces.
                    row.obrOK = row.obrKw.ToLower().Trim() == row.obrPorownanie.ToLower().Trim();
                    row.powOK = porownajPowierzchnieDzialkiEwOpis(row.powPorownanie, row.powKW);
                    // Owners are wrong when either side is empty or the Ewid comparison stored an
                    // owner error for this parcel.
                    row.wlascicielOK = row.wlascicielKW.Trim() != "" && row.wlascicielPorownanie.Trim() != "" &&
                        !_bledyKwList.Where(x => x.NumerKw.ToUpper().Trim() == itemKw.NumerKw.ToUpper().Trim())
                            .Any(b => b.ListaBledow.Any(c => c._Rubryka.Trim() == "Dział II Własność" && c._NumerObiektu.ToUpper().Trim() == itemDzialka.ToUpper().Trim()));
                    list.Add(row);
                }
            }
            // The header and colours are added only when there is at least one row; the workbook
            // is saved even when empty.
            if (list.Count > 0) eksel.AddHeader(list[0].GetHeader());
            // Only rows with at least one false flag are written; fully matching parcels are left
            // out.
            foreach (var row in list.Where(x => !(x.nrDzOK && x.obrOK && x.powOK && x.wlascicielOK)))
            {
                eksel.WriteRow(row.ToList());
            }
            if (list.Count > 0) eksel.setColorsInExcel(TypRaportu.RaportDzialkiWithObr);
            eksel.SaveExcel();
            MessageBox.Show("Zakończono eksport", "Gotowe", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Both texts are areas joined with two spaces. They are compared as numbers when both
        /// parse (decimal comma or point, the unit dropped), otherwise as trimmed text.
        /// </summary>
        private bool porownajPowierzchnieDzialkiEwOpis(string powPorownanie, string powKW) {
            // When either side fails to parse, for instance "" against "1234", the trimmed texts
            // are compared. So "" and "1234" differ, while "" and " " match.
            double porownanie, kw;
            if (parsePowierzchnia(powPorownanie, out porownanie) && parsePowierzchnia(powKW, out kw))
                return porownanie == kw;
            return (powPorownanie ?? "").Trim() == (powKW ?? "").Trim();
        }

        /// <summary>
        /// Both "," and "." become the current culture's decimal separator, and "M2" and "HA" are
        /// removed after upper-casing, so the parse sees a bare number; null counts as "". Example
        /// with a comma culture: "0.1234 ha" becomes "0,1234" and parses to 0.1234.
        /// </summary>
        private static bool parsePowierzchnia(string pow, out double wartosc) {
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return double.TryParse((pow ?? "").ToUpper().Replace(",", separator).Replace(".", separator)
                .Replace("M2", string.Empty).Replace("HA", string.Empty).Trim(), out wartosc);
        }

      /// <summary>
      /// EWOpis variant of zapiszExcelEwid, without the precinct columns. A book parcel missing
      /// from EWOpis under its own number is looked up again as "sheet.number", using the ARK
      /// values of the EWOpis rows for this KW. Owner errors come from _bledyKwListEwOpis. Rows
      /// with a number or area mismatch, or with owners marked wrong, are written; the workbook is
      /// saved and announced even when no rows exist.
      /// </summary>
      private void zapiszExcelEwOpis(string filenameExcel) {
            var eksel = new ExcelWriter(filenameExcel, TypRaportu.RaportInny);
            var list = new List<RaportRow>();
            int Lp = 0;
            foreach (KsiegaWieczysta itemKw in _listaKsiagWieczystych.Where(x => x.Dzial1.DzialkaList != null && x.Dzial1.DzialkaList.Count > 0)) {
                // Lp grows only for a book number not yet present in the rows, so a book number
                // that occurs twice in the loaded list keeps one Lp.
                if (!list.Select(x => x.nrKW).ToList().Contains(itemKw.NumerKw))
                    Lp++;

                RaportRow row = new RaportRow();
                if (itemKw.Dzial1.DzialkaList == null)
                {
                    continue;
                }
                if (itemKw.Dzial1.DzialkaList.Count == 0)
                {
                    continue;
                }
                // o1 is the book's numbers followed by the EWOpis numbers, and its distinct values
                // drive the rows; o2 and o3 say on which side each number occurs. Book numbers
                // come first, so they claim sheet-prefixed matches before those EWOpis numbers are
                // reached.
                List<string> o1 = new List<string>();
                List<string> o2 = itemKw.Dzial1.DzialkaList.Select(x => x.NumerDzialki.Trim()).ToList();
                List<string> o3 = DzialkiEwOpisTabela.GetListaDzialekByKWEwOpis(itemKw.NumerKw);

                o1.AddRange(itemKw.Dzial1.DzialkaList.Select(x => x.NumerDzialki.Trim()));
                o1.AddRange(DzialkiEwOpisTabela.GetListaDzialekByKWEwOpis(itemKw.NumerKw));

                // used holds the numbers that already produced a row, including sheet-prefixed
                // EWOpis numbers matched to a book parcel, so those get no second row of their
                // own.
                List<string> used = new List<string>();

                if (o1.Count > 0) {
                    foreach (string itemDzialka in o1.Distinct()) {
                        row.nrKW = itemKw.NumerKw;
                        if (itemDzialka == null || itemDzialka == "" || itemDzialka == "---") continue;
                        if (used.Contains(itemDzialka)) continue;

                        if (o2.Contains(itemDzialka)) {
                            row.nrDzKW = itemDzialka;
                        }else {
                            row.nrDzKW = "";
                        }
                        bool zgodnaZArkuszem = false;
                        if (o3.Contains(itemDzialka)) {
                            row.nrDzPorownanie = itemDzialka;
                            used.Add(itemDzialka);
                        }else {
                            // Example: the book has "45", and an EWOpis row for this KW has ARK
                            // "3" and number "3.45". "3.45" is found in o3 and becomes the
                            // comparison number with the sheet note, and both "45" and "3.45" are
                            // marked used. nrDzOK then compares "3.45" with "45" and is false, so
                            // the row is still reported.
                            var DzialkiRows = DzialkiEwOpisTabela.GetDzialkiRowsByKwEwopis(itemKw.NumerKw);
                            var index = DzialkiEwOpisTabela.GetColIndexByName("ARK");
                            foreach (EwidRow t2 in DzialkiRows)
                            {
                                var arkusz = t2[index];
                                Console.WriteLine("arkusz: "+arkusz.ToString());
                                Console.WriteLine(arkusz.ToString() + "." + itemDzialka);
                                if (o3.Contains(arkusz.ToString() + "." + itemDzialka)) {
                                    row.nrDzPorownanie = arkusz.ToString() + "." + itemDzialka;
                                    used.Add(itemDzialka);
                                    used.Add(arkusz.ToString() + "." + itemDzialka);
                                    row.uwagi = "działki zgodne, arkusz w numerze działki";
                                    zgodnaZArkuszem = true;
                                    break;
                                }
                            }
                            // Without a sheet match, the parcel counts as missing from EWOpis.
                            if (!zgodnaZArkuszem) {
                                row.nrDzPorownanie = "";
                                used.Add(itemDzialka);
                            }
                           
                        }
                        row.nrDzOK = row.nrDzPorownanie == row.nrDzKW;

                        // Areas and owners are looked up under the EWOpis number that matched,
                        // which is the sheet-prefixed one when zgodnaZArkuszem is set.
                        List<Dz1Dzialka> kw1_row = itemKw.Dzial1.DzialkaList.Where(x => x.NumerDzialki.ToLower().Trim() == itemDzialka.ToLower().Trim()).ToList();
                        List<string> kw2_row = DzialkiEwOpisTabela.GetListaPowierzchniByKWEwOpis(itemKw.NumerKw, itemDzialka);

                        if (zgodnaZArkuszem)
                        {
                            kw2_row = DzialkiEwOpisTabela.GetListaPowierzchniByKWEwOpis(itemKw.NumerKw, row.nrDzPorownanie);
                        }

                        // Each book area is joined with two trailing spaces, as "1234  ", and a
                        // text of spaces only becomes "". EWOpis areas below are joined the same
                        // way, and the comparison trims both.
                        if (kw1_row.Count > 0) {
                            String pomocnicza = "";
                            foreach(Dz1Dzialka kwktora in kw1_row) {
                                pomocnicza = pomocnicza + kwktora.PrzylaczenieObszar + "  ";
                            }
                            if (pomocnicza.Trim() == "") pomocnicza = "";
                            row.powKW = pomocnicza;
                        }else {
                            row.powKW = "";
                        }

                        if (kw2_row.Count > 0) {
                            String kw2sumaryczne = "";
                            foreach (String itemKwTabela in kw2_row) {
                                kw2sumaryczne = kw2sumaryczne + itemKwTabela + "  ";
                            }
                            row.powPorownanie = kw2sumaryczne;
                        }
                        else {
                            row.powPorownanie = "";
                        }
                        
                     row.powOK = porownajPowierzchnieDzialkiEwOpis(row.powPorownanie, row.powKW);

                     List<string> al_dzial1kw = itemKw.Dzial2.listaWlascicieliToCompareTylkoPojedynczo();
                     List<string> al_dzielk2kw = DzialkiEwOpisTabela.GetListaWlascicieliByKWEwopis(itemKw.NumerKw, itemDzialka);
                     
                     if (zgodnaZArkuszem)
                     {
                         al_dzielk2kw = DzialkiEwOpisTabela.GetListaWlascicieliByKWEwopis(itemKw.NumerKw, row.nrDzPorownanie);
                     }
                     
                     if (al_dzial1kw.Count > 0) {
                         row.wlascicielKW = al_dzial1kw.Aggregate((acc, next) => acc + " " + next);
                     }else {
                         row.wlascicielKW = "";
                     }

                     if (al_dzielk2kw.Count > 0) {
                         row.wlascicielPorownanie = (al_dzielk2kw.Aggregate((acc, next) => acc + " | " + next));
                     }else {
                         row.wlascicielPorownanie = "";
                     }

                        // The flag starts true. Each error set of this book in _bledyKwListEwOpis
                        // overwrites it: false for an owner error on this parcel, otherwise false
                        // when either owner text is empty and true when both are filled. The last
                        // set for the book therefore decides, and a book with no error set keeps
                        // true even when an owner text is empty.
                        row.wlascicielOK = true;
                        foreach (BledyPorownaniaEwid błędy in _bledyKwListEwOpis.Where(x => x.NumerKw.ToUpper().Trim() == itemKw.NumerKw.ToUpper().Trim()))
                        {
                            if (błędy.ListaBledow.Where(c => c._Rubryka.ToUpper().Trim() == "Dział II Własność".ToUpper().Trim() && c._NumerObiektu.ToUpper().Trim() == itemDzialka.ToUpper().Trim()).ToList().Count > 0)
                            {
                                row.wlascicielOK = false;
                            }
                                
                            else
                            {
                                if (row.wlascicielPorownanie.ToUpper().Trim() == "" || row.wlascicielPorownanie.ToUpper().Trim() == "" || row.wlascicielKW.ToUpper().Trim() == "" || row.wlascicielKW.ToUpper().Trim() == "")
                                {
                                    row.wlascicielOK = false;
                                }
                                else
                                    row.wlascicielOK = true;
                            }
                        }
                        // An empty remark becomes a single space, as in zapiszExcelEwid.
                        if (row.uwagi == null || row.uwagi.Trim() == "") {
                            row.uwagi = " ";
                        }
                        row.uwagiDoRozbieznosci = " ";
                        row.Lp = Lp;
                        list.Add(row);
                        // A new row object for each parcel, so the rows already in the list are
                        // not changed.
                        row = new RaportRow();
                    }
                }
                else {
                    row.nrDzKW = null;
                    row.nrDzPorownanie = null;
                    row.nrDzOK = true;
                    row.powKW = null;
                    row.powPorownanie = null;
                    row.powOK = true;
                }
            }
            try
            {

                // With no rows, FirstOrDefault gives null and GetHeader throws. The catch logs the
                // message, and the finally block still colours, saves and announces the workbook.
                eksel.AddHeader(list.FirstOrDefault().GetHeader());
                // A row is written when its number or area differs or its owners are marked wrong.
                foreach (var row in list.Distinct().Where(x => (x.nrDzOK && x.powOK) == false || x.wlascicielOK == false))
                {
                    eksel.WriteRow(row.ToList());
                }
            }
            catch (Exception ex)
            {
                AppTools.addLogError(ex.Message);
            }
            finally
            {
                eksel.setColorsInExcel(TypRaportu.RaportDzialki);
                eksel.SaveExcel();
                MessageBox.Show("Zakończono eksport", "Gotowe", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }

        }
        #endregion
    }
}
