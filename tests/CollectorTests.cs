using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using KW_collector;
using LicenseNORLARA;
using Xunit;

namespace KW.Tests
{
    public class CollectorTests
    {
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The register site's stand-in (stubs/ekw) served on 127.0.0.1 for one test.</summary>
        static Process StandIn(out string address)
        {
            var port = FreePort();
            var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 --directory \"{Ui.Ksiegi}\" {port}")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            address = $"http://127.0.0.1:{port}/";
            return server;
        }

        [Fact]
        public void TheCollectorFetchesEachBookAndWritesItsStateBack()
        {
            var server = StandIn(out var address);
            try
            {
                Ui.Run(() =>
                {
                    var dir = Ui.NewWorkDir();
                    var lista = Path.Combine(dir, "lista.txt");
                    File.WriteAllText(lista, "AB1C/00012345/4\nAB1C/00099999/6\n_AB1C/00012346/1\nKW 12347\nAB1C/00012345/5\n");
                    new LicenseChecker().checkLicense("KW_collector", "00000000-0000-0000-0000-000000000000", "");
                    var form = new Kw_collector();
                    Ui.Get<TextBox>(form, "txtAdres").Text = address;
                    form.WczytajListe(lista);
                    Ui.Call(form, "btnStart_Click", null, EventArgs.Empty);

                    Assert.Equal(new[] { "+AB1C/00012345/4", "-AB1C/00099999/6", "_AB1C/00012346/1", "#AB1C/00012347/8", "-AB1C/00012345/5" },
                        File.ReadAllLines(lista));
                    foreach (var page in new[] { "Dzial_0.html", "Dzial_1-O.html", "Dzial_1-Sp.html", "Dzial_2.html", "Dzial_3.html", "Dzial_4.html" })
                        Assert.Equal(File.ReadAllText(Path.Combine(Ui.Ksiegi, "AB1C_00012345_4", page)), File.ReadAllText(Path.Combine(dir, "AB1C_00012345_4", page)));
                    Assert.False(File.Exists(Path.Combine(dir, "AB1C_00012346_1", "Dzial_3.html")));
                    Assert.True(File.Exists(Path.Combine(dir, "AB1C_00012347_8", "Dzial_0.html")));
                    Assert.False(Directory.Exists(Path.Combine(dir, "AB1C_00099999_6")));
                    Assert.Contains("KW 12347  >>  AB1C/00012347/8", File.ReadAllText(Path.Combine(dir, "zamienionoStareNowe.txt")));
                });
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void ASiteThatDoesNotAnswerMarksTheBookAsAnError()
        {
            Ui.Run(() =>
            {
                var dir = Ui.NewWorkDir();
                var lista = Path.Combine(dir, "lista.txt");
                File.WriteAllText(lista, "AB1C/00012345/4\n");
                new LicenseChecker().checkLicense("KW_collector", "00000000-0000-0000-0000-000000000000", "");
                var form = new Kw_collector();
                Ui.Get<TextBox>(form, "txtAdres").Text = $"http://127.0.0.1:{FreePort()}/";
                form.WczytajListe(lista);
                Ui.Call(form, "btnStart_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "AB1C/00012345/4" }, File.ReadAllLines(lista));
                Assert.Equal("", Ui.Get<ListaKwPlik>(form, "_listaKw").ListaNumerowKw[0].Stan);
            });
        }

        [Fact]
        public void CheckDigitsAndListCompletion()
        {
            var nr = new NumerKW("AB1C/00012345/5");
            Assert.False(nr.isValid());
            nr.poprawCyfre();
            Assert.Equal("AB1C/00012345/4", nr.ToString());
            Assert.True(new NumerKW("AB1C/00012346/1").isValid());
            Assert.False(new NumerKW("KW 123").isValid());
            Assert.Equal("AB1C_00012345_4", nr.ToFileString());

            var dir = Ui.NewWorkDir();
            var lista = Path.Combine(dir, "lista.txt");
            // The most common court code completes the partial numbers, each in its own line, a bare
            // or marked one too; markers set the states.
            File.WriteAllText(lista, "+AB1C/00012345/4\n#AB1C/00012346/1\nWA1G/00000001/0\nKW 123\n\n123x\n1234\n+1235\nKW 1236\n");
            var plik = new ListaKwPlik(lista);
            Assert.Equal(new[] { "+", "#", " ", " ", " ", " ", " ", " " }, plik.ListaNumerowKw.ConvertAll(x => x.Stan));
            Assert.Equal("AB1C/00000123/5", plik.ListaNumerowKw[3].NrKw.ToString());
            Assert.True(plik.ListaNumerowKw[3].NrKw.isValid());
            Assert.Equal("+AB1C/00012345/4\n#AB1C/00012346/1\nWA1G/00000001/0\nAB1C/00000123/5\n\n123x\nAB1C/00001234/3\nAB1C/00001235/0\nAB1C/00001236/7\n", File.ReadAllText(lista));
            Assert.Contains("Bład wartosci -> KW 123X", File.ReadAllText(Path.Combine(dir, "zamienionoStareNowe.txt")));
        }
    }
}
