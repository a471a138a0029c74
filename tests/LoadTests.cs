/*
 * Loads the sample folder through the main form and checks what is read from each book: the cover,
 * the parcels with their former book, the building with its separated unit, the owners, and the
 * use right of section I-Sp. It also checks that a book with only its cover has its missing pages
 * listed. A path of spaces is refused before any loading, and a folder that does not exist is
 * reported in the status label and in a message.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KW_reader;
using Xunit;

namespace KW.Tests
{
    public class LoadTests
    {
        [Fact]
        public void TheRunButtonReadsEveryBookOfTheFolder()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // Sorted by number so the assertions do not depend on the order in which the
                // folder's books were read.
                var ksiegi = Ui.Get<List<KsiegaWieczysta>>(form, "_listaKsiagWieczystych").OrderBy(k => k.NumerKw).ToList();

                Assert.Equal(new[] { "AB1C/00012345/4", "AB1C/00012346/1", "AB1C/00012347/8" }, ksiegi.Select(k => k.NumerKw));
                var grunt = ksiegi[0];
                Assert.Equal("SĄD REJONOWY W PRZYKŁADOWIE", grunt.Okladka.NazwaSadu);
                Assert.Equal(new[] { "12/3", "12/4" }, grunt.Dzial1.DzialkaList.Select(d => d.NumerDzialki));
                Assert.Equal("WA1G/00001111/1", grunt.Dzial1.DzialkaList[0].NumerKsiegiDawnejList.Single().NumerKsiegi);
                var budynek = grunt.Dzial1.BudynekList.Single();
                Assert.Equal("141201_1.0001.12/3.1_BUD", budynek.IdentyfikatorBudynku);
                // The land book's building points to the unit's own book, 12346, which the unit
                // test below reads as ksiegi[1].
                Assert.Equal("AB1C/00012346/1", budynek.WyodrebnioneLokale.Single().NumerKsiegiWieczystej);
                Assert.Equal("KOWALSKI", grunt.Dzial2.ListaOsobFizycznychKW().Single().Nazwisko);
                Assert.Equal("DO 31.12.2099", grunt.Dzial1Sp.PrawoUzytkowania.OkresUzytkowania.TrescPola);
                Assert.Equal("ZABUDOWA MIESZKANIOWA", grunt.Dzial1Sp.PrawoUzytkowania.SposobKorzystania.TrescPola);
                var lokal = ksiegi[1].Dzial1.LokalList.Single();
                Assert.Equal("141201_1.0001.12/3.1_BUD.1_LOK", lokal.IdentyfikatorLokalu);
                Assert.Equal(2, ksiegi[1].Dzial2.ListaOsobFizycznychKW().Count);
                // The third book has its cover only: its missing pages are listed.
                Assert.Contains(Path.Combine(Ui.Ksiegi, "AB1C_00012347_8") + "/Dzial_2.html", File.ReadAllLines(Path.Combine(dir, "ListaBrakujacych.txt")));
                // After a full load the status label reads "NULL".
                Assert.Equal("NULL", Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text);
            });
        }

        [Fact]
        public void AnEmptyPathIsRefusedAndAMissingFolderIsReported()
        {
            Ui.Run(() =>
            {
                Ui.NewWorkDir();
                // The path is whitespace only, so it is refused and the book list is never
                // created.
                var form = Ui.LoadedMainForm("  ");
                Assert.Null(Ui.Get<List<KsiegaWieczysta>>(form, "_listaKsiagWieczystych"));
                Assert.Contains(Ui.Seen, s => s.Contains("Wybierz ścieżkę katalogu"));

                Ui.Get<TextBox>(form, "InputTxtBoxMainPath").Text = Path.Combine(Ui.Ksiegi, "nie-ma");
                Ui.Call(form, "InputBtnRun_Click", null, System.EventArgs.Empty);
                // The label reports the missing folder, and the failed load shows its own message.
                Assert.Equal("Nie ma takiego katalogu", Ui.Get<ToolStripStatusLabel>(form, "statusLabel").Text);
                Assert.Contains(Ui.Seen, s => s.Contains("Nie udało się załadować danych"));
            });
        }
    }
}
