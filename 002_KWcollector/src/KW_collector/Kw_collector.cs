using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace KW_collector
{
    /// <summary>
    /// Completes a file of KW numbers and collects each book's pages from the register site into
    /// one folder a book, beside the list file, in the layout KW_reader reads.
    /// </summary>
    public partial class Kw_collector : Form
    {
        /// <summary>
        /// The pages of a book, under the names KW_reader reads. Dzial_1-Sp may be absent: the
        /// book counts as whole with the other five.
        /// </summary>
        static readonly string[] Strony = { "Dzial_0.html", "Dzial_1-O.html", "Dzial_1-Sp.html", "Dzial_2.html", "Dzial_3.html", "Dzial_4.html" };

        ListaKwPlik _listaKw;
        string _sciezkaListy;

        public Kw_collector()
        {
            InitializeComponent();
            txtAdres.Text = ConfigurationManager.AppSettings["AdresEKW"];
        }

        private void btnWybierz_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog { Filter = "Lista KW (*.txt)|*.txt|Wszystkie pliki|*.*" };
            if (fileDialog.ShowDialog() != DialogResult.OK) return;
            txtPlik.Text = fileDialog.FileName;
            WczytajListe(fileDialog.FileName);
        }

        /// <summary>
        /// ListaKwPlik completes the partial numbers and rewrites the file as it is read.
        /// </summary>
        internal void WczytajListe(string path)
        {
            _sciezkaListy = Path.GetFullPath(path);
            _listaKw = new ListaKwPlik(_sciezkaListy);
            PokazListe();
        }

        private void PokazListe()
        {
            lstNumery.Items.Clear();
            foreach (var item in _listaKw.ListaNumerowKw)
                lstNumery.Items.Add(item.ToString());
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            if (_listaKw == null)
            {
                MessageBox.Show("Wybierz plik z listą KW", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            btnStart.Enabled = false;
            var folder = Path.GetDirectoryName(_sciezkaListy);
            var doPobrania = _listaKw.ListaNumerowKw.Where(x => (x.Stan == " " || x.Stan == "_") && x.NrKw.SadKod != null).ToList();
            int licznik = 0;
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                foreach (var item in doPobrania)
                {
                    var stary = item.ToString();
                    PobierzKsiege(client, item, folder);
                    // The state is written back into the line at once, so an interrupted run
                    // resumes where it stopped.
                    _listaKw.ZamienLinie(stary, item.ToString());
                    _listaKw.FlushToFile();
                    lblStatus.Text = "Pobrano: " + ++licznik + "/" + doPobrania.Count;
                    PokazListe();
                    Refresh();
                }
            }
            btnStart.Enabled = true;
        }

        private void PobierzKsiege(WebClient client, NumerKwPlik item, string folder)
        {
            if (!item.NrKw.isValid())
            {
                item.setNieMaTakiegoKW();
                return;
            }
            var adres = txtAdres.Text.TrimEnd('/') + "/" + item.NrKw.ToFileString() + "/";
            var katalog = Path.Combine(folder, item.NrKw.ToFileString());
            int pobrane = 0;
            bool zamknieta = false;
            foreach (var strona in Strony)
            {
                string html;
                try
                {
                    html = client.DownloadString(adres + strona);
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse response && response.StatusCode == HttpStatusCode.NotFound)
                {
                    if (strona == Strony[0])
                    {
                        item.setNieMaTakiegoKW();
                        return;
                    }
                    continue;
                }
                catch (WebException)
                {
                    item.setjakisBlad();
                    return;
                }
                Directory.CreateDirectory(katalog);
                File.WriteAllText(Path.Combine(katalog, strona), html, new UTF8Encoding(false));
                if (strona == Strony[0]) zamknieta = CzyZamknieta(html);
                if (strona != "Dzial_1-Sp.html") pobrane++;
            }
            if (zamknieta) item.setZamknieta();
            else if (pobrane == Strony.Length - 1) item.setPobrano();
            else item.setNiepelne();
        }

        /// <summary>
        /// The cover shows a closed book by a filled "Chwila zamknięcia księgi" ([label][index][value]).
        /// </summary>
        private static bool CzyZamknieta(string html)
        {
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(html);
            var td = doc.DocumentNode.SelectNodes("//td")?.FirstOrDefault(x => x.InnerText.Trim() == "Chwila zamknięcia księgi");
            var wartosc = td?.NextSibling?.NextSibling?.InnerText.Trim();
            return !string.IsNullOrEmpty(wartosc) && wartosc != "---";
        }
    }
}
