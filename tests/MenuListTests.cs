/*
 * Covers the list and export menu jobs. ExportKW writes four workbooks, the fourth only because
 * its checkbox is ticked. ExcelWriter splits a text longer than a cell holds over several rows.
 * The PESEL and former-book lists write one line per person or parcel, and a second run does not
 * add lines. Of two similarly named PESEL menu items, only one reports that no books are loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KW_reader;
using Xunit;

namespace KW.Tests
{
    public class MenuListTests
    {
        [Fact]
        public void ExportKWWritesTheFourWorkbooks()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                var export = new ExportKW(Ui.Get<List<KsiegaWieczysta>>(form, "_listaKsiagWieczystych"));
                // Without this box the devices workbook, Urzadzenia.xls, is not part of the check.
                Ui.Get<CheckBox>(export, "checkUrzadzenia").Checked = true;
                // The export's private path is set to the working directory, so all four workbooks
                // are looked for there.
                Ui.Set(export, "path", dir);
                Ui.Call(export, "btnExport_Click", null, EventArgs.Empty);

                foreach (var name in new[] { "Dzialki.xls", "Budynki.xls", "Lokale.xls", "Urzadzenia.xls" })
                    Assert.True(File.Exists(Path.Combine(dir, name)), name);
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "Dzialki.xls")), r => r.Contains("AB1C/00012345/4") && r.Contains("141201_1.0001.12/3"));
            });
        }

        [Fact]
        public void ATextPastACellsLimitIsSplitOverRows()
        {
            var path = Path.Combine(Ui.NewWorkDir(), "dlugi.xls");
            var writer = new ExcelWriter(path);
            // 40000 characters exceed the 32767 that one Excel cell holds. Joining the second
            // field of every row read back must give the whole text again.
            var text = new string('x', 40000);
            writer.WriteRow(new List<string> { "1", text });
            writer.SaveExcel();
            Assert.Equal(text, string.Concat(Ui.Sheet(path).Select(r => r.Split(';')[1])));
        }

        [Fact]
        public void ThePeselAndFormerBookListsHoldOneLineEach()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                Ui.Call(form, "wypiszListeZPESELToolStripMenuItem_Click", null, EventArgs.Empty);
                // The list is run twice and still holds 3 lines, so a second run does not add
                // lines to the file.
                Ui.Call(form, "wypiszListeZPESELToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Call(form, "listaKWDziałkiZNrKsięgiDawnejToolStripMenuItem_Click", null, EventArgs.Empty);

                var pesel = File.ReadAllLines(Path.Combine(dir, "ListaPESEL.txt"));
                Assert.Equal(3, pesel.Length);
                Assert.Contains("AB1C/00012345/4 -> JAN PIOTR KOWALSKI (ADAM, EWA)  PESEL: 80010112345", pesel);
                Assert.Equal(new[] { "AB1C/00012345/4 -> działka nr: 12/3 \t WA1G/00001111/1" },
                    File.ReadAllLines(Path.Combine(dir, "ListaDzialekKsiegaDawnaKW.txt")));
            });
        }

        [Fact]
        public void ThePeselListWithoutBooksSaysSoOnlyFromItsItem()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.NewMainForm();
                // This item says nothing about missing books. The one ending in 1 does, and
                // neither of them writes ListaPESEL.txt.
                Ui.Get<ToolStripMenuItem>(form, "wypiszListeZPESELToolStripMenuItem").PerformClick();
                Assert.DoesNotContain(Ui.Seen, s => s.Contains("Brak wczytanych ksiąg"));
                Ui.Get<ToolStripMenuItem>(form, "wypiszListeZPESELToolStripMenuItem1").PerformClick();
                Assert.Contains(Ui.Seen, s => s.Contains("Brak wczytanych ksiąg"));
                Assert.False(File.Exists(Path.Combine(dir, "ListaPESEL.txt")));
            });
        }
    }
}
