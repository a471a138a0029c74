/*
 * Builds one land register record from a folder path. The constructor stores the path, then logs
 * which of five expected section HTML files are absent. It then turns the folder name into the
 * register number and builds the cover and section objects from the same path. Missing-file names
 * are appended to a text log, and errors while writing the log are ignored.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using KW_reader.Dz_1;
using FirebirdSql.Data.FirebirdClient;
using NPOI.HSSF.UserModel;
using NPOI.OpenXmlFormats.Dml;
using KW_reader._Dane;

namespace KW_reader
{
    public partial class MainForm : Form
    {
    }
    #region klasyDanych

    public class KsiegaWieczysta
    {
        /// <summary>
        /// Numer KW
        /// </summary>
        public string NumerKw;
        /// <summary>
        /// Sciezka dokumentu
        /// </summary>
        public string PathStr;
        /// <summary>
        /// Obiekt okladki ksiegi wieczystej
        /// </summary>
        public KwOkladka Okladka;
        /// <summary>
        /// Obiekt Dzialu 1 ksiegi wieczystej
        /// </summary>
        public KwDzial1 Dzial1;
        /// <summary>
        /// Obiekt Dzal 1 Specjalny
        /// </summary>
        public KwDzial1Sp Dzial1Sp;
        /// <summary>
        /// Obiekt dzialu 2 ksiegi wieczystej
        /// </summary>
        public KwDzial2 Dzial2;
        /// <summary>
        /// Obiekt dzialu 3 ksiegi wieczystej
        /// </summary>
        public KwDzial3 Dzial3;

        public KsiegaWieczysta(string path)
        {
            // PathStr must be set first, because the missing-file check builds its paths from it.
            PathStr = path;
            sprawdzWszystkie();
            string fileName = Path.GetFileName(path);
            // Underscores in the folder name become slashes, so a folder named "AB1C_00012345_6"
            // gives "AB1C/00012345/6". A path ending in a separator gives an empty name.
            if (fileName != null) this.NumerKw = fileName.Replace("_", "/");
            Okladka = new KwOkladka(path);
            Dzial1 = new KwDzial1(path);
            Dzial2 = new KwDzial2(path);
            Dzial3 = new KwDzial3(path);
            Dzial1Sp = new KwDzial1Sp(path);

        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            // An empty or null number gives an empty string, not a bare label.
            if (String.IsNullOrEmpty(NumerKw)) return str.ToString();
            str.Append("Numer KW: ");
            str.Append(NumerKw);
            return str.ToString();
        }

        void sprawdzWszystkie()
        {
            // The file paths are joined with "/" by plain concatenation, with no check for a
            // trailing separator in PathStr.
            string _d0 = PathStr + "/Dzial_0.html";
            string _d1 = PathStr + "/Dzial_1-O.html";
            string _d2 = PathStr + "/Dzial_2.html";
            string _d3 = PathStr + "/Dzial_3.html";
            string _d4 = PathStr + "/Dzial_4.html";
            DodajInfoBrakWszystkich(_d0, _d1, _d2, _d3, _d4);
        }

        void DodajInfoBrakWszystkich(string _d0, string _d1, string _d2, string _d3, string _d4)
        {
            if (!System.IO.File.Exists(_d0)) ZapiszBrakWPliku(_d0);
            if (!System.IO.File.Exists(_d1)) ZapiszBrakWPliku(_d1);
            if (!System.IO.File.Exists(_d2)) ZapiszBrakWPliku(_d2);
            if (!System.IO.File.Exists(_d3)) ZapiszBrakWPliku(_d3);
            if (!System.IO.File.Exists(_d4)) ZapiszBrakWPliku(_d4);


        }

        void ZapiszBrakWPliku(string pathMissingFile)
        {
            try
            {
                // The relative name resolves against the current working directory. Appending
                // means every construction adds its missing paths again, so repeated reads leave
                // duplicate lines.
                using (StreamWriter append = new StreamWriter(@"ListaBrakujacych.txt", true))
                {
                    append.WriteLine(pathMissingFile);
                }
            }
            catch (Exception) { }
        }


    }
    #endregion
}
