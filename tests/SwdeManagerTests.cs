/*
 * Runs the main form's SWDE Manager comparisons end to end. Each test loads the sample registers
 * through Ui.LoadedMainForm and writes a generated .xls export into a fresh working directory. It
 * then points the form's path box at the export and invokes the run handler by reflection. Finally
 * it reads the summary sheet written under SwdeManager back as ";"-joined rows. Windows opened
 * meanwhile are closed, except those titled "Save…", whose accept button is pressed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KW.Tests
{
    public class SwdeManagerTests
    {
        /// <summary>A SWDE Manager export: a title row, the header, data rows.</summary>
        static string Export(string dir, string[] header, params string[][] rows) =>
            Ui.WriteSheet(Path.Combine(dir, "swde.xls"), new[] { new[] { "Raport SWDE Manager" }, header }.Concat(rows));

        /// <summary>
        /// Given to Ui.Run as accept; it is checked on the window's own thread before that window
        /// is answered.
        /// </summary>
        static bool IsSaveDialog(Form f) => f.Text.StartsWith("Save");

        [Fact]
        public void TheParcelComparisonReportsADifferenceAndReadsTheLastRow()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // The middle row has only an owner cell. The two parcels share one KW but name
                // their precinct differently, BIELANY and BIELAWA. The fifth header cell is blank.
                Ui.Get<TextBox>(form, "dz_SwdeM_filePath").Text = Export(dir,
                    new[] { "KW", "Nr działki", "Obręb ew.", "Jednostka ew.", null, "Klasoużytki", "Właściciele/Władający" },
                    new[] { "AB1C/00012345/4", "141201_1.0001.12/3", "0001", "BIELANY", null, "R 0,1200", "1/1 KOWALSKI JAN PIOTR" },
                    new[] { null, null, null, null, null, null, "(ADAM, EWA)" },
                    new[] { "AB1C/00012345/4", "141201_1.0001.12/4", "0001", "BIELAWA", null, "B 0,1200", "1/1 KOWALSKI JAN PIOTR (ADAM, EWA)" });
                Ui.Call(form, "btn_dz_SwdeM_Uruchom_Click", null, EventArgs.Empty);

                var rows = Ui.Sheet(Path.Combine(dir, "SwdeManager", "dz_zbiorczy.xls"));
                // Both names must stand in one row for the precinct difference to count as
                // reported.
                Assert.Contains(rows, r => r.Contains("BIELAWA") && r.Contains("BIELANY"));
                // 12/4 stands in the sheet's last row only: it is read, so it is not missing; a blank
                // header cell is read too.
                Assert.DoesNotContain(rows, r => r.Contains("12/4") && r.Contains("Brak działki w bazie"));

                // A file that can't be read says so.
                File.WriteAllText(Ui.Get<TextBox>(form, "dz_SwdeM_filePath").Text, "nie arkusz");
                Ui.Call(form, "btn_dz_SwdeM_Uruchom_Click", null, EventArgs.Empty);
                // Ui.Seen holds the titles and texts of the windows answered during this Run, so
                // the error box is found there.
                Assert.Contains(Ui.Seen, s => s.Contains("Błąd wczytywania danych"));
            }, IsSaveDialog);
        }

        [Fact]
        public void TheBuildingComparisonReportsADifference()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                Ui.Get<TextBox>(form, "bud_SwdeM_filePath").Text = Export(dir,
                    new[] { "KW", "Identyfikator", "Nr działki", "Adres", "Ilość kond. nadziemnych", "Liczba ujawn. lokali samodzielnych",
                        "Pow. użytkowa z projektu", "Rodzaj wg KŚT", "Nr JRB", "Władający" },
                    new[] { "AB1C/00012345/4", "141201_1.0001.12/3.1_BUD", "12/3", "ul. LEŚNA 5", "3", "1", "120", "BUDYNKI MIESZKALNE", "7", "1/1 KOWALSKI JAN PIOTR (ADAM, EWA)" });
                Ui.Call(form, "btn_bud_SwdeM_Uruchom_Click", null, EventArgs.Empty);

                var rows = Ui.Sheet(Path.Combine(dir, "SwdeManager", "bd_zbiorczy.xls"));
                // The ";2;" and ";3;" checks need each value in a cell of its own. The export
                // gives 3 storeys, so the 2 comes from the loaded registers.
                Assert.Contains(rows, r => r.Contains("5. Liczba kondygnacji") && r.Contains(";2;") && r.Contains(";3;"));
            }, IsSaveDialog);
        }
    }
}
