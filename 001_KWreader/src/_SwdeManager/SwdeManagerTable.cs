/*
 * SwdeManagerTable fills its EwidTable base from the first sheet of a spreadsheet file and can
 * then normalize one column of book numbers. The constructor takes the first row with text in
 * column 0 as the header and passes it to AddHeader. Each later row with text in column 0 starts a
 * record, and rows whose column 0 is blank are appended, cell by cell with a newline, to the
 * record being built. A record reaches AddRow only when the next one starts or the sheet ends.
 * updateKwNumber_SWDE_Manager then works on Tabela in two passes: it picks the most frequent
 * four-character prefix among well-formed numbers and uses it to rebuild purely numeric values.
 */
using KW_reader.Ewid;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;

namespace KW_reader._SwdeManager
{
    public class SwdeManagerTable : EwidTable
    {
        public IWorkbook xlWorkbook;
        public ISheet xlWorksheet;
        public int rowCount;
        public int colCount;

        /// <summary>
        /// A missing file leaves the table empty. Any exception while reading ends the constructor
        /// with the error shown, keeping whatever header and rows were already added.
        /// </summary>
        public SwdeManagerTable(string filePath, MainForm mainForm)
            : base()
        {
            string step = "start";

            // A missing file raises no exception or message; the table stays as base() left it.
            if (!File.Exists(filePath)) return;

            try
            {
                List<string> headerList = new List<string>();

                xlWorkbook = WorkbookFactory.Create(filePath);
                xlWorksheet = xlWorkbook.GetSheetAt(0);


                // LastRowNum is the zero-based index of the last row, so the loops below use <= to
                // include it.
                rowCount = xlWorksheet.LastRowNum;
                // colCount ends as the widest LastCellNum of any row; it is only printed to the
                // console afterwards.
                colCount = xlWorksheet.GetRow(0)?.LastCellNum ?? 0;

                for (int i = 0; i <= xlWorksheet.LastRowNum; i++)
                {
                    if (xlWorksheet.GetRow(i) != null && xlWorksheet.GetRow(i).LastCellNum > colCount)
                    {
                        colCount = xlWorksheet.GetRow(i).LastCellNum;
                    }
                }



                List<string> rowList = new List<string>();
                mainForm.SetStatusLabel("Rozpoczęto wczytywanie danych");
                // Reading starts at index 1, so row 0 is never taken as header or data; the status
                // label is refreshed every 50 rows.
                for (int i = 1; i <= rowCount; i++)
                {
                    if (i % 50 == 0) mainForm.SetStatusLabel("Wczytano: " + i + "/" + rowCount + ".");

                    if (xlWorksheet.GetRow(i) != null)
                        if (xlWorksheet.GetRow(i).LastCellNum > 0)
                        {
                            if (xlWorksheet.GetRow(i).GetCell(0) != null &&
                                    xlWorksheet.GetRow(i).GetCell(0).ToString().Trim() != "")
                            {
                                // step moves from "start" to "dane" only once, so only the first
                                // qualifying row becomes the header.
                                if (step == "start")
                                {
                                    //wczytanie naglowka
                                    for (int j = 0; j < xlWorksheet.GetRow(i).LastCellNum; j++)
                                    {
                                        // A blank header cell becomes "".
                                        headerList.Add(xlWorksheet.GetRow(i).GetCell(j)?.ToString() ?? "");
                                    }
                                    // nastepnym krokiem bedzie wczytanie danych
                                    AddHeader(headerList);
                                    step = "dane";
                                }
                                else if (step == "dane")
                                {
                                    // A row whose column 0 text equals any header label, not only
                                    // the first one, is dropped, so repeated header rows inside
                                    // the data never become records.
                                    if (headerList.Contains(xlWorksheet.GetRow(i).GetCell(0).ToString()))
                                    {
                                        // wiersz jest taki sam jak naglowek - pomin
                                        continue;
                                    }

                                    if (xlWorksheet.GetRow(i).GetCell(0) != null &&
                                            xlWorksheet.GetRow(i).GetCell(0).ToString().Trim() != "")
                                    {
                                        // The previous record is complete only once the next one
                                        // starts, so it is flushed here and a fresh list is begun.
                                        if (rowList.Count != 0)
                                        {
                                            AddRow(rowList);
                                            rowList = new List<string>();
                                        }

                                        // Cells are read up to this row's own LastCellNum, so
                                        // records can differ in length; missing cells become "" to
                                        // keep column positions.
                                        for (int j = 0; j < xlWorksheet.GetRow(i).LastCellNum; j++)
                                        {
                                            if (xlWorksheet.GetRow(i).GetCell(j) != null)
                                            {
                                                // wczytana wartosc
                                                rowList.Add(xlWorksheet.GetRow(i).GetCell(j).ToString().Trim());
                                              
                                            }
                                            else
                                            {
                                                // pusta komorka
                                                rowList.Add("");
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // wiersz ignorowany - brak wartosci w kolumnie 0
                                    }
                                }

                            }
                            else
                            {
                                //brak tekstu w komorce 0 - dopisuje do poprzedniego wiersza
                                for (int j = 0; j < xlWorksheet.GetRow(i).LastCellNum; j++)
                                {
                                    // Only non-blank cells are appended. If the pending record is
                                    // shorter than j, or no record exists yet (including before
                                    // the header), the indexer throws and the cell is dropped
                                    // after a console message. Example: a record with "A" in
                                    // column 2, followed by a row with "B" there, becomes "A\nB".
                                    if (xlWorksheet.GetRow(i).GetCell(j) != null &&
                                        xlWorksheet.GetRow(i).GetCell(j).ToString().Trim() != "")
                                    {
                                        try
                                        {
                                            rowList[j] += "\n" + xlWorksheet.GetRow(i).GetCell(j).ToString().Trim();
                                        }
                                        catch (Exception)
                                        {
                                            Console.WriteLine("cos poszlo nie tak");
                                        }


                                    }
                                }
                            }
                        }


                }

                // dopisanie ostatniego wiersza
                if (rowList.Count != 0)
                {
                    // Without this final flush the last record would be lost, since records are
                    // otherwise flushed only when a new one begins.
                    AddRow(rowList);
                    rowList = new List<string>();
                }

                Console.WriteLine("rowCount: " + rowCount);
                Console.WriteLine("colCount: " + colCount);

                mainForm.SetStatusLabel("Zakończono!");
            }
            catch (Exception ex)
            {
                // Errors go both to the status label and to a modal message box; rows already
                // passed to AddRow stay in the table.
                mainForm.SetStatusLabel("Błąd wczytywania danych: " + ex.Message);
                System.Windows.Forms.MessageBox.Show("Błąd wczytywania danych: " + ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        public void updateKwNumber_SWDE_Manager(string columnName)
        {
            // Matches four letters or digits, a slash, eight digits, a slash and one digit. It is
            // not anchored, so IsMatch accepts a cell that merely contains such a number.
            string pattern = @"[a-zA-Z0-9]{4}/\d{8}/\d{1}";
            Regex rgx = new Regex(pattern);

            List<string> wydzialKw_KW_ID_list = new List<string>();
            string regionLicencjobiorcy;
            string currKW;
            foreach (EwidRow ewidRec in Tabela)
            {
                // A cell may hold several numbers separated by ";". Each is uppercased, stripped
                // of "KW " and trimmed before matching, and the first four characters of each
                // match are collected.
                string[] swdeKwArray = ewidRec[GetColIndexByName(columnName)].Split(';');
                foreach (var swdeKw in swdeKwArray)
                {
                    Match match = Regex.Match(swdeKw.ToUpper().Replace("KW ","").Trim(), pattern, RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        currKW = match.Captures[0].Value;

                        wydzialKw_KW_ID_list.Add(currKW.Substring(0, 4));
                    }
                }
            }

            /// wyznaczenie wydzialu po najczesciej wystepujacym wydziale
            regionLicencjobiorcy = wydzialKw_KW_ID_list.GroupBy(q => q)
                                                                                     .OrderByDescending(gp => gp.Count())
                                                                                     .Select(x => x.Key)
                                                                                     .FirstOrDefault();
            // The most frequent prefix wins. On a tie the prefix seen first wins, because GroupBy
            // keeps first-seen order and OrderByDescending is stable. With no well-formed number
            // at all, the literal "KKKK" is used.
            Console.WriteLine(regionLicencjobiorcy);
            if (regionLicencjobiorcy == null) regionLicencjobiorcy = "KKKK";

            foreach (EwidRow ewidRec in Tabela)
            {
                string currCel = "";
                // A failing column lookup leaves currCel as "", so that row is skipped like a
                // blank cell.
                try
                {
                    currCel = ewidRec[GetColIndexByName(columnName)];
                }
                catch (Exception)
                {
                }

                if (currCel.Trim() == "" || currCel == null)
                {

                }
                else
                {
                    if (rgx.IsMatch(currCel))
                    {
                        //kw jest poprawny
                    }
                    else
                    {
                        int n = -1;
                        // Uppercasing first lets "kw", "KW" and "(brak danych)" all be removed,
                        // along with every "-". Example: "kw 12-345" becomes "12345", which parses
                        // and is passed with the chosen prefix to zamienKW; the old and new values
                        // are then logged.
                        string strToCheck = ewidRec[GetColIndexByName(columnName)].ToUpper().Trim().Replace("KW", String.Empty).Replace("-", String.Empty).Replace("(BRAK DANYCH)",String.Empty).Trim();

                        // Values that do not parse as Int32, such as text with letters or a digit
                        // string above 2147483647, stay unchanged and are only logged.
                        if (Int32.TryParse(strToCheck, out n))
                        {
                            /// latwy do naprawy wariant - tekstowa postac numeru kw

                            string kw = ewidRec[GetColIndexByName(columnName)];

                            ewidRec[GetColIndexByName(columnName)] = zamienKW(strToCheck, regionLicencjobiorcy);
                            AppTools.addLogZmianaKW("zaminiono SWDEManager-> " + kw + "  >>  " + ewidRec[GetColIndexByName(columnName)]);
                        }
                        else
                        {
                            /// nie da sie naprawic / zamienic wartosci na numer kw

                            AppTools.addLogZmianaKW("SWDEManager: niewłaściwy numer  >>  " + ewidRec[GetColIndexByName(columnName)]);
                        }
                    }

                    /// sprawdzenie jeszcze czy w komorce nie ma spacji
                    if (ewidRec[GetColIndexByName(columnName)].Contains(" "))
                    {
                        // This runs for every non-blank cell, whether it was kept, rebuilt or
                        // rejected, and removes all spaces.
                        ewidRec[GetColIndexByName(columnName)] = ewidRec[GetColIndexByName(columnName)].Replace(" ", string.Empty);
                    }
                }
            }
        }
    }
}
