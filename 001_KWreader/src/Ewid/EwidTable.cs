/*
 * Loads a delimited text file into a header list and a list of rows, then answers lookups that
 * pick rows by comparing cells in named columns, using two sets of column names. Each query and
 * update turns a column name into an index through GetColIndexByName, once per row. The
 * updateKwNumber methods rewrite number cells in place in two passes. The first pass counts the
 * four-character prefixes of values already in the full form and takes the most frequent as the
 * default. The second pass turns bare numbers into that full form through zamienKW and logs each
 * change through AppTools, so headers and rows must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace KW_reader.Ewid
{
    public class EwidTable
    {
        public int MyProperty { get; set; }
        private List<string> _headers;
        private List<EwidRow> _daneTabela;
        private readonly string _path;
        /// <summary>
        /// While true, the next line read becomes the header; ReadTable clears it after that line,
        /// so only the first line of the file is treated as a header.
        /// </summary>
        private bool _isHeader = false;
        private readonly char _sep = ' ';
        /// <summary>
        /// Holds the line ReadTable is currently parsing.
        /// </summary>
        private string _lineRow;

        public List<EwidRow> Tabela => _daneTabela;
        public int Count { get { return _daneTabela.Count; } }
        /// <summary>
        /// Reads the whole file at once, so the file must exist and be readable when the table is
        /// built; the parameterless constructor instead starts empty and is filled through AddRow
        /// and AddHeader.
        /// </summary>
        public EwidTable(string path, char sep, bool isHeader)
        {
            _path = path;
            _sep = sep;
            _isHeader = isHeader;
            _headers = new List<string>();
            _daneTabela = new List<EwidRow>();
            ReadTable();
        }
        public EwidTable()
        {
            _headers = new List<string>();
            _daneTabela = new List<EwidRow>();
        }
        public void AddRow(EwidRow row)
        {
            _daneTabela.Add(row);
        }

        internal void AddRow(List<string> item)
        {
            _daneTabela.Add(new EwidRow(item));
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes to that list also change the column
        /// lookups.
        /// </summary>
        public void AddHeader(List<string> header)
        {
            _headers = header;
        }

        /// <summary>
        /// Returns the stored row object, not a copy, so edits through it change the table.
        /// </summary>
        public List<string> GetRow(int index)
        {
            return _daneTabela[index];
        }
       
        public List<string> GetHeader()
        {
            return _headers;
        }
        /// <summary>
        /// Works because each EwidRow is a List&lt;string&gt;; any row shorter than index + 1 makes
        /// the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public List<string> GetColumnByIndex(int index)
        {
            return _daneTabela.Cast<List<string>>().Select(item => item[index]).ToList();
        }
        /// <summary>
        /// Matching here is exact and case-sensitive; an unknown name gives IndexOf -1 and
        /// GetColumnByIndex then throws, whereas GetColIndexByName falls back to column 0.
        /// </summary>
        public List<string> GetColumnByName(string name)
        {
            return GetColumnByIndex(_headers.IndexOf(name));
        }


        /// <summary>
        /// Reads the file line by line: while _isHeader is set, the line is split on _sep and each
        /// trimmed piece is appended to the headers. Every later line becomes an EwidRow of
        /// untrimmed pieces, kept only if isValid accepts it. Splitting is plain, with no quote
        /// handling for data rows.
        /// </summary>
        public void ReadTable()
        {
            bool zlaDana = false;
            string dana = "";
            using (StreamReader reader = new StreamReader(_path))
            {
                while ((_lineRow = reader.ReadLine()) != null)
                {
                    dana = "";
                    zlaDana = false;

                    if (_isHeader)
                    {
                        foreach (var parameter in _lineRow.Split(_sep))
                        {
                            if (parameter.StartsWith("\"") && zlaDana == false)
                            {
                                if (zlaDana)
                                {
                                    _headers.Add(parameter.Trim());
                                }
                                zlaDana = !zlaDana;
                            }
                            else
                            {
                                if (zlaDana)
                                {
                                    dana += parameter.Trim();
                                }
                            }
                            _headers.Add(parameter.Trim());
                        }
                        _isHeader = false;
                    }
                    else
                    {
                        var item = new EwidRow();
                        // With sep ';' the line "a; b;;" gives the four cells "a", " b", "" and
                        // "", so row lengths follow the separators in each line and can differ
                        // from the header count.
                        item.AddRange(_lineRow.Split(_sep));
                        if (item.isValid())
                            _daneTabela.Add(item);
                    }
                }
            }
        }
        public void PrintTable()
        {
            foreach (var item in _daneTabela)
            {
            }
        }
        public void PrintHeader()
        {
        }
        /// <summary>
        /// Compares names ignoring case and surrounding spaces, so "nr kw " finds "Nr KW". IndexOf
        /// then returns the first header equal to the matched text, which with duplicate headers is
        /// the earliest one. A missing name makes every query read column 0.
        /// </summary>
        public int GetColIndexByName(string name)
        {
            foreach (var item in _headers)
            {
                if (item.ToUpper().Trim() == name.ToUpper().Trim())
                    return _headers.IndexOf(item);
            }
            return 0; // zwraca zero w wypadku nie znalezienia kolumny.
        }

        /// <summary>
        /// Keeps rows whose "Nr KW" and "Nr działki" cells equal the arguments ignoring case
        /// (current-culture ToLower) and returns their "Władający" cells in table order.
        /// </summary>
        public List<string> GetListaWlascicieliByKW(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .Where(x => x[GetColIndexByName("Nr działki")].ToLower() == dzialka.ToLower())
                .Select(x => x[GetColIndexByName("Władający")]).ToList();
        }

        /// <summary>
        /// The number only has to occur inside the "DOKUMENTY" cell, so a cell listing several
        /// numbers matches any of them, and a number contained in a longer one matches too.
        /// </summary>
        public List<string> GetListaWlascicieliByKWEwopis(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("DOKUMENTY")].ToLower().Contains(numerKw.ToLower()))
               .Where(x => x[GetColIndexByName("NR_DZ")].ToLower() == dzialka.ToLower())
               .Select(x => x[GetColIndexByName("WLASCICIEL")]).ToList();
        }
        /// <summary>
        /// Same exact matching as GetListaWlascicieliByKW, returning the "Powierzchnia ewidencyjna"
        /// cells.
        /// </summary>
        public List<string> GetListaPowierzchniByKWEwid(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .Where(x => x[GetColIndexByName("Nr działki")].ToLower() == dzialka.ToLower())
                .Select(x => x[GetColIndexByName("Powierzchnia ewidencyjna")]).ToList();
        }

        public List<string> GetListaObrebNazwaByKWEwid(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .Where(x => x[GetColIndexByName("Nr działki")].ToLower() == dzialka.ToLower())
                .Select(x => x[GetColIndexByName("Obręb")]).ToList();
        }
        /// <summary>
        /// Same substring match on "DOKUMENTY" as GetListaWlascicieliByKWEwopis, returning "POW_EW"
        /// cells.
        /// </summary>
        public List<string> GetListaPowierzchniByKWEwOpis(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("DOKUMENTY")].ToLower().Contains(numerKw.ToLower()))
                .Where(x => x[GetColIndexByName("NR_DZ")].ToLower() == dzialka.ToLower())
                .Select(x => x[GetColIndexByName("POW_EW")]).ToList();
        }

        /// <summary>
        /// Trims the returned plot numbers, unlike the other list queries, which return cells as
        /// stored.
        /// </summary>
        public List<string> GetListaDzialekByKW(string numerKw)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .Select(x => x[GetColIndexByName("Nr działki")].Trim()).ToList();
        }
        public List<string> GetListaDzialekByKWEwOpis(string numerKw)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("DOKUMENTY")].ToLower().Contains(numerKw.ToLower()))
                .Select(x => x[GetColIndexByName("NR_DZ")].Trim()).ToList();
        }

        /// <summary>
        /// Returns the row objects themselves, so changes made to them change the table.
        /// </summary>
        public List<EwidRow> GetRowByKW_Dzialka(string numerKw, string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .Where(x => x[GetColIndexByName("Nr działki")].ToLower() == dzialka.ToLower())
                .ToList();
        }
        public List<EwidRow> GetRowByDzialka(string dzialka)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr działki")].ToLower() == dzialka.ToLower())
                .ToList();
        }
        public List<EwidRow> EwidGetRowsByKw(string numerKw)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("Nr KW")].ToLower() == numerKw.ToLower())
                .ToList();
        }

        /// <summary>
        /// Looks up a header named "KW", not the "Nr KW" used by the other exact-match queries.
        /// </summary>
        public List<EwidRow> swdeGetRowsByKw(string numerKw)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("KW")].ToLower() == numerKw.ToLower())
                .ToList();
        }

        public List<EwidRow> GetDzialkiRowsByKwEwopis(string numerKw)
        {
            
            return _daneTabela.Where(x => x[GetColIndexByName("DOKUMENTY")].ToLower().Contains(numerKw.ToLower())).ToList();
        }
        /// <summary>
        /// Writes the searched number to the console before filtering on the "DOK" cell by
        /// substring.
        /// </summary>
        public List<EwidRow> GetLokalRowsByKwEwopis(string numerKw)
        {
            Console.WriteLine("=========" + numerKw);
            return _daneTabela.Where(x => x[GetColIndexByName("DOK")].ToLower().Contains(numerKw.ToLower())).ToList();
        }

        public List<EwidRow> GetBudynekRowsByKwEwopis(string numerKw)
        {
            return _daneTabela.Where(x => x[GetColIndexByName("NRDZ_DOK")].ToLower().Contains(numerKw.ToLower())).ToList();
        }

        /// <summary>
        /// Returns one lowercased cell per row in table order, with no filtering or de-duplication.
        /// </summary>
        public List<string> GetEWopisListaKWBudynki()
        {
            return _daneTabela.Select(x => x[GetColIndexByName("NRDZ_DOK")].ToLower()).ToList();
        }
        public List<string> GetEWopisListaKWLokal()
        {
            return _daneTabela.Select(x => x[GetColIndexByName("DOK")].ToLower()).ToList();
        }
        public List<string> GetEWopisListaKWDzialki()
        {
            return _daneTabela.Select(x => x[GetColIndexByName("DOKUMENTY")].ToLower()).ToList();
        }
        /// <summary>
        /// Each row adds its own " | "-joined text plus ";", so rows ["a","b"] and ["c"] give
        /// "\nTabela:\na | b;c;".
        /// </summary>
        public override string ToString()
        {
            return _daneTabela.Aggregate("\nTabela:\n", (current, variable) => current + (variable + ";"));
        }

        public void updateKwNumber_Ewid(string columnName)
        {
            string pattern = @"[a-zA-Z0-9]{4}/\d{8}/\d{1}";
            Regex rg = new Regex(@"[a-zA-Z0-9]{4}/\d{8}/\d{1}");// numer KW do analizy.
            List<string> stats = new List<string>();


            foreach (var item in _daneTabela)
            {
                // Cells may hold several numbers separated by ';'; only elements containing the
                // full form (four letters or digits, slash, eight digits, slash, one digit) add
                // their prefix to the count. A row too short for the column throws here, because
                // this pass has no try block.
                foreach (var i in item[GetColIndexByName(columnName)].Split(';'))
                {
                    Match m = Regex.Match(i.Trim(), pattern, RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        stats.Add(m.Captures[0].Value.Substring(0, 4));
                    }

                }
            }

            // Example: matched prefixes ABCD, WXYZ, ABCD give ABCD. On a tie the prefix seen first
            // wins, because GroupBy keeps first-seen order and OrderByDescending is stable. With
            // no match at all, "KKKK" is used.
            string wzorzec = stats.GroupBy(q => q)
                                        .OrderByDescending(gp => gp.Count())
                                        .Select(x => x.Key)
                                        .FirstOrDefault();
            Console.WriteLine(wzorzec);
            if (wzorzec == null) wzorzec = "KKKK";

            foreach (var item in _daneTabela)
            {
                string kwAdres = "";
                try
                {
                    // If the lookup throws, kwAdres stays empty and the next check skips the row.
                    kwAdres = item[GetColIndexByName(columnName)];
                }
                catch (Exception ex)
                {
                }
                if (kwAdres.Trim() == "" || kwAdres == null)
                    continue;

                // Only cells with no full-form match anywhere are rewritten, and then as a whole.
                // Example: "KW-12345" becomes "12345" after the removals, parses, and is replaced
                // by zamienKW("12345", wzorzec), giving wzorzec + "/00012345/" plus the check
                // digit. Cells that still fail to parse, including values beyond the int range,
                // are only logged.
                if (!rg.IsMatch(kwAdres))
                {
                    int result = -1;
                    string dana = item[GetColIndexByName(columnName)].ToUpper().Trim()
                        .Replace("KW", string.Empty)
                        .Replace("-", string.Empty)
                        .Replace("(BRAK DANYCH)",string.Empty)
                        .Trim();

                    if (int.TryParse(dana, out result))
                    {
                        string stare = item[GetColIndexByName(columnName)];
                        item[GetColIndexByName(columnName)] = zamienKW(dana, wzorzec);
                        AppTools.addLogZmianaKW("zaminiono w ewidzie-> " + stare + "  >>  " + item[GetColIndexByName(columnName)]);
                    }
                    else
                    {
                        AppTools.addLogZmianaKW("Niewłaściwy numer  >>  " + item[GetColIndexByName(columnName)]);
                    }
                }



                // Spaces are removed from every non-empty cell, including cells that already held
                // the full form.
                if (item[GetColIndexByName(columnName)].Contains(" "))
                {
                    item[GetColIndexByName(columnName)] = item[GetColIndexByName(columnName)].Replace(" ", String.Empty);
                }
            }
        }


        /// <summary>
        /// Works like updateKwNumber_Ewid, except that cells are split on '#' and each element is
        /// judged on its own, so one cell can mix full-form and bare numbers.
        /// </summary>
        public void updateKwNumber_DzialkiEwOpis(string columnName)
        {
            string pattern = @"[a-zA-Z0-9]{4}/\d{8}/\d{1}";
            Regex rg = new Regex(@"[a-zA-Z0-9]{4}/\d{8}/\d{1}");// numer KW do analizy.
            List<string> stats = new List<string>();


            foreach (var item in _daneTabela)
            {
                foreach (var i in item[GetColIndexByName(columnName)].Split('#'))
                {
                    Match m = Regex.Match(i, pattern, RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        stats.Add(m.Captures[0].Value.Substring(0, 4));
                    }

                }
            }

            string wzorzec = stats.GroupBy(q => q)
                                        .OrderByDescending(gp => gp.Count())
                                        .Select(x => x.Key)
                                        .FirstOrDefault();
            Console.WriteLine(wzorzec);
            if (wzorzec == null) wzorzec = "KKKK";

            foreach (var item in _daneTabela)
            {
                string kwList = "";

                try
                {
                    // If the lookup throws, kwList stays empty and the loop below has nothing to
                    // rewrite.
                    kwList = item[GetColIndexByName(columnName)];
                }
                catch (Exception ex)
                {
                }


                foreach (var item2 in kwList.Split('#'))
                {
                    if (item2.Trim() == "" || item2 == null)
                        continue;


                    // An element that already contains the full form is left unchanged.
                    if (rg.IsMatch(item2))
                        continue;

                    int result = -1;
                    string dana = item2.ToUpper().Trim()
                        .Replace("KW", string.Empty)
                        .Replace("-", string.Empty)
                        .Replace("(BRAK DANYCH)", string.Empty)
                        .Trim();

                    if (int.TryParse(dana, out result))
                    {
                        string stare = item[GetColIndexByName(columnName)];



                        // For a multi-element cell, the log also names the element being replaced.
                        if (stare.Contains('#'))
                        {
                            stare = stare + " element: " + item2;
                        }

                        // Example with wzorzec ABCD: the cell "ABCD/00000001/5#77" keeps its first
                        // element and becomes "ABCD/00000001/5#ABCD/00000077/" followed by the
                        // check digit.
                        string info = zamienKW(dana, wzorzec);
                        // Only whole '#' elements equal to this one are swapped.
                        item[GetColIndexByName(columnName)] = Regex.Replace(item[GetColIndexByName(columnName)], "(?<=^|#)" + Regex.Escape(item2) + "(?=#|$)", t => info);
                        AppTools.addLogZmianaKW("zaminiono w ewOpis-> " + stare + "  >>  " + item[GetColIndexByName(columnName)]);
                    }
                    else
                    {
                        // Elements that still hold letters or other text after the removals are
                        // logged and kept as they are.
                        AppTools.addLogZmianaKW("Niewłaściwy numer  >>  " + item[GetColIndexByName(columnName)] + " element: " + item2);
                    }
                }




            }
        }

        /// <summary>
        /// Differs from the plot version in two ways: a cell with any full-form match is skipped
        /// whole, and only "KW" and "[S]" are stripped, case-insensitively and only when present.
        /// </summary>
        public void updateKwNumber_LokaleEwOpis(string columnName)
        {
            string pattern = @"[a-zA-Z0-9]{4}/\d{8}/\d{1}";
            List<string> stats = new List<string>();


            foreach (var item in _daneTabela)
            {
                foreach (var i in item[GetColIndexByName(columnName)].Split('#'))
                {
                    Match m = Regex.Match(i, pattern, RegexOptions.IgnoreCase);
                    if (m.Success)
                    {
                        stats.Add(m.Captures[0].Value.Substring(0, 4));
                    }

                }
            }

            string wzorzec = stats.GroupBy(q => q)
                                        .OrderByDescending(gp => gp.Count())
                                        .Select(x => x.Key)
                                        .FirstOrDefault();
            Console.WriteLine(wzorzec);
            if (wzorzec == null) wzorzec = "KKKK";

            foreach (var item in _daneTabela)
            {
                string kwList = "";

                try
                {
                    kwList = item[GetColIndexByName(columnName)];
                }
                catch (Exception ex)
                {
                }

                

                // Empty cells, including those whose lookup threw, are skipped.
                if (kwList.Trim() == "" || kwList == null)
                    continue;

                if (!Regex.Match(kwList, pattern).Success)
                {
                    int result = -1;

                    var kl = item[GetColIndexByName(columnName)].Split('#');
                    foreach (var item2 in kl)
                    {
                        var parameter = item2;
                        // Example: "kw 123 [s]" upper-cases to "KW 123 [S]", loses both markers
                        // and trims to "123", which parses. An element without either marker is
                        // parsed as it is, and int.TryParse accepts surrounding spaces, so " 45"
                        // also parses.
                        if (item2.ToUpper().Contains("KW") || item2.ToUpper().Contains("[S]"))
                        {
                            parameter = item2.ToUpper()
                                .Replace("KW", string.Empty)
                                .Replace("[S]", string.Empty)
                                .Trim();
                        }


                    
                        if (int.TryParse(parameter, out result))
                        {
                            string stare = item[GetColIndexByName(columnName)];
                            // The boundary anchors replace only whole '#' elements equal to item2,
                            // so a number inside a longer element stays unchanged.
                            item[GetColIndexByName(columnName)] = Regex.Replace(item[GetColIndexByName(columnName)], "(?<=^|#)" + Regex.Escape(item2) + "(?=#|$)", t => zamienKW(parameter, wzorzec));
                            AppTools.addLogZmianaKW("dla Lokali: zaminiono w ewOpis-> " + stare + "  >>  " + item[GetColIndexByName(columnName)]);
                        }
                        else
                        {
                            if (!Regex.Match(kwList, pattern).Success)
                            {
                                AppTools.addLogZmianaKW("dla Lokali: Niewłaściwy numer  >>  " + item2);
                            }
                        }
                    }
                }

                // Spaces are removed from every non-empty cell, including cells skipped above.
                if (item[GetColIndexByName(columnName)].Contains(" "))
                {
                    item[GetColIndexByName(columnName)] = item[GetColIndexByName(columnName)].Replace(" ", String.Empty);
                }
            }

        }

        /// <summary>
        /// Numbers here sit after a "dok:" marker inside '#'-separated elements; as in the flat
        /// version, a cell with any full-form match is skipped whole.
        /// </summary>
        public void updateKwNumber_BudynkiEwOpis(string columnName)
        {
            string pattern = @"[a-zA-Z0-9]{4}/\d{8}/\d{1}";
            List<string> stats = new List<string>();


            foreach (var item in _daneTabela)
            {
                // Splitting on "dok:" is case-sensitive, so an upper-case "DOK:" does not split in
                // this counting pass; Regex.Match still finds the pattern anywhere in each piece.
                foreach (var i in item[GetColIndexByName(columnName)].Split(new string[] { "dok:" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    foreach (var i2 in i.Split('#'))
                    {
                        Match m = Regex.Match(i2, pattern, RegexOptions.IgnoreCase);
                        if (m.Success)
                        {
                            stats.Add(m.Captures[0].Value.Substring(0, 4));
                        }
                    }
                }
            }

            string wzorzec = stats.GroupBy(q => q)
                                        .OrderByDescending(gp => gp.Count())
                                        .Select(x => x.Key)
                                        .FirstOrDefault();

            if (wzorzec == null) wzorzec = "KKKK";

            foreach (var item in _daneTabela)
            {
                string kwList = "";

                try
                {
                    kwList = item[GetColIndexByName(columnName)];
                }
                catch (Exception ex)
                {
                }

                if (kwList.Trim() == "" || kwList == null)
                    continue;

                if (Regex.Match(kwList, pattern).Success)
                    continue;

                int result = -1;
                List<string> artykuly = new List<string>();
                var kl = item[GetColIndexByName(columnName)].Split('#');

                foreach (var item2 in kl)
                {
                    // Because empty pieces are dropped, the split gives two pieces only when there
                    // is text both before and after the first "dok:". Example: "bud dok: 1234"
                    // gives "1234", while an element that starts with "dok:" gives a single piece
                    // and is skipped. Numbers are collected lowercased, trimmed and once each.
                    if (item2.ToLower().Contains("dok:"))
                    {
                        string[] zm = item2.ToLower().Split(new string[] { "dok:" }, StringSplitOptions.RemoveEmptyEntries);
                        if (zm.Length < 2)  // zabezpieczenie w wypadku jak pojawi sie "DOK" z pustą zawartością
                            continue;
                        if (artykuly.Contains(zm[1].ToLower().Trim()))  // raczej nie będzie jednaj KW wyrażona dwukrotnie.
                            continue;
                        artykuly.Add(zm[1].ToLower().Trim());
                    }
                }

                foreach (var item2 in artykuly.Distinct())
                {
                    var parameter = item2;
                    if (item2.ToUpper().Contains("KW") || item2.ToUpper().Contains("[S]"))
                    {
                        parameter = item2.ToUpper()
                            .Replace("KW", string.Empty)
                            .Replace("[S]", string.Empty)
                            .Trim();
                    }
                    // The stripped value must parse as an int before anything is replaced; other
                    // values are only logged.
                    if (int.TryParse(parameter, out result))
                    {
                        string stare = item[GetColIndexByName(columnName)];
                        // The whole cell is upper-cased before the replacement, so the rest of its
                        // text changes case as well; only a whole number after "dok:" is swapped.
                        item[GetColIndexByName(columnName)] = Regex.Replace(item[GetColIndexByName(columnName)]
                            .ToUpper(), @"(?<=DOK:\s*)" + Regex.Escape(item2.ToUpper()) + @"(?=\s*(#|$))", t => zamienKW(parameter, wzorzec).ToUpper());
                        AppTools.addLogZmianaKW("dla Lokali: zaminiono w ewOpis-> " + stare + "  >>  " + item[GetColIndexByName(columnName)]);
                    }
                    else
                    {
                        if (!Regex.Match(kwList, pattern).Success)
                        {
                            AppTools.addLogZmianaKW("dla Lokali: Niewłaściwy numer  >>  " + item2);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Builds defSad + "/" + eight digits + "/" + check digit. v is left-padded with zeros to
        /// eight characters, and a longer v is kept whole. The check digit starts as "0" and is
        /// replaced by AppTools.getCyfra whenever AppTools.isValid rejects it. Example: v "123"
        /// with defSad "ABCD" gives "ABCD/00000123/" followed by that digit.
        /// </summary>
        public string zamienKW(string v, string defSad)
        {
            string tmp = "";
            string cyfraKontr = "0";

            for (int i = v.Length; i < 8; i++)
            {
                tmp += "0";
            }
            tmp += v;
            if (!AppTools.isValid(defSad, tmp, cyfraKontr))
                cyfraKontr = AppTools.getCyfra(defSad, tmp, cyfraKontr);
            return defSad + "/" + tmp + "/" + cyfraKontr;
        }
    }
}
