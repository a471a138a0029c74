/*
 * Exports loaded land-register books (KsiegaWieczysta) to spreadsheet files. The user first picks
 * a target folder, which btnChosePath_Click stores in the shared path field, and ticks which
 * categories to write. btnExport_Click then checks or creates that folder and calls one export
 * method per ticked category, always in the order Dzialki, Budynki, Lokale, Urzadzenia. Each
 * export method walks _listaKsiagWieczystych, writes one header and then one row per matching item
 * from section 1 of each book, and saves. Lists inside a cell are flattened into single strings
 * with LINQ Aggregate.
 */
using KW_reader.Dz_1;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace KW_reader
{
    public partial class ExportKW : Form
    {
        private MainForm mainForm;

        /// <summary>
        /// Target folder. Only btnChosePath_Click assigns it, and btnExport_Click reads this field
        /// rather than txtPath.Text. It stays null until a folder is chosen.
        /// </summary>
        private string path;

        /// <summary>
        /// Books to export. The parameterless constructor leaves this list empty, and then each
        /// selected file gets only its header row.
        /// </summary>
        List<KsiegaWieczysta> _listaKsiagWieczystych = new List<KsiegaWieczysta>();

        /// <summary>
        /// Read-only views of the category check boxes. Dzialki, Budynki and Lokale start checked
        /// and Urzadzenia starts unchecked, as set in InitializeComponent.
        /// </summary>
        public bool DzialkiChecked
        {
            get
            {
                return checkDzialki.Checked;
            }
        }

        public bool BudynkiChecked
        {
            get
            {
                return checkBudynki.Checked;
            }
        }

        public bool LokaleChecked
        {
            get
            {
                return checkLokale.Checked;
            }
        }

        public bool UrzadzeniaChecked
        {
            get
            {
                return checkUrzadzenia.Checked;
            }
        }

        /// <summary>
        /// Exposes the chosen folder. It is null before the user completes the folder dialog.
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
        }

        /// <summary>
        /// InitializeComponent must run before any check-box property or click handler is used,
        /// because they read the controls it creates.
        /// </summary>
        public ExportKW()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist, then keeps a reference to
        /// the caller's list instead of a copy. Changes the caller makes to that list before export
        /// show up in the files.
        /// </summary>
        public ExportKW(List<KsiegaWieczysta> _listaKsiagWieczystych)
            : this()
        {
            this._listaKsiagWieczystych = _listaKsiagWieczystych;
        }

        private void btnChosePath_Click(object sender, EventArgs e)
        {
            // The dialog opens at the application's startup folder each time, not at the
            // previously chosen path.
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = Application.StartupPath;

            DialogResult result = fbd.ShowDialog();

            // Cancel or Abort returns here and keeps any earlier path and text box value. Any
            // other result is taken as a selection.
            if (result == DialogResult.Cancel || result == DialogResult.Abort)
            {
                return;
            }

            // The field and the text box are updated together, so the text box shows what will
            // actually be used.
            path = fbd.SelectedPath;
            txtPath.Text = path;
        }

        /// <summary>
        /// Validates the folder, offers to create it, then writes one file per ticked category.
        /// Each file name is fixed, so repeated exports target the same names in that folder.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // A null, empty or whitespace-only path shows an error, and no file is written.
            if (path == null || path.Trim() == "")
            {

                MessageBox.Show("Nie wybrano katalogu do zapisu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // For a missing folder the user confirms creation. Cancel returns before any file
                // is written and without the success message.
                if (!Directory.Exists(path))
                {
                    if(MessageBox.Show("Nie znaleziono katalogu czy utworzyć katalog:\n" + path, "Brak katalogu zapisu", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        Directory.CreateDirectory(path);
                    }
                    else
                    {
                        return;
                    }
                }

                // The checks are independent, so any subset can be exported. With none ticked, the
                // success message below still appears.
                if (checkDzialki.Checked)
                {
                    // The path is joined with a literal backslash, so a folder "C:\out" yields
                    // "C:\out\Dzialki.xls".
                    exportExcelDzialki(path + "\\Dzialki.xls");                    
                }

                if (checkBudynki.Checked)
                {
                    exportExcelBudynki(path + "\\Budynki.xls");
                }

                if (checkLokale.Checked)
                {
                    exportExcelLokale(path + "\\Lokale.xls");
                }

                if (checkUrzadzenia.Checked)
                {
                    exportExcelUrzadzenia(path + "\\Urzadzenia.xls");
                }

                // Reached after every ticked export method has returned.
                MessageBox.Show("Zakończono eksport plików", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes one row per device (Dz1Urzadzenie) across all books. A book with a null or empty
        /// device list adds no rows. Book-level values, such as the owners, repeat on every row of
        /// that book.
        /// </summary>
        private void exportExcelUrzadzenia(string path)
        {
            ExcelWriter excelWriter = new ExcelWriter(path, _Dane.TypRaportu.RaportInny);

            // Column order here must match the order of values in the row built below. There are 7
            // columns.
            List<string> header1 = new List<string>()  { 
                                                "numer_kw",
                                                "id_dzialki",
                                                "polozenie",
                                                "opis",
                                                "odlaczenie",
                                                "przylaczenie",
                                                "wlasciciele"
                                            };

            excelWriter.AddHeader(header1);

            foreach (KsiegaWieczysta ksiega in _listaKsiagWieczystych)
            {
                // Skips books without devices. Among the lists this method uses, only this one and
                // the item's PolozenieList are checked for null. The others are enumerated
                // directly.
                if (ksiega.Dzial1.UrzadzenieList == null || ksiega.Dzial1.UrzadzenieList.Count == 0)
                    continue;

                if (ksiega.Dzial1.UrzadzenieList != null)
                {
                    foreach (Dz1Urzadzenie item in ksiega.Dzial1.UrzadzenieList)
                    {
                        // Resolves the item's location references into text. Each PolozenieId is
                        // matched against NumerPorzadkowy in the book's own PolozenieList. Each
                        // match contributes ToPolozenieString() plus ";", and the groups for
                        // separate ids are joined with ", ".
                        string polozenie = "";
                        if (item.PolozenieList != null)
                        {
                            foreach (var itemPolozenie in item.PolozenieList)
                            {
                                if (polozenie != "")
                                    polozenie += ", ";

                                // Example: ids 1 and 2, each matching one entry rendered "A" and
                                // "B", give "A;, B;". If id 1 matches nothing, polozenie is still
                                // "" when id 2 comes, so no separator is added and the result is
                                // "B;".
                                polozenie += ksiega.Dzial1.PolozenieList
                                    .Where(x => x.NumerPorzadkowy == itemPolozenie.PolozenieId)
                                    .ToList()
                                    .Aggregate("", (curr, next) => curr += next.ToPolozenieString() + ";"); ;
                            }
                        }

                        // Multi-valued cells use Aggregate with seed "" and append ";" after every
                        // element, so ["x","y"] becomes "x;y;" and an empty list becomes "".
                        List<string> row = new List<string>() {
                                        ksiega.NumerKw,
                                        item.IdentyfikatorDzialkiLista.Select(x=>x.Identyfikator).Aggregate("", (curr,next) => curr += next + ";"),
                                        polozenie,
                                        item.Opis,
                                        item.OdlaczenieNumerKsiegi.NumerKsiegi,
                                        item.PrzylaczenieNumerKsiegiLista.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                        ksiega.Dzial2.listaWlascicieli().Aggregate("", (curr,next) => curr += next + ";") 
                                    };

                        // Rows are written in book order, then in item order within each book.
                        excelWriter.WriteRow(row);
                    }
                }
            }

            // Called once after all rows, following the AddHeader, WriteRow, SaveExcel order that
            // every export method in this form uses.
            excelWriter.SaveExcel();
        }

        /// <summary>
        /// Writes one row per unit (Dz1Lokal) across all books, with 16 columns. A book with a null
        /// or empty LokalList is skipped. Area, owners and share columns come from the whole book
        /// and repeat for each of its units.
        /// </summary>
        private void exportExcelLokale(string path)
        {
            ExcelWriter excelWriter = new ExcelWriter(path, _Dane.TypRaportu.RaportInny);

            // The header order must stay in step with the row list below, value for value.
            List<string> header2 = new List<string>()  { 
                                                "numer_kw",
                                                "id_lokalu",
                                                "ulica",
                                                "numer_budynku",
                                                "numer_lokalu",
                                                "przeznaczenie_lokalu",
                                                "opis_lokalu",
                                                "opis_pomieszczen_przynaleznych",
                                                "kondygnacja",
                                                "przylacznie",
                                                "nieruchomosc_zabudowana",
                                                "odrebnosc",
                                                "obszar",
                                                "wlasciciele",
                                                "udzial_zwiazany_grunt",
                                                "udzial_zwiazany_prawo"
                                            };

            excelWriter.AddHeader(header2);

            foreach (KsiegaWieczysta ksiega in _listaKsiagWieczystych)
            {
                if (ksiega.Dzial1.LokalList == null || ksiega.Dzial1.LokalList.Count == 0)
                    continue;

                if (ksiega.Dzial1.LokalList != null)
                {
                    foreach (Dz1Lokal item in ksiega.Dzial1.LokalList)
                    {
                        // In the last two cells, each entry of Dzial1Sp.SpisPraw_Lista adds the
                        // TrescPola of all its UdzialPowiazany items with no separator, then a
                        // single space. Example: rights with shares ["1/2"] and ["1/4","1/4"] give
                        // "1/2 1/41/4 ". The two cells differ only in reading
                        // WielkoscUdzialuStanowiGrunt versus WielkoscUdzialuStanowiPrawo.
                        List<string> row = new List<string>() {
                                                ksiega.NumerKw,
                                                item.IdentyfikatorLokalu,
                                                item.Ulica,
                                                item.NumerBudynku,
                                                item.NumerLokalu,
                                                item.PrzeznaczenieLokalu,
                                                item.OpisLokaluList.Select(x=>x.ToOpisLokaluString()).Aggregate("", (curr,next) => curr += next + ";"), 
                                                item.OpisPomieszczenList.Select(x=>x.ToOpisPomieszczenString()).Aggregate("", (curr,next) => curr += next + ";"), 
                                                item.Kondygnacja,
                                                item.PrzylaczenieNumerKsiegiList.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.NieruchomoscZabudowanaBudynkiemList.Select(x=>x.ToZabudowanaBudynkiemString()).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.Odrebnosc,
                                                ksiega.Dzial1.Obszar,
                                                ksiega.Dzial2.listaWlascicieli().Aggregate("", (curr,next) => curr += next + ";"),
                                                ksiega.Dzial1Sp.SpisPraw_Lista.Aggregate("", (curr,next) => curr += next.UdzialPowiazany.Aggregate("", (curr1,next1) => curr1 += next1.WielkoscUdzialuStanowiGrunt.TrescPola) + " "),
                                                ksiega.Dzial1Sp.SpisPraw_Lista.Aggregate("", (curr,next) => curr += next.UdzialPowiazany.Aggregate("", (curr1,next1) => curr1 += next1.WielkoscUdzialuStanowiPrawo.TrescPola) + " ")
                                            };

                        excelWriter.WriteRow(row);
                    }
                }
            }

            excelWriter.SaveExcel();
        }

        /// <summary>
        /// Writes one row per building (Dz1Budynek) across all books, with 19 columns. The
        /// location, ";"-joined list and share columns are built the same way as in the device and
        /// unit exports. Books without buildings contribute nothing.
        /// </summary>
        private void exportExcelBudynki(string path)
        {
            ExcelWriter excelWriter = new ExcelWriter(path, _Dane.TypRaportu.RaportInny);

            List<string> header3 = new List<string>()  { 
                                                "numer_kw",
                                                "id_budynku",
                                                "id_dzialki",
                                                "polozenie",
                                                "dane_adresowe",
                                                "liczba_kondygnacji",
                                                "liczba_samodzielnych_lokali",
                                                "powierzchnia_uzytkowa_budynku",
                                                "przeznaczenie_budynku",
                                                "dalszy_opis_budynku",
                                                "nieruchomosc_usytuowanie",
                                                "odrebnosc",
                                                "odlacznie",
                                                "przylaczenie",
                                                "wyodrebnione_lokale",
                                                "czesci_wspolne",
                                                "wlasciciele",
                                                "udzial_zwiazany_grunt",
                                                "udzial_zwiazany_prawo"
                                            };

            excelWriter.AddHeader(header3);

            foreach (KsiegaWieczysta ksiega in _listaKsiagWieczystych)
            {
                if (ksiega.Dzial1.BudynekList == null || ksiega.Dzial1.BudynekList.Count == 0)
                    continue;

                if (ksiega.Dzial1.BudynekList != null)
                {
                    foreach (Dz1Budynek item in ksiega.Dzial1.BudynekList)
                    {
                        // Same location lookup as for devices: ids from the building are resolved
                        // against the book's PolozenieList, ";" ends each match and ", " separates
                        // ids.
                        string polozenie = "";
                        if (item.PolozenieList != null)
                        {
                            foreach (var itemPolozenie in item.PolozenieList)
                            {
                                if (polozenie != "")
                                    polozenie += ", ";

                                polozenie += ksiega.Dzial1.PolozenieList
                                    .Where(x => x.NumerPorzadkowy == itemPolozenie.PolozenieId)
                                    .ToList()
                                    .Aggregate("", (curr, next) => curr += next.ToPolozenieString() + ";"); ;
                            }
                        }

                        // The values must line up with header3. For example, the id_dzialki cell
                        // joins DzialkaId values with ";", the dalszy_opis_budynku cell is built
                        // from the NumerKsiegi of each DalszyOpisBudynku entry, and the odlacznie
                        // cell reads OdlaczenieNumerKsiegi.NumerKsiegi.
                        List<string> row = new List<string>() {
                                                ksiega.NumerKw,
                                                item.IdentyfikatorBudynku,
                                                item.IdentyfikatorDzialki.Select(x=>x.DzialkaId).Aggregate("", (curr,next) => curr += next + ";"),
                                                polozenie,
                                                item.DaneAdresowe.Aggregate("", (curr,next) => curr += next.ToAdresString() + ";"),
                                                item.LiczbaKondygnacji,
                                                item.LiczbaSamodzielnychLokali,
                                                item.PowierzchniaUzytkowa,
                                                item.PrzeznaczenieBudynku,
                                                item.DalszyOpisBudynku.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.NieruchomoscUsytuowanyBudynek.Select(x=>x.ToUsytuowanieString()).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.Odrebnosc,
                                                item.OdlaczenieNumerKsiegi.NumerKsiegi,
                                                item.PrzylaczenieNumerKsiegiLista.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.WyodrebnioneLokale.Select(x=>x.ToWyodrebnioneString()).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.CzesciWspolnePoWyodrebnieniu,
                                                ksiega.Dzial2.listaWlascicieli().Aggregate("", (curr,next) => curr += next + ";"),
                                                ksiega.Dzial1Sp.SpisPraw_Lista.Aggregate("", (curr,next) => curr += next.UdzialPowiazany.Aggregate("", (curr1,next1) => curr1 += next1.WielkoscUdzialuStanowiGrunt.TrescPola) + " "),
                                                ksiega.Dzial1Sp.SpisPraw_Lista.Aggregate("", (curr,next) => curr += next.UdzialPowiazany.Aggregate("", (curr1,next1) => curr1 += next1.WielkoscUdzialuStanowiPrawo.TrescPola) + " ")
                                            };

                        excelWriter.WriteRow(row);
                    }
                }
            }

            excelWriter.SaveExcel();
        }

        /// <summary>
        /// Writes one row per plot (Dz1Dzialka) across all books, with 18 columns. The location
        /// lookup and the ";"-joined lists work as in the other exports. The total area and owners
        /// are the book's values, repeated on each plot row.
        /// </summary>
        private void exportExcelDzialki(string path)
        {
            ExcelWriter excelWriter = new ExcelWriter(path, _Dane.TypRaportu.RaportInny);

            List<string> header = new List<string>()  { 
                                                "numer_kw",
                                                "id_dzialki",
                                                "numer_dzialki",
                                                "numer_obrebu",
                                                "nazwa_obrebu",
                                                "polozenie",
                                                "ulica",
                                                "sposob_korzystania",
                                                "odlaczenie_nr_kw",
                                                "odlaczenie_obszar",
                                                "przylaczenie_nr_kw",
                                                "przylaczenie_obszar",
                                                "nr_ksiegi_zaginionej",
                                                "nr_ksiegi_zniszczonej",
                                                "nr_ksiegi_dawnej",
                                                "nr_ksiegi_oznaczenie_zbioru",
                                                "powierzchnia_sumaryczna_kw",
                                                "wlasciciele"
                                            };

            excelWriter.AddHeader(header);

            foreach (KsiegaWieczysta ksiega in _listaKsiagWieczystych)
            {
                // Books whose DzialkaList is null or empty are skipped, so a book with no plots
                // adds no rows.
                if (ksiega.Dzial1.DzialkaList == null || ksiega.Dzial1.DzialkaList.Count == 0)
                    continue;

                if (ksiega.Dzial1.DzialkaList != null)
                {
                    foreach (Dz1Dzialka item in ksiega.Dzial1.DzialkaList)
                    {
                        string polozenie = "";
                        if (item.PolozenieList != null)
                        {
                            foreach (var itemPolozenie in item.PolozenieList)
                            {
                                if (polozenie != "")
                                    polozenie += ", ";

                                polozenie += ksiega.Dzial1.PolozenieList
                                    .Where(x => x.NumerPorzadkowy == itemPolozenie.PolozenieId)
                                    .ToList()
                                    .Aggregate("", (curr, next) => curr += next.ToPolozenieString() + ";"); ;
                            }
                        }

                        // Unlike the building and device exports, the detach and attach fields
                        // here are placed into the row directly, without reading a NumerKsiegi
                        // member. The ulica cell joins UlicaId values with ";".
                        List<string> row = new List<string>() { 
                                                ksiega.NumerKw,
                                                item.IdentyfikatorDzialki,
                                                item.NumerDzialki,
                                                item.NumerObrebu,
                                                item.NazwaObrebu,
                                                polozenie,
                                                item.UlicaList.Select(x=>x.UlicaId).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.SposobKorzystania,
                                                item.OdlaczenieNumerKsiegi,
                                                item.OdlaczenieObszar,
                                                item.PrzylaczenieNumerKsiegi,
                                                item.PrzylaczenieObszar,
                                                item.NumerKsiegiZaginionejList.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.NumerKsiegiZniszczonejList.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.NumerKsiegiDawnejList.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                item.OznaczenieZbioruDokumentowList.Select(x=>x.NumerKsiegi).Aggregate("", (curr,next) => curr += next + ";"),
                                                ksiega.Dzial1.Obszar,
                                                ksiega.Dzial2.listaWlascicieli().Aggregate("", (curr,next) => curr += next + ";")
                                            };

                        excelWriter.WriteRow(row);
                    }
                }
            }

            // Saves only after every book has been scanned, so the file holds the rows from all
            // books together.
            excelWriter.SaveExcel();
        }     
    }
}
