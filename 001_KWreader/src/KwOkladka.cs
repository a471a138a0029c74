/*
 * Reads the cover page Dzial_0.html of one folder into public string fields by finding label cells
 * in its HTML and taking the text of a following sibling. The constructor derives the file path
 * and a fallback book number from the folder, then calls Parse once. A missing file instead sets
 * every field except NumerKsiegi to a marker text. A parse failure is not rethrown: the file path
 * goes to bledy.txt, fields already filled keep their values, and fields whose label never appears
 * stay null.
 */
using System;
using System.IO;
using System.Text;

namespace KW_reader
{
    public class KwOkladka
    {
        public string FilePath;
        public string NumerKsiegi;
        public string NazwaSadu;
        public string SiedzibaSadu;
        public string KodWydzialu;
        public string NumerWydzialu;
        public string NazwaWydzialu;
        public string TypKsiegi;
        public string StanWCzasiezalozenia;
        public string ChwilaZapisania;
        public string ChwilaUjawnienia;
        public string DataZalozeniaDotychczasowej;
        public string ChwilaZamknieciaKsiegi;
        public string PodstawaZamknieciaKsiegi;

        public KwOkladka(string pathFolder)
        {
            // pathFolder should have no trailing separator, since Path.GetFileName of such a path
            // is empty and NumerKsiegi would then be empty too.
            FilePath = pathFolder + "\\Dzial_0.html";
            var folderName = Path.GetFileName(pathFolder);
            // The folder name with underscores turned into slashes, AB1C_00012345_6 becoming
            // AB1C/00012345/6, is only a fallback; Parse replaces it when the page has a "Numer
            // księgi" label.
            if (folderName != null) NumerKsiegi = folderName.Replace("_", "/");

            //dpisanie do pliku błędnie wczytanych identyfikatorów
            try
            {
                Parse();
            }
            catch (Exception ex)
            {
                // Only the path, not the error, is appended to bledy.txt in the working directory;
                // the object stays usable with whatever fields were set before the failure.
                using (StreamWriter sw = new StreamWriter("bledy.txt", true))
                {
                    sw.WriteLine(FilePath);
                }
            }
        }

        /// <summary>
        /// Runs when Dzial_0.html is missing. NumerKsiegi is left alone so the folder-derived
        /// number survives, while FilePath itself is replaced by the marker.
        /// </summary>
        private void setBrakDanych()
        {
            FilePath = "BrakPlikuDzial_0.html";
            NazwaSadu = "BrakPlikuDzial_0.html";
            SiedzibaSadu = "BrakPlikuDzial_0.html";
            KodWydzialu = "BrakPlikuDzial_0.html";
            NumerWydzialu = "BrakPlikuDzial_0.html";
            NazwaWydzialu = "BrakPlikuDzial_0.html";
            TypKsiegi = "BrakPlikuDzial_0.html";
            StanWCzasiezalozenia = "BrakPlikuDzial_0.html";
            ChwilaZapisania = "BrakPlikuDzial_0.html";
            ChwilaUjawnienia = "BrakPlikuDzial_0.html";
            DataZalozeniaDotychczasowej = "BrakPlikuDzial_0.html";
            ChwilaZamknieciaKsiegi = "BrakPlikuDzial_0.html";
            PodstawaZamknieciaKsiegi = "BrakPlikuDzial_0.html";

        }


        private void Parse()
        {
            var doc = new HtmlAgilityPack.HtmlDocument();

            // /* Czy plik istnieje */
            if (File.Exists(FilePath))
            {
                doc.Load(FilePath, Encoding.UTF8);

                var wszystkieTD = doc.DocumentNode.SelectNodes("//td");
                if (wszystkieTD != null)
                {
                    // Every td is tested against every label, so a label that appears twice keeps
                    // the value of its last occurrence; a label matches only when the trimmed cell
                    // text is exactly equal, Polish letters included.
                    foreach (var td in wszystkieTD)
                    {
                        if (td.InnerText.Trim() == "Numer księgi")
                        {
                            // The first six labels take the value from the very next sibling node;
                            // if that sibling is missing, the NullReferenceException ends the
                            // parse and is caught in the constructor.
                            NumerKsiegi = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "A: nazwa sądu")
                        {
                            NazwaSadu = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "B: siedziba sądu")
                        {
                            SiedzibaSadu = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "C: kod wydziału")
                        {
                            KodWydzialu = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "D: numer wydziału")
                        {
                            NumerWydzialu = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "E: nazwa wydziału")
                        {
                            NazwaWydzialu = td.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Typ księgi")
                        {
                            // From here on the value is read two siblings after the label,
                            // skipping one sibling node in between.
                            TypKsiegi = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Stan w czasie założenia")
                        {
                            StanWCzasiezalozenia = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Chwila zapisania księgi")
                        {
                            ChwilaZapisania = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Chwila ujawnienia księgi")
                        {
                            ChwilaUjawnienia = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Data założenia dotychczasowej księgi wieczystej")
                        {
                            DataZalozeniaDotychczasowej = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Chwila zamknięcia księgi")
                        {
                            ChwilaZamknieciaKsiegi = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                        if (td.InnerText.Trim() == "Podstawa zamknięcia księgi")
                        {
                            PodstawaZamknieciaKsiegi = td.NextSibling.NextSibling.InnerText.Trim();
                        }
                    }
                }
            }
            else
            {
                setBrakDanych();
            }

        }



    }
}
