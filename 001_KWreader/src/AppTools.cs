/*
 * Static helpers used by the rest of the program. They cover Windows Forms dialogs that return a
 * chosen folder or file path, plain-text logs appended in the current working directory, and a
 * byte-order-mark check paired with a rewrite to UTF-8. They also hold small string and list
 * checks and a check-digit computation over a four-character code and an eight-character number.
 * None of the helpers keep state between calls; each log call opens its file, appends and closes
 * it. GetSubFoldersList keeps folders whose names are a four-character code, an eight-digit number
 * and one digit, and saWszystkiePlikiHtmlKW checks that a folder holds five fixed HTML pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace KW_reader
{
    static public class AppTools
    {
        /// <summary>
        /// Shows a folder picker and returns the chosen folder; on cancel or close it returns
        /// oldPath unchanged, which is null when the caller passes nothing.
        /// </summary>
        static public string GetPath(string oldPath = null)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                return fbd.SelectedPath;
            }
            return oldPath;
        }

        static public void addLog(string logMessage)
        {
            // The file name is relative, so log.txt lands in the process's current working
            // directory; the first call writes a one-line header before any entry, and later calls
            // only append.
            if (!File.Exists("log.txt"))
            {
                using (StreamWriter sw1 = new StreamWriter("log.txt"))
                    sw1.Write("utworzono log");
            }

            using (StreamWriter w = File.AppendText("log.txt"))
            {

                // Each entry starts on a new line and carries the local time and long date, then
                // the message, then a dashed separator.
                w.Write("\r\nLog Entry : ");
                w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                w.WriteLine("  :");
                w.WriteLine("  :{0}", logMessage);
                w.WriteLine("-------------------------------");
            }
        }
        /// <summary>
        /// Same layout as addLog but written to logerror.txt; ExcelReader sends caught exceptions
        /// here.
        /// </summary>
        static public void addLogError(string logMessage)
        {
            if (!File.Exists("logerror.txt"))
            {
                using (StreamWriter sw1 = new StreamWriter("logerror.txt"))
                    sw1.Write("utworzono log");
            }

            using (StreamWriter w = File.AppendText("logerror.txt"))
            {

                w.Write("\r\nLog Entry : ");
                w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                w.WriteLine("  :");
                w.WriteLine("  :{0}", logMessage);
                w.WriteLine("-------------------------------");
            }
        }


        /// <summary>
        /// Writes a timestamped marker into log_zmianaKW.txt, the same file addLogZmianaKW appends
        /// to, so markers and messages interleave in call order.
        /// </summary>
        static public void wstawZnacznik()
        {
            if (!File.Exists("log_zmianaKW.txt"))
            {
                using (StreamWriter sw1 = new StreamWriter("log_zmianaKW.txt"))
                {
                    sw1.WriteLine("Utworzono: ");
                    sw1.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                }
            }

            using (StreamWriter w = File.AppendText("log_zmianaKW.txt"))
            {
                w.WriteLine("Wpis: ");
                w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
            }

        }
        /// <summary>
        /// Appends the message as a bare line with no timestamp; only the header written when the
        /// file is first created carries a time.
        /// </summary>
        static public void addLogZmianaKW(string logMessage)
        {
            if (!File.Exists("log_zmianaKW.txt"))
            {
                using (StreamWriter sw1 = new StreamWriter("log_zmianaKW.txt"))
                {
                    sw1.WriteLine("utworzono log");
                    sw1.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                }
            }

            using (StreamWriter w = File.AppendText("log_zmianaKW.txt"))
            {
                w.WriteLine("{0}", logMessage);
            }

        }


        /// <summary>
        /// Returns full paths of direct subfolders whose own name is four letters or digits, an
        /// underscore, eight digits, an underscore and one digit, for example AB1C_00012345_6. An
        /// empty or missing path gives an empty list, and nested folders are not searched.
        /// </summary>
        static public List<string> GetSubFoldersList(string pathString)
        {
            List<string> listSubfolders = new List<string>();

            if (pathString == "") return listSubfolders;

            if (!Directory.Exists(pathString)) return listSubfolders;

            foreach (var directory in Directory.EnumerateDirectories(pathString))
            {
                string FolderName = Path.GetFileName(directory);
                Regex rg = new Regex(@"^[a-zA-Z0-9]{4}_\d{8}_\d{1}$");
                if (rg.IsMatch(FolderName))
                {
                    listSubfolders.Add(directory);
                }
            }

            return listSubfolders;
        }


        /// <summary>
        /// Appends a newline after each item, so a list of a and b gives "a\nb\n" and an empty list
        /// gives an empty string; a null item adds just the newline.
        /// </summary>
        static public string PrintList<T>(List<T> l)
        {
            string stringList = "";
            foreach (var item in l)
            {
                stringList += item + "\n";
            }

            return stringList;
        }

        /// <summary>
        /// Save dialog limited to .csv files; returns oldPath on cancel.
        /// </summary>
        static public string GetWynikFileSave(string oldPath = null)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Csv file (*.csv)|*.csv";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return sfd.FileName;
            }
            return oldPath;

        }

        /// <summary>
        /// Unlike the other dialogs, this one returns null on cancel rather than oldPath.
        /// </summary>
        static public string GetWynikFileSaveExcelPath(string oldPath)
        {
            // A relative oldPath resolves against the current working directory. Its folder is
            // created before the dialog opens so InitialDirectory points at a real folder, and its
            // file name is offered as the default.
            var oldPathFolderPath = Path.GetFullPath(oldPath);
            var directoryName = Path.GetDirectoryName(oldPathFolderPath);
            if (!Directory.Exists(directoryName)) Directory.CreateDirectory(directoryName);
            var fileName = Path.GetFileName(oldPathFolderPath);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = directoryName;
            sfd.Filter = "Excel file (*.xls)|*.xls|Excel 2010 (*.xlsx)|*.xlsx";
            sfd.FileName = fileName;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                return sfd.FileName;
            }

            return null;

        }


        static public string GetWynikFileOpen(string oldPath = null)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel file (*.xls)|*.xls|Excel 2010 (*.xlsx)|*.xlsx|Csv file (*.csv)|*.csv";

            // RestoreDirectory puts the working directory back after the dialog, which keeps the
            // relative log paths in this class pointing at the same folder.
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }

            return oldPath;

        }
        /// <summary>
        /// Same as GetWynikFileOpen but without .csv, and with .xlsx listed first so it is the
        /// default filter.
        /// </summary>
        static public string GetWynikFileOpenXlsx(string oldPath = null)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel 2010 (*.xlsx)|*.xlsx|Excel file (*.xls)|*.xls";

            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }

            return oldPath;

        }


        /// <summary>
        /// Infers the encoding from a byte-order mark in the first four bytes. A shorter file
        /// leaves the rest of the buffer zero, and a file with no recognised mark falls back to
        /// Encoding.Default.
        /// </summary>
        public static System.Text.Encoding GetEncoding(string filename)
        {
            var bom = new byte[4];
            using (var file = new System.IO.FileStream(filename,
                              System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return System.Text.Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return System.Text.Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe) return System.Text.Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return System.Text.Encoding.BigEndianUnicode; //UTF-16BE
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return new System.Text.UTF32Encoding(true, true); //UTF-32BE
            return System.Text.Encoding.Default;
        }

        /// <summary>
        /// Returns path unchanged when it is null or blank, when the file is missing, or when the
        /// file already starts with a UTF-8 mark. Otherwise it decodes the bytes with the detected
        /// encoding and writes the text to path plus a trailing underscore, overwriting any earlier
        /// copy, and returns that new path. The original file is left as it was.
        /// </summary>
        public static string ConvertToUtf8(string path)
        {
            if (!File.Exists(path) || path.Trim() == "") return path;
            System.Text.Encoding encode = GetEncoding(path);
            if (encode == System.Text.Encoding.UTF8) return path;
            var docAsByte = File.ReadAllBytes(path);
            var docAsTextUtf8 = encode.GetString(docAsByte);
            File.WriteAllText(path + "_", docAsTextUtf8);
            return path + "_";
        }
        /// <summary>
        /// Treats null, an empty string and the text "---" as empty; whitespace-only text is not
        /// empty.
        /// </summary>
        public static bool isEmpty(string text)
        {
            if (text == null || text.Equals("", StringComparison.CurrentCultureIgnoreCase) || text.Equals("---", StringComparison.CurrentCultureIgnoreCase))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same entry layout as addLog in log.txt, but with a fixed source label and no header
        /// line; File.AppendText creates the file if it is missing.
        /// </summary>
        public static void Log(string logMessage)
        {
            using (StreamWriter w = File.AppendText("log.txt"))
            {
                w.Write("\r\nLog Entry from NrDzialkiZestawienie : ");
                w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                    DateTime.Now.ToLongDateString());
                w.WriteLine("  :");
                w.WriteLine("  :{0}", logMessage);
                w.WriteLine("-------------------------------");
            }
        }
        /// <summary>
        /// Compares trimmed, lower-cased text, so " Abc" matches "abc". An empty list gives false,
        /// and a null obj throws as soon as there is an item to compare.
        /// </summary>
        public static bool isInList(string obj, List<string> lista)
        {
            foreach (var item in lista)
            {
                if (obj.ToLower().Trim().Equals(item.ToLower().Trim())) return true;
            }
            return false;
        }
        /// <summary>
        /// Maps a digit to its value and each listed letter, in either case, to 10 through 33: X is
        /// 10, A is 11, and so on up to Z at 33. Q and V are not in the table, and any character
        /// not listed returns 0.
        /// </summary>
        static int getNumer(char znak)
        {
            if (Char.IsDigit(znak))
            {
                return int.Parse(znak.ToString());
            }
            else if (znak == 'x' || znak == 'X') return 10;
            else if (znak == 'a' || znak == 'A') return 11;
            else if (znak == 'b' || znak == 'B') return 12;
            else if (znak == 'c' || znak == 'C') return 13;
            else if (znak == 'd' || znak == 'D') return 14;
            else if (znak == 'e' || znak == 'E') return 15;
            else if (znak == 'f' || znak == 'F') return 16;
            else if (znak == 'g' || znak == 'G') return 17;
            else if (znak == 'h' || znak == 'H') return 18;
            else if (znak == 'i' || znak == 'I') return 19;
            else if (znak == 'j' || znak == 'J') return 20;
            else if (znak == 'k' || znak == 'K') return 21;
            else if (znak == 'l' || znak == 'L') return 22;
            else if (znak == 'm' || znak == 'M') return 23;
            else if (znak == 'n' || znak == 'N') return 24;
            else if (znak == 'o' || znak == 'O') return 25;
            else if (znak == 'p' || znak == 'P') return 26;
            else if (znak == 'r' || znak == 'R') return 27;
            else if (znak == 's' || znak == 'S') return 28;
            else if (znak == 't' || znak == 'T') return 29;
            else if (znak == 'u' || znak == 'U') return 30;
            else if (znak == 'w' || znak == 'W') return 31;
            else if (znak == 'y' || znak == 'Y') return 32;
            else if (znak == 'z' || znak == 'Z') return 33;
            return 0;
        }
        /// <summary>
        /// Weights the four code characters by 1, 3, 7, 1 and the eight number characters by 3, 7,
        /// 1, 3, 7, 1, 3, 7, sums the mapped values and keeps the last digit. Example: WA1M gives
        /// 31+33+7+23 = 94, 00012345 gives 0+0+0+3+14+3+12+35 = 67, and 161 % 10 = 1. A null
        /// argument gives 0, a shorter string throws IndexOutOfRangeException, and characters past
        /// these lengths are ignored.
        /// </summary>
        public static int EvalCyfraKontrolna(string SadKod, string NumerKw)
        {
            if (SadKod == null || NumerKw == null) return 0;
            int wynik = 0;
            wynik += getNumer(SadKod[0]);
            wynik += getNumer(SadKod[1]) * 3;
            wynik += getNumer(SadKod[2]) * 7;
            wynik += getNumer(SadKod[3]);

            wynik += getNumer(NumerKw[0]) * 3;
            wynik += getNumer(NumerKw[1]) * 7;
            wynik += getNumer(NumerKw[2]);
            wynik += getNumer(NumerKw[3]) * 3;
            wynik += getNumer(NumerKw[4]) * 7;
            wynik += getNumer(NumerKw[5]);
            wynik += getNumer(NumerKw[6]) * 3;
            wynik += getNumer(NumerKw[7]) * 7;

            return (wynik % 10);
        }

        /// <summary>
        /// CyfraKontrolna must parse as an integer, or int.Parse throws.
        /// </summary>
        public static bool isValid(string SadKod, string NumerKw, string CyfraKontrolna)
        {
            return int.Parse(CyfraKontrolna) == EvalCyfraKontrolna(SadKod, NumerKw);
        }
        /// <summary>
        /// Returns the given digit when it matches and otherwise the computed one as text, so WA1M,
        /// 00012345 and "7" give "1"; like isValid, it throws when CyfraKontrolna does not parse.
        /// </summary>
        public static string getCyfra(string SadKod, string NumerKw, string CyfraKontrolna)
        {
            if (!isValid(SadKod, NumerKw, CyfraKontrolna))
            {
                return EvalCyfraKontrolna(SadKod, NumerKw).ToString();
            }
            else
            {
                return CyfraKontrolna;
            }
        }
        /// <summary>
        /// Shows the message on its own thread so the caller keeps working while the box is open;
        /// the caller does not wait for it to close. Not under Mono, whose Windows Forms crashes
        /// now and then when a second thread shows a window while the UI thread works.
        /// </summary>
        public static void showWaitMessage(string message = null)
        {
            if (Type.GetType("Mono.Runtime") != null) return;
            new Thread(() =>
            {
                if (message != null)
                {
                    // A caller's message is placed on its own line before the fixed waiting text.
                    MessageBox.Show(message + "\nProszę czekać na zakończenie operacji\n(może to potrwać kilka minut)\nAplikacja działa, lecz może nie odpowiadać.", "Uruchomiono",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Proszę czekać na zakończenie operacji\n(może to potrwać kilka minut)\nAplikacja działa, lecz może nie odpowiadać.", "Uruchomiono",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }



            }).Start();
        }

        

        /// <summary>
        /// Pads on the left with zeros up to length, so "42" with 5 gives "00042"; null, an
        /// exact-length value or a longer value is returned unchanged.
        /// </summary>
        public static string uzupelnijZera(string value, int length)
        {
            if (value == null || value.Length == length) return value;
            if (value != null && value.Length < length)
            {
                for (int i = value.Length; i < length; i++)
                {
                    value = "0" + value;
                }
            }
            return value;
        }

        /// <summary>
        /// True only when all five pages, Dzial_0, Dzial_1-O, Dzial_2, Dzial_3 and Dzial_4, exist
        /// directly under mainPath.
        /// </summary>
        public static bool saWszystkiePlikiHtmlKW(string mainPath, string nrKW)
        {

            var plik_dzial0Path = mainPath + "/Dzial_0.html";
            var plik_dzial1OPath = mainPath + "/Dzial_1-O.html";
            var plik_dzial2Path = mainPath + "/Dzial_2.html";
            var plik_dzial3Path = mainPath + "/Dzial_3.html";
            var plik_dzial4Path = mainPath + "/Dzial_4.html";

            if (File.Exists(plik_dzial0Path) && File.Exists(plik_dzial1OPath) && File.Exists(plik_dzial2Path) && File.Exists(plik_dzial3Path) && File.Exists(plik_dzial4Path))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one semicolon-separated line of book number, file name and error type to
        /// logBladWczytywania.txt, creating the file when it is missing; no timestamp is written.
        /// </summary>
        public static void LogBladWczytywaniaKW(string nrKW, string nazwaPliku, string typBledu)
        {

            using (StreamWriter w = new StreamWriter("logBladWczytywania.txt", true))
            {
                w.WriteLine("{0} ; {1} ; {2} ;", nrKW, nazwaPliku, typBledu);
            }
        }
    }
}
