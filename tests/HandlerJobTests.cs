/*
 * Drives the main form's job handlers on the loaded sample books and checks the files and
 * workbooks they write. The jobs covered are the empty-field check, saving and reloading default
 * settings, the parcel, building and unit comparisons fed from CSV or Excel, and object listings.
 * Handlers and private fields are named here by strings, so renaming one breaks these tests.
 * Several tests call private KwDzial2 methods through reflection to check how owners are matched
 * to shares and how a married couple's line is parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using KW_reader;
using Xunit;

namespace KW.Tests
{
    /// <summary>The jobs whose handlers the first commit already had.</summary>
    public class HandlerJobTests
    {
        /// <summary>
        /// Dialog predicate: true for any form titled Save and for the Ewid format-check form,
        /// false for every other form.
        /// </summary>
        static bool SaveOrFormat(Form f) => f.Text.StartsWith("Save") || f is KW_reader.Ewid.CheckEwidFormat;

        /// <summary>
        /// Joins the lines with '\n' and adds a trailing newline. UTF-8 without a BOM means no
        /// byte-order mark precedes the first header cell. Returns the full path so it can be typed
        /// into a path text box.
        /// </summary>
        static string Csv(string dir, string name, params string[] lines)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, string.Join("\n", lines) + "\n", new UTF8Encoding(false));
            return path;
        }

        [Fact]
        public void TheEmptyFieldCheckWritesTheEmptyCoverField()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // Only the court-department check is enabled, with the expected name. Book 12346
                // lacks that name and is reported; book 12345 must produce no row at all.
                Ui.Get<CheckBox>(form, "okl_chxNazwaWydzialu").Checked = true;
                Ui.Get<TextBox>(form, "okl_txtNazwaWydzialu").Text = "WYDZIAŁ KSIĄG WIECZYSTYCH";
                Ui.Call(form, "btn_emptyCheckRun_Click", null, EventArgs.Empty);

                var rows = Ui.Sheet(Path.Combine(dir, "wypelnienie.xls"));
                Assert.Contains(rows, r => r.StartsWith("AB1C/00012346/1") && r.Contains("Brak nazwy wydziału"));
                Assert.DoesNotContain(rows, r => r.StartsWith("AB1C/00012345/4"));
                // The run also saves the current settings to last.cfg in the working directory.
                Assert.True(File.Exists(Path.Combine(dir, "last.cfg")));

                // A parcel's location reference without an id is reported, not thrown.
                Ui.Get<CheckBox>(form, "dzi_chxPolozenie").Checked = true;
                // Clears the id of the first location reference on parcel 12/3 of the first book.
                // With the location check on, the rerun must write "Brak takiego położenia" rather
                // than fail.
                Ui.Get<List<KsiegaWieczysta>>(form, "_listaKsiagWieczystych").Single(k => k.NumerKw == "AB1C/00012345/4").Dzial1.DzialkaList[0].PolozenieList[0].PolozenieId = null;
                Ui.Call(form, "btn_emptyCheckRun_Click", null, EventArgs.Empty);
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "wypelnienie.xls")), r => r.StartsWith("AB1C/00012345/4") && r.Contains("Brak takiego położenia"));
            });
        }

        [Fact]
        public void SettingsAreSavedAsDefaultAndLoadedBack()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                var chx = Ui.Get<CheckBox>(form, "bud_chxOdrebnosc");
                // Check-all ticks every location box and switches its button to the "untick all"
                // text. Both of these are saved along with the building box and the gmina text.
                Ui.Call(form, "pol_btnCheckAll_Click", null, EventArgs.Empty);
                chx.Checked = true;
                Ui.Get<TextBox>(form, "pol_txtGmina").Text = "PRZYKŁADOWO";
                Ui.Call(form, "zapiszJakoDomyślneToolStripMenuItem_Click", null, EventArgs.Empty);
                chx.Checked = false;
                Ui.Get<TextBox>(form, "pol_txtGmina").Text = "";

                // Loading defaults must restore the box and the text cleared just above. It must
                // also restore pol_chxDzielnica, which only check-all had ticked, and the button's
                // text.
                Ui.Call(form, "check_btnAllDefaultParams_Click", null, EventArgs.Empty);
                Assert.True(chx.Checked);
                Assert.Equal("PRZYKŁADOWO", Ui.Get<TextBox>(form, "pol_txtGmina").Text);
                Assert.True(Ui.Get<CheckBox>(form, "pol_chxDzielnica").Checked);
                Assert.Equal("Odznacz wszystkie", Ui.Get<Button>(form, "pol_btnCheckAll").Text);
                // "Ustaw domyślne" fills the cover boxes from the loaded books.
                Ui.Call(form, "okl_btnSetDefault_Click", null, EventArgs.Empty);
                Assert.Equal("SĄD REJONOWY W PRZYKŁADOWIE", Ui.Get<TextBox>(form, "okl_txtNazwaSadu").Text);
            });
        }

        [Fact]
        public void TheParcelComparisonReportsDifferencesLocationsAndLandUseAndTheReportFollows()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                var ksiega = Ui.Get<List<KsiegaWieczysta>>(form, "_listaKsiagWieczystych").Single(k => k.NumerKw == "AB1C/00012345/4");
                // Parcel 12/4 points at a location entry the book does not have.
                ksiega.Dzial1.DzialkaList[1].PolozenieList[0].PolozenieId = "2";
                // With per-book output on, the run also writes one workbook per book under
                // wynikiKw.
                Ui.Get<CheckBox>(form, "chx_eachKwFile").Checked = true;
                // In the CSV, 12/3 names precinct BIELANY where the book has BIELAWA. 12/4 carries
                // land use Ls instead of R.
                Ui.Get<TextBox>(form, "dz_ewidTxtPath").Text = Csv(dir, "dzialki.csv",
                    "Nr KW;Nr działki;Nr JR;Identyfikator;Obręb;Adres;Klasoużytki;Władający;Powierzchnia ewidencyjna;",
                    "AB1C/00012345/4;12/3;5;141201_1.0001.12/3;BIELANY;LEŚNA;R 0,1200;1/1 KOWALSKI JAN PIOTR (ADAM, EWA);0,1200",
                    "AB1C/00012345/4;12/4;5;141201_1.0001.12/4;BIELAWA;LEŚNA;Ls 0,1200;1/1 KOWALSKI JAN PIOTR (ADAM, EWA);0,1200");
                Ui.Call(form, "dz_EwidBtnRun_Click", null, EventArgs.Empty);

                var rows = Ui.Sheet(Path.Combine(dir, "Ewid", "dz_zbiorczy.xls"));
                Assert.Contains(rows, r => r.Contains("12/3") && r.Contains("BIELANY"));
                Assert.Contains(rows, r => r.Contains("12/4") && r.Contains("Nie znaleziono takiego położenia"));
                // The book's first location entry still has ordinal 1 after the run, so the
                // reference to 2 set above matches nothing.
                Assert.Equal("1", ksiega.Dzial1.PolozenieList[0].NumerPorzadkowy);
                // Land use: "R" is "grunty orne" (in the book's text), "Ls" is "lasy" (not in it).
                Assert.Contains(rows, r => r.Contains("12/4") && r.Contains(";lasy;"));
                Assert.DoesNotContain(rows, r => r.Contains("12/3") && r.Contains("grunty orne"));
                Assert.True(File.Exists(Path.Combine(dir, "zalacznik.csv")));
                Assert.True(File.Exists(Path.Combine(dir, "Ewid", "dz_zbiorczyxls.csv")));
                Assert.True(File.Exists(Path.Combine(dir, "wynikiKw", "AB1C_00012345_4.xls")));

                Ui.Call(form, "raportRozbieznosciDlaGminyToolStripMenuItem_Click", null, EventArgs.Empty);
                var raport = Ui.Sheet(Path.Combine(dir, "Raporty", "RaportRozbieznosciEwid.xls"));
                // The report row for 12/3 carries both the register's and the book's precinct
                // names.
                Assert.Contains(raport, r => r.Contains("12/3") && r.Contains("BIELANY") && r.Contains("BIELAWA"));
            }, SaveOrFormat);
        }

        [Fact]
        public void TheBuildingAndUnitComparisonsReportADifference()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // The CSV gives the building 3 floors. The floors row of the summary must show
                // that 3 as the differing value.
                Ui.Get<TextBox>(form, "bud_ewidTxtPath").Text = Csv(dir, "budynki.csv",
                    "Nr KW;Identyfikator;Nr działki;Adres;Ilość kond. nadziemnych;Liczba ujawn. lokali samodzielnych;Pow. użytkowa z projektu;Rodzaj wg KŚT;Nr JRB;Władający",
                    "AB1C/00012345/4;141201_1.0001.12/3.1_BUD;12/3;ul. LEŚNA 5;3;1;120;BUDYNKI MIESZKALNE;7;1/1 KOWALSKI JAN PIOTR (ADAM, EWA)");
                Ui.Call(form, "bud_EwidBtnRun_Click", null, EventArgs.Empty);
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "Ewid", "bd_zbiorczy.xls")), r => r.Contains("5. Liczba kondygnacji") && r.Contains(";3;"));
                // A row cut short fails the analysis, and the CSV stays.
                var krotki = Csv(dir, "krotki.csv", "Nr KW;Identyfikator;Nr działki;Adres;Ilość kond. nadziemnych;Liczba ujawn. lokali samodzielnych;Pow. użytkowa z projektu;Rodzaj wg KŚT;Nr JRB;Władający",
                    "AB1C/00012345/4;141201_1.0001.12/3.1_BUD");
                Ui.Get<TextBox>(form, "bud_ewidTxtPath").Text = krotki;
                // The second row has only two fields, so the analysis throws; the input CSV must
                // still exist afterwards.
                Assert.ThrowsAny<Exception>(() => Ui.Call(form, "bud_EwidBtnRun_Click", null, EventArgs.Empty));
                Assert.True(File.Exists(krotki));

                // The CSV address points to building 7, so the unit is reported under a wrong
                // building number.
                Ui.Get<TextBox>(form, "lok_ewidTxtPath").Text = Csv(dir, "lokale.csv",
                    "Nr KW;Identyfikator;Adres;Funkcja;Liczba izb;Piętro;Nr JR;Władający",
                    "AB1C/00012346/1;141201_1.0001.12/3.1_BUD.1_LOK;ul. LEŚNA 7/1;MIESZKALNY;1;1;8;1/1 NOWAK ANNA MARIA (JÓZEF, ZOFIA)");
                Ui.Call(form, "lok_EwidBtnRun_Click", null, EventArgs.Empty);
                var lk = Ui.Sheet(Path.Combine(dir, "Ewid", "lk_zbiorczy.xls"));
                Assert.Contains(lk, r => r.Contains("Niewłaściwy numer budynku") && r.Contains("ul. LEŚNA 7/1"));

                // From Excel: the first data row, past an empty row, its spaced number normalized;
                // with the address right, the floor is still checked.
                Ui.Get<TextBox>(form, "lok_ewidTxtPath").Text = Ui.WriteSheet(Path.Combine(dir, "lokale.xls"), new[] { new[] { "Nr KW", "Identyfikator", "Adres", "Funkcja", "Liczba izb", "Piętro", "Nr JR", "Władający" },
                    new[] { "AB1C / 00012346 / 1", "141201_1.0001.12/3.1_BUD.1_LOK", "ul. LEŚNA 5/1", "MIESZKALNY", "1", "2", "8", "1/1 NOWAK ANNA MARIA (JÓZEF, ZOFIA)" },
                    null, new[] { "AB1C/00099999/6" } });
                // Of the sheet's rows, the first data row is used; its spaced book number must
                // match 12346. Its address now agrees, so the floor, 2 against the book's 1, is
                // reported.
                Ui.Call(form, "lok_EwidBtnRun_Click", null, EventArgs.Empty);
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "Ewid", "lk_zbiorczy.xls")), r => r.Contains("Niewłaściwe piętro") && r.Contains(";1;2;"));
            }, SaveOrFormat);
        }

        [Fact]
        public void APremisesAddressIsComparedWithoutCaseAndByItsNumber()
        {
            // compareAdres returns an empty string when street and numbers agree; here 2A against
            // 2a matches regardless of case. It returns "lok" for a differing unit number, an
            // empty string when the address has no unit part, and "ulc" when the unit has no
            // street.
            var lokal = new KW_reader.Dz_1.Dz1Lokal { Ulica = "Leśna", NumerBudynku = "7", NumerLokalu = "2A" };
            Assert.Equal("", lokal.compareAdres("ul. LEŚNA 7/2a"));
            lokal.NumerLokalu = "1";
            Assert.Equal("lok", lokal.compareAdres("ul. LEŚNA 7/3"));
            Assert.Equal("", lokal.compareAdres("ul. LEŚNA 7"));
            Assert.Equal("ulc", new KW_reader.Dz_1.Dz1Lokal { NumerBudynku = "7" }.compareAdres("ul. LEŚNA 7"));
        }

        [Fact]
        public void WypiszObiektyCountsAndTheTwoListsLinkBuildingsAndUnits()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // The predicate below answers each folder dialog with the sample folder. So every
                // menu job here works over the three sample books.
                Ui.Call(form, "wypiszObiektyToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Call(form, "generujBudynkiZLokaliToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Call(form, "listaKWLokaliZBudynkowToolStripMenuItem_Click", null, EventArgs.Empty);

                // Book 12345's line lists its folder path followed by the counts 2;1;0;0.
                Assert.Contains(Path.Combine(Ui.Ksiegi, "AB1C_00012345_4") + ";2;1;0;0", File.ReadAllLines(Path.Combine(dir, "analizaKsiag.csv")));
                var podsumowanie = File.ReadAllText(Path.Combine(dir, "podsumowanie.txt"));
                Assert.Contains("Zanalizowano: 3 ksiąg wieczystych", podsumowanie);
                Assert.Contains("-lokali: 1", podsumowanie);
                // Each line links a unit's book to the book of the land holding its building, and
                // the unit list shows the same link from the other side.
                Assert.Equal(new[] { "AB1C/00012346/1 -> AB1C/00012345/4" }, File.ReadAllLines(Path.Combine(dir, "ListaBudynkowKW.txt")));
                Assert.Equal(new[] { "AB1C/00012345/4 -> lokal nr: 1 \t AB1C/00012346/1" }, File.ReadAllLines(Path.Combine(dir, "ListaLokaliKW.txt")));
            }, f =>
            {
                // Reads the form's private "owner" field through reflection. If it holds a
                // FolderBrowserDialog, the sample folder is preselected and the predicate returns
                // true; for any other form it returns false.
                var dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FolderBrowserDialog;
                if (dialog != null) dialog.SelectedPath = Ui.Ksiegi;
                return dialog != null;
            });
        }

        /// <summary>
        /// Finds the named private instance method with the signature (string, Dz1Dzialka, string).
        /// It invokes the method with the owner text, a new empty parcel and an empty string, then
        /// casts the result to the error list. An empty list means every owner was matched.
        /// </summary>
        static List<KW_reader._Dane.BladPorownaniaEwid> Bledy(KwDzial2 dzial2, string method, string wladajacy) =>
            (List<KW_reader._Dane.BladPorownaniaEwid>)typeof(KwDzial2).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { typeof(string), typeof(KW_reader.Dz_1.Dz1Dzialka), typeof(string) }, null).Invoke(dzial2, new object[] { wladajacy, new KW_reader.Dz_1.Dz1Dzialka(), "" });

        [Fact]
        public void OwnersAreMatchedToTheSharesOfTheirOwnSection()
        {
            // Section 2.4 numbers its share from 1 too; a double surname does not hide the PESEL.
            var dzial2 = new KwDzial2(Path.Combine(Ui.Ksiegi, "AB1C_00012345_4"));
            // The new 1/2 share is added to both the perpetual user's list and the private list of
            // all shares, so a lookup through either one finds it. The person has a double
            // surname, written with a hyphen in the owner text.
            var udzialy = Ui.Get<List<Dz2Udzial>>(dzial2, "UdzialListAll");
            var udzial = new Dz2Udzial("1", "1", "1/2", "---");
            dzial2.UzytkownikWieczysty.UdzialList.Add(udzial);
            udzialy.Add(udzial);
            dzial2.UzytkownikWieczysty.OsobaFizycznaList.Add(new Dz2OsobaFizyczna("1", new List<Dz2WskazanieUdzialu> { new Dz2WskazanieUdzialu("1", "1") },
                "EWA", "---", "NOWAK", "ZIELIŃSKA", "JAN", "ANNA", "90010154321"));
            Assert.Empty(Bledy(dzial2, "GetBledyWlascicieli",
                "1/1 KOWALSKI JAN PIOTR (ADAM, EWA) PESEL: 80010112345 ; 1/2 NOWAK-ZIELIŃSKA EWA (JAN, ANNA) PESEL: 90010154321"));

            // Three institutions, each named on its own in the database text.
            dzial2 = new KwDzial2(Path.Combine(Ui.Ksiegi, "AB1C_00012345_4"));
            // Natural persons are removed, and three institutions each get a 1/3 share in both
            // share lists. In the owner text below they are separated by '#', the EwOpis form.
            dzial2.OsobaFizycznaList.Clear();
            foreach (var nazwa in new[] { "GMINA A", "GMINA B", "GMINA C" })
            {
                udzial = new Dz2Udzial(nazwa, nazwa, "1/3", "---");
                dzial2.UdzialList.Add(udzial);
                Ui.Get<List<Dz2Udzial>>(dzial2, "UdzialListAll").Add(udzial);
                dzial2.SkarbPanstwaList.Add(new Dz2SkarbPanstwa("1", new List<Dz2WskazanieUdzialu> { new Dz2WskazanieUdzialu("1", nazwa) }, nazwa, "", "", ""));
            }
            Assert.Empty(Bledy(dzial2, "GetBledyWlascicieliEwOpis", "1/3 GMINA A # 1/3 GMINA B # 1/3 GMINA C"));
        }

        [Fact]
        public void AMarriedCouplesLineGivesItsShare()
        {
            var dzial2 = new KwDzial2(Path.Combine(Ui.Ksiegi, "AB1C_00012346_1"));
            // The second argument is written back by the call, so after Invoke args[1] holds the
            // share cut from the line.
            var args = new object[] { "1/2 Małż.: NOWAK ANNA\nNOWAK TOMASZ\n", "" };
            var lista = (List<string>)typeof(KwDzial2).GetMethod("createListSwdeUsersFromSwdeManagerUserString", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dzial2, args);
            Assert.Equal("1/2", args[1]);
            // Each name from the line is listed with that share in front, separated by two spaces.
            Assert.Contains("1/2  NOWAK ANNA", lista);
        }
    }
}
