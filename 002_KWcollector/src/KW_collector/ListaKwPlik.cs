/*
 * Loads a text file of KW numbers, one per line, into a list of NumerKwPlik entries and repairs
 * entries written as bare numbers. The constructor reads the whole file into AllFile and then
 * rereads it line by line. A line holding the \w{4}/\d{8}/\d pattern keeps just that match. Any
 * other line becomes "KW " plus what is left once "KW", "[S]" and its leading state marker are
 * removed. updateNrKW then turns digit-only entries into full numbers, using the file's most
 * common 4-character prefix and a computed check digit, and edits AllFile to match; the
 * constructor then writes AllFile back over the source file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace KW_collector
{
    class ListaKwPlik
    {
        /// <summary>
        /// Path that the constructor reads and rewrites, and that FlushToFile overwrites.
        /// </summary>
        string FilePath;
        /// <summary>
        /// One entry per non-empty line, in file order.
        /// </summary>
        public List<NumerKwPlik> ListaNumerowKw;
        /// <summary>
        /// Counts the non-empty lines read, so it equals the number of entries added.
        /// </summary>
        int counter = 0;
        /// <summary>
        /// Raw text of each non-empty line; index i belongs to ListaNumerowKw[i], which updateNrKW
        /// relies on to find the line it replaces.
        /// </summary>
        List<string> linie = new List<string>();

        /// <summary>
        /// Finds a full number anywhere in a line: four word characters, eight digits and one
        /// digit, separated by slashes. It is not anchored, so text around the match is dropped.
        /// </summary>
        string pattern = @"\w{4}\/\d{8}\/\d{1}";
        /// <summary>
        /// Whole file text, edited by ZamienLinie and written back to disk; it stays null when the
        /// file does not exist.
        /// </summary>
        public string AllFile;
        /// <summary>
        /// When the file is missing, nothing is read or written and the list stays empty.
        /// </summary>
        public ListaKwPlik(string filePath)
        {
            this.FilePath = filePath;
            this.ListaNumerowKw = new List<NumerKwPlik>();
            if (File.Exists(FilePath))
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    // This first pass keeps the exact text, so that replacements can be made in
                    // place without losing blank lines or layout.
                    AllFile = sr.ReadToEnd();
                }

                string line;
                
                StreamReader file = new StreamReader(filePath);

                try
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        String stan = " ";
                        // A blank line adds neither an entry nor a linie item, which keeps both
                        // lists aligned.
                        if (line.Trim() == "")
                        {
                            continue;
                        }
                        // A leading '+', '-', '_' or '#' is taken as the state marker; otherwise
                        // the state stays " ".
                        if (line.Trim()[0] == '+' || line.Trim()[0] == '-' || line.Trim()[0] == '_' || line.Trim()[0] == '#')
                        {
    
                            stan = line.Trim()[0].ToString();
                        }
                        
                          // A matching line stores only the matched text, e.g. "+ AB1C/00000123/5
                          // ok" gives state "+" and number "AB1C/00000123/5".
                          Match match = isValidateKw(line);
                           
                        if(match.Success){
                            ListaNumerowKw.Add(new NumerKwPlik(stan,match.Value));
                        }
                        else
                        {
                            String bareKw;
                            // Both branches strip "KW", "[S]" and the state marker the same way and prefix "KW ", so
                            // an unmatched line becomes "KW " plus what remains of it.
                            if (line.ToUpper().Contains("KW") || line.ToUpper().Contains("[S]"))
                            {
                                // Example: "+KW 123" loses "KW" to give "+ 123", then is trimmed
                                // and stripped of '+' to give "123", and is stored as "KW 123"
                                // with state "+". With state " ", TrimStart removes nothing that
                                // Trim left.
                                bareKw = line.ToUpper().Replace("KW", String.Empty).Replace("[S]", String.Empty).Trim().TrimStart(stan[0]).Trim();
                                ListaNumerowKw.Add(new NumerKwPlik(stan,"KW "+bareKw));
                            }
                            else
                            {
                                bareKw = line.ToUpper().Replace("KW", String.Empty).Replace("[S]", String.Empty).Trim().TrimStart(stan[0]).Trim();
                                ListaNumerowKw.Add(new NumerKwPlik(stan,"KW "+bareKw));
                            }
                        }
                        linie.Add(line);
                        counter++;
                    }
                } finally {
                    if (file != null)
                        file.Dispose();
                }
                // Runs only after every line is read, because the default prefix is taken from the
                // whole list.
                updateNrKW(ref ListaNumerowKw);
                

                // Overwrites the source file with AllFile, including any replaced lines; the file
                // is written even when nothing changed.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    sw.Write(AllFile);

                }
            }
        }

        /// <summary>
        /// Entries that are already full numbers are left alone. For every other entry, "/", "KW"
        /// and "[S]" are removed, and text that parses as an int becomes a full number. Its state
        /// is reset, the change is logged and its line in AllFile is replaced. Text that does not
        /// parse is only logged as an error.
        /// </summary>
        private void updateNrKW(ref List<NumerKwPlik> listaNumerowKw)
        {
            // The log is opened in append mode, relative to the current directory, so entries from
            // successive runs accumulate.
            using (StreamWriter sw = new StreamWriter(Path.GetFullPath("zamienionoStareNowe.txt"),true))
            {
                // The prefix here is limited to ASCII letters and digits.
                Regex pg = new Regex(@"[a-zA-Z0-9]{4}/\d{8}/\d{1}");
                List<string> prefixKw = new List<string>();
                
                foreach (string item in ListaNumerowKw.Select(x=>x.NrKw.ToString()))
                {
                    if(pg.IsMatch(item.Trim())) {
                        // Collects the first four characters of each full number, to pick the
                        // prefix for repaired entries.
                        prefixKw.Add(item.Trim().Substring(0, 4));
                    }
                }
                // Takes the most frequent prefix. On a tie the first one seen wins, because
                // GroupBy keeps first-appearance order and OrderByDescending is stable.
                string defaultPrefix = prefixKw.GroupBy(q => q)
                    .OrderByDescending(gp => gp.Count())
                    .Select(x => x.Key)
                    .FirstOrDefault();
                // Used when no entry is a full number.
                if (defaultPrefix == null) defaultPrefix = "KKKK";
                foreach (NumerKwPlik item in ListaNumerowKw)
                {

                    if (!pg.IsMatch(item.NrKw.ToString()))
                    {
                        
                        string stary=item.NrKw.ToString();
                        string nrKw = item.NrKw.ToString();
                        if(item.NrKw.ToString().ToUpper().Contains("KW") || item.NrKw.ToString().ToUpper().Contains("[S]"))
                        {
                            nrKw = item.NrKw.ToString().ToUpper().Replace("/", String.Empty).Replace("KW", String.Empty).Replace("[S]", String.Empty).Trim();
                        }

                        int test = -1;
                        // TryParse accepts surrounding whitespace, but text with letters or inner
                        // spaces fails and goes to the error branch.
                        if(int.TryParse(nrKw,out test))
                        {
                            item.NrKw =new NumerKW( zamienKW(nrKw, defaultPrefix));
                            // The state is cleared, so the repaired entry and its replaced line no
                            // longer carry a marker.
                            item.Stan = " ";
                            sw.Write("zaminiono -> " + stary + "  >>  "  + item.NrKw + "\n");
                            Console.WriteLine("zaminiono -> " + stary + "  >>  "+ item.NrKw);
                            // The item's own line is replaced whole, as the file holds it.
                            ZamienLinie(linie[ListaNumerowKw.IndexOf(item)].Trim(), item.NrKw.ToString());
                        }
                        else
                        {
                            sw.Write("Bład wartosci -> " +item.NrKw + "\n");
                            Console.Write("Bład wartosci -> " + item.NrKw + "\n");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left-pads v with zeros to eight characters (longer values are kept whole) and appends
        /// the check digit. Example: v "123" with prefix "AB1C" gives "00000123". The prefix sum is
        /// 11+12·3+1·7+13 = 67 and the number sum is 1·1+2·3+3·7 = 28, so 95 % 10 = 5 and the
        /// result is "AB1C/00000123/5".
        /// </summary>
        private String zamienKW(String v,String defSad)
        {
            String newKwNr = "";
            String cyfra="0";
            for (int i = v.Length; i < 8; i++)
            {
                newKwNr = newKwNr + "0";
            }
            newKwNr = newKwNr + v;

            // Starting from "0", this check and getCyfra together always end with the digit from
            // EvalCyfraKontrolna.
            if (!isValid(defSad, newKwNr, cyfra))
            {
                cyfra = getCyfra(defSad, newKwNr, cyfra);
            }
            return defSad + "/" + newKwNr + "/" + cyfra;
        }

        /// <summary>
        /// Digits map to their own value and X maps to 10. The remaining letters A–Z, skipping Q, V
        /// and X, map in order to 11–33. Any other character gives 0.
        /// </summary>
        private static int getNumer(char znak)
        {
            if (Char.IsDigit(znak)) return int.Parse(znak.ToString());
            if (znak == 'x' || znak == 'X') return 10;
            if (znak == 'a' || znak == 'A') return 11;
            if (znak == 'b' || znak == 'B') return 12;
            if (znak == 'c' || znak == 'C') return 13;
            if (znak == 'd' || znak == 'D') return 14;
            if (znak == 'e' || znak == 'E') return 15;
            if (znak == 'f' || znak == 'F') return 16;
            if (znak == 'g' || znak == 'G') return 17;
            if (znak == 'h' || znak == 'H') return 18;
            if (znak == 'i' || znak == 'I') return 19;
            if (znak == 'j' || znak == 'J') return 20;
            if (znak == 'k' || znak == 'K') return 21;
            if (znak == 'l' || znak == 'L') return 22;
            if (znak == 'm' || znak == 'M') return 23;
            if (znak == 'n' || znak == 'N') return 24;
            if (znak == 'o' || znak == 'O') return 25;
            if (znak == 'p' || znak == 'P') return 26;
            if (znak == 'r' || znak == 'R') return 27;
            if (znak == 's' || znak == 'S') return 28;
            if (znak == 't' || znak == 'T') return 29;
            if (znak == 'u' || znak == 'U') return 30;
            if (znak == 'w' || znak == 'W') return 31;
            if (znak == 'y' || znak == 'Y') return 32;
            if (znak == 'z' || znak == 'Z') return 33;
            return 0;
        }


        /// <summary>
        /// Weights 1, 3, 7 repeat over the four prefix characters and then the eight number
        /// characters, and the digit is the sum mod 10. A null argument gives 0. Shorter strings
        /// throw IndexOutOfRangeException, and characters past index 7 of NumerKw are ignored.
        /// </summary>
        private static int EvalCyfraKontrolna(string SadKod, string NumerKw)
        {
            if (SadKod == null)
                return 0;
            if (NumerKw == null)
                return 0;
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
                return wynik % 10;
            
        }

        static bool isValid(string SadKod, string NumerKw, string CyfraKontrolna)
        {
            // int.Parse throws on a non-numeric CyfraKontrolna.
            return int.Parse(CyfraKontrolna) == EvalCyfraKontrolna(SadKod, NumerKw);
        }

        static string getCyfra(string SadKod, string NumerKw, string CyfraKontrolna)
        {
            // Returns the computed digit whenever the given one differs, so the result always
            // equals EvalCyfraKontrolna.
            if (!isValid(SadKod, NumerKw, CyfraKontrolna)) return EvalCyfraKontrolna(SadKod, NumerKw).ToString();
            return CyfraKontrolna;
        }

        private Match isValidateKw(string line)
        {
            // The regex is built on each call; when no match exists, the result has Success false.
            Regex pg = new Regex(pattern);
            return pg.Match(line);
        }

        /// <summary>
        /// Replaces in AllFile each line whose text, spaces around it aside, is stary with nowy,
        /// keeping the line's indentation.
        /// </summary>
        internal void ZamienLinie(string stary, string nowy)
        {
            // Multiline makes ^ and $ work per line, Escape makes stary literal, and the lookahead
            // leaves trailing whitespace and the line break untouched. Every line with that text
            // is replaced, not just the first.
            AllFile = Regex.Replace(AllFile, @"^(\s*)" + Regex.Escape(stary) + @"(?=\s*$)", m => m.Groups[1].Value + nowy, RegexOptions.Multiline);
        }

        internal void FlushToFile()
        {
            // Overwrites the file with the current AllFile, replacing its earlier content.
            using (StreamWriter sw = new StreamWriter(FilePath))
            {
                sw.Write(AllFile);
                sw.Flush();
            }
        }
    }
}
