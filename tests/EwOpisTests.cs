/*
 * Tests the EWOpis comparisons of the main form against a Firebird database. The static
 * constructor empties that database and refills it with rows tied to the sample books. A helper
 * fills the connector form with host, database path and password. The three comparison buttons
 * then write summary workbooks under EwOpis, and each workbook is checked for the one difference
 * planted in the rows. Further tests cover number completion in an EwidTable and a connection
 * refused for a wrong password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using KW_reader._Forms;
using Xunit;

namespace KW.Tests
{
    /// <summary>
    /// The EWOpis tab against the stand-in database (stubs/ewopis/start.sh, started by .ci/run),
    /// filled here with rows tied to the sample books.
    /// </summary>
    public class EwOpisTests
    {
        /// <summary>
        /// The seeding connection uses this path, and it is also typed into the connector form;
        /// after connecting, the label check looks for the same text.
        /// </summary>
        const string Database = "/var/lib/firebird/3.0/data/ewopis.fdb";
        /// <summary>
        /// Takes the single line starting with ISC_PASSWORD= from the server's SYSDBA file, keeps
        /// the text after the first '=' and strips the quotes. Single throws if that line is
        /// missing or repeated, and the static initialization then fails for every test in the
        /// class.
        /// </summary>
        static readonly string Password = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password")
            .Single(l => l.StartsWith("ISC_PASSWORD=")).Split('=')[1].Trim('"');

        static void Exec(FbConnection conn, string sql, params object[] values)
        {
            using (var cmd = new FbCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A parcel, a building and a unit of the sample books, owned by the books' owner, each
        /// with one deliberate difference: a parcel the book lacks, the building's floors, the unit's number.
        /// </summary>
        static EwOpisTests()
        {
            // The WIN1250 charset governs how the Polish letters in the inserted names and symbols
            // are carried over the connection.
            var cs = new FbConnectionStringBuilder { DataSource = "127.0.0.1", Database = Database, UserID = "SYSDBA", Password = Password, Charset = "WIN1250" };
            using (var conn = new FbConnection(cs.ToString()))
            {
                conn.Open();
                // Every table filled below appears in this list, so reruns never meet rows left
                // over with the same IDs.
                foreach (var table in new[] { "OBREBY", "JEDN_REJ", "RODZ_WLADA", "OSOBY", "PODMIOTY", "UDZIALY", "DZIALKA", "DOKUMENTY", "DOKUMENTY_DZIALKI_RPWL",
                    "UZYTKI", "BUDYNKI", "DZIALKI_BUDYNKI", "ADRESY", "ULICE_DIC", "ADRESY_BUDYNKI", "DOKUMENTY_BUDYNKI_RPWL", "LOKALE", "DOKUMENTY_LOKALE" })
                    Exec(conn, "DELETE FROM " + table);
                Exec(conn, "INSERT INTO OBREBY (ID, NAZ) VALUES (@p0, @p1)", 1, "BIELAWA");
                Exec(conn, "INSERT INTO ULICE_DIC (ID, NAZ) VALUES (@p0, @p1)", 1, "LEŚNA");
                Exec(conn, "INSERT INTO ADRESY (ID, NAZ, NRA, ID_ULIC, KOD) VALUES (@p0, @p1, @p2, @p3, @p4)", 1, "LEŚNA 5", "5", 1, "00-001");
                Exec(conn, "INSERT INTO ADRESY_BUDYNKI (IDADR, IDBUD, STATUS) VALUES (@p0, @p1, @p2)", 1, 1, 0);
                // Registration unit 1 is referred to by the share (ID_JEDN) and by each parcel,
                // the building and the unit (RJDR).
                Exec(conn, "INSERT INTO JEDN_REJ (ID, TJR, IJR, STI) VALUES (@p0, @p1, @p2, @p3)", 1, "1", "5", 0);
                Exec(conn, "INSERT INTO RODZ_WLADA (ID, SYMBOL) VALUES (@p0, @p1)", 1, "Wł");
                Exec(conn, "INSERT INTO OSOBY (ID, NZW, PIM, OIM, MIM, PSL, STATUS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", 1, "KOWALSKI", "JAN", "ADAM", "EWA", "80010112345", 0);
                Exec(conn, "INSERT INTO PODMIOTY (ID_PDM, TYP, ID_OS) VALUES (@p0, @p1, @p2)", 1, "F", 1);
                // Links unit 1 to subject 1, which is natural person 1, as an owner of kind 1
                // holding the whole share 1/1.
                Exec(conn, "INSERT INTO UDZIALY (ID_JEDN, ID_PODM, RWD2, STI, UD) VALUES (@p0, @p1, @p2, @p3, @p4)", 1, 1, 1, 0, "1/1");
                // Document 1 carries the first book's number and is linked below to all three
                // parcels and the building. Document 2 carries the second book's number and is
                // linked only to the unit.
                Exec(conn, "INSERT INTO DOKUMENTY (ID, SYG) VALUES (@p0, @p1)", 1, "AB1C/00012345/4");
                Exec(conn, "INSERT INTO DOKUMENTY (ID, SYG) VALUES (@p0, @p1)", 2, "AB1C/00012346/1");
                // Three parcels are created in precinct 1, each linked to document 1 and given one
                // land-use row keyed by its ID. The first book lists only 12/3 and 12/4, so 12/5
                // is the difference the parcel comparison must find.
                foreach (var (id, nr) in new[] { (1, "12/3"), (2, "12/4"), (3, "12/5") })
                {
                    Exec(conn, "INSERT INTO DZIALKA (ID, IDD, IDOBR, ARK, M2, PEW, RJDR, STATUS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", id, nr, 1, "", "0", 0.12m, 1, 0);
                    Exec(conn, "INSERT INTO DOKUMENTY_DZIALKI_RPWL (IDDZ, IDDOK, STATUS) VALUES (@p0, @p1, @p2)", id, 1, 0);
                    Exec(conn, "INSERT INTO UZYTKI (RDZE, OFU, OZU, OZK, PEW, STATUS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id, "R", "", "", 0.12m, 0);
                }
                // The building gets 3 in LKON. The assertion on bd_zbiorczy expects the text ;2;3;
                // on the floors row, so the book side must give 2.
                Exec(conn, "INSERT INTO BUDYNKI (ID, IDB, IDOBR, LKON, LKONP, PEU, PEW, FUZ, RBB, SCN, RJDR, STATUS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                    1, "1", 1, "3", "0", 120m, 80m, "110", "110", "", 1, 0);
                Exec(conn, "INSERT INTO DZIALKI_BUDYNKI (IDBUD, IDDZ, STATUS) VALUES (@p0, @p1, @p2)", 1, 1, 0);
                Exec(conn, "INSERT INTO DOKUMENTY_BUDYNKI_RPWL (IDBUD, IDDOK, STATUS) VALUES (@p0, @p1, @p2)", 1, 1, 0);
                // The unit carries "1" in IDL and "2" in IDL2. The lokale summary is expected to
                // show ;1;2; on its unit-number error row.
                Exec(conn, "INSERT INTO LOKALE (ID, IDL, IDL2, IDOBR, LIZ, NRKON, PEW, PPP, RBUD, RJDR, STATUS, TLOK) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)",
                    1, "1", "2", 1, "1", "1", 54.2m, 0m, 1, 1, 0, 1);
                Exec(conn, "INSERT INTO DOKUMENTY_LOKALE (IDLOK, IDDOK, STATUS) VALUES (@p0, @p1, @p2)", 1, 2, 0);
            }
        }

        /// <summary>
        /// Builds a dialog predicate. On the connector form it types host, database and the given
        /// password, then answers true. It also answers true for any form whose title starts with
        /// Save, and false for all others.
        /// </summary>
        static Func<Form, bool> Connect(string password) => f =>
        {
            if (f is FirebirdConnectorForm)
            {
                Ui.Get<TextBox>(f, "txtHost").Text = "127.0.0.1";
                Ui.Get<TextBox>(f, "txtDatabase").Text = Database;
                Ui.Get<TextBox>(f, "txtPassword").Text = password;
            }
            return f is FirebirdConnectorForm || f.Text.StartsWith("Save");
        };

        [Fact]
        public void EachComparisonReportsItsDifference()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                // Before any connection exists, the parcel run may only report that the EWOPIS
                // connection is missing.
                Ui.Call(form, "btnEWOpisDzUruchom_Click", null, EventArgs.Empty);
                Assert.Contains(Ui.Seen, s => s.Contains("Brak połączenia z bazą EWOPIS"));

                Ui.Call(form, "btnCreateConnection_Click", null, EventArgs.Empty);
                // A successful connection shows the database path in the connection label.
                Assert.Contains(Database, Ui.Get<Label>(form, "lblConnection").Text);
                Ui.Call(form, "btnEWOpisDzUruchom_Click", null, EventArgs.Empty);
                Ui.Call(form, "btnEWOpisBudUruchom_Click", null, EventArgs.Empty);
                Ui.Call(form, "btnEWOpisLokUruchom_Click", null, EventArgs.Empty);

                // 12/5 exists only in the database, so it is reported as missing from the land
                // register book.
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "EwOpis", "dz_zbiorczy.xls")), r => r.Contains("12/5") && r.Contains("Brak działki w Księdze wieczystej"));
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "EwOpis", "bd_zbiorczy.xls")), r => r.Contains("5. Liczba kondygnacji") && r.Contains(";2;3;"));
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "EwOpis", "lk_zbiorczy.xls")), r => r.Contains("Błąd Numeru Lokalu") && r.Contains(";1;2;"));

                // The report per parcel follows the last comparison's errors.
                Ui.Call(form, "btnEWOpisDzUruchom_Click", null, EventArgs.Empty);
                // The gmina report is built from the parcel errors of the run just before, and
                // 12/5 must appear against the first book's number.
                Ui.Call(form, "raportRozbieznosciDlaGminyToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains(Ui.Sheet(Path.Combine(dir, "Raporty", "RaportRozbieznosciEwOpis.xls")), r => r.Contains("AB1C/00012345/4") && r.Contains("12/5"));
            }, Connect(Password));
        }

        [Fact]
        public void NumberCompletionSwapsWholeNumbersOnly()
        {
            Ui.NewWorkDir();
            // Columns D, L and B are completed by the parcel, unit and building variants. The
            // asserted row is the one built from 123#1234.
            var table = new KW_reader.Ewid.EwidTable();
            table.AddHeader(new List<string> { "D", "L", "B" });
            // This row already holds complete numbers; only the next row is asserted.
            table.AddRow(new KW_reader.Ewid.EwidRow(new[] { "AB1C/00012345/4", "AB1C/00012345/4", "umowa dok: AB1C/00012345/4" }));
            // Each bare number between '#' signs is expanded to a full number: the AB1C prefix,
            // the digits padded to eight, and a final digit. In column B the text is also
            // upper-cased, and each "umowa dok:" prefix is kept in front of its own number.
            table.AddRow(new KW_reader.Ewid.EwidRow(new[] { "123#1234", "123#1234", "umowa dok: 123#umowa dok: 1234" }));
            table.updateKwNumber_DzialkiEwOpis("D");
            table.updateKwNumber_LokaleEwOpis("L");
            table.updateKwNumber_BudynkiEwOpis("B");
            Assert.Equal(new[] { "AB1C/00000123/5#AB1C/00001234/3", "AB1C/00000123/5#AB1C/00001234/3", "UMOWA DOK: AB1C/00000123/5#UMOWA DOK: AB1C/00001234/3" }, table.Tabela[1]);
        }

        [Fact]
        public void RunAllGathersTheThreeIntoOneSummary()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var form = Ui.LoadedMainForm();
                Ui.Call(form, "btnCreateConnection_Click", null, EventArgs.Empty);
                // Run all performs the three comparisons and merges their rows into zbiorczy.xls.
                // The per-kind workbooks, such as lk_zbiorczy.xls, are still written.
                Ui.Call(form, "btnEWOpisRunAll_Click", null, EventArgs.Empty);
                var rows = Ui.Sheet(Path.Combine(dir, "EwOpis", "zbiorczy.xls"));
                Assert.Contains(rows, r => r.Contains("12/5"));
                Assert.Contains(rows, r => r.Contains("5. Liczba kondygnacji"));
                Assert.Contains(rows, r => r.Contains("Błąd Numeru Lokalu"));
                Assert.True(File.Exists(Path.Combine(dir, "EwOpis", "lk_zbiorczy.xls")));
            }, Connect(Password));
        }

        [Fact]
        public void TheConnectionFormRefusesAWrongPassword()
        {
            Ui.Run(() =>
            {
                Ui.NewWorkDir();
                var form = Ui.NewMainForm();
                Ui.Call(form, "btnCreateConnection_Click", null, EventArgs.Empty);
                // After a refused login the form keeps no connector and shows the parameter error.
                Assert.Null(Ui.Get<object>(form, "connector"));
                Assert.Contains(Ui.Seen, s => s.Contains("Błąd połączenia, sprawdź parametry."));
            }, f =>
            {
                // This predicate answers only the connector form. It types the wrong password,
                // clicks the accept button itself, and returns false.
                if (!(f is FirebirdConnectorForm)) return false;
                Connect("zle-haslo")(f);
                f.AcceptButton.PerformClick();
                return false;
            });
        }
    }
}
