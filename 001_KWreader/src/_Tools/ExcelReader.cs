/*
 * Loads the first sheet of a workbook through NPOI as text: the first row becomes Header, and each
 * later row becomes one list in Cells, padded to the width of the widest row. ToEwidTable then
 * copies both into an EwidTable. If the workbook cannot be opened, the user is asked whether to
 * retry, and cancelling leaves Header and Cells empty. Any error while reading is logged to
 * logerror.txt, and the rows read so far are kept.
 */
using KW_reader.Ewid;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace KW_reader._Tools
{
    public class ExcelReader
    {
        public List<string> Header { get; private set; }
        public List<List<string>> Cells { get; private set; }

        public IWorkbook xlWorkbook;
        public ISheet xlWorksheet;
        public int rowCount;
        public int colCount;
        /// <summary>
        /// On failure shows the error with OK and Cancel: OK retries by calling this method again,
        /// and Cancel returns null.
        /// </summary>
        public IWorkbook createFactory(string filePath)
        {
            try
            {
                return WorkbookFactory.Create(filePath);

            }
            catch (Exception ex)
            {
                if (System.Windows.Forms.DialogResult.Cancel == System.Windows.Forms.MessageBox.Show("Błąd przy wczytywaniu pliku. \n:" + ex.Message, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                {
                    return null;
                }

                return createFactory(filePath);

            }

        }

        public ExcelReader(string PathFile)
        {
            Header = new List<string>();
            Cells = new List<List<string>>();
            xlWorkbook = createFactory(PathFile);

            if (xlWorkbook == null)
                return;

            try
            {
                xlWorksheet = xlWorkbook.GetSheetAt(0);
                // LastRowNum is the zero-based index of the last row, hence <= in the loops below.
                // If row 0 is missing, GetRow(0) returns null and the throw is logged, leaving
                // Header and Cells empty.
                rowCount = xlWorksheet.LastRowNum;
                colCount = xlWorksheet.GetRow(0).LastCellNum;

                // Widens colCount to the widest row; a missing (empty) row is skipped.
                for (int i = 0; i <= rowCount; i++)
                {
                    if (xlWorksheet.GetRow(i) != null && xlWorksheet.GetRow(i).LastCellNum > colCount) colCount = xlWorksheet.GetRow(i).LastCellNum;
                }

                List<String> row = new List<string>();
                for (int x = 0; x <= rowCount; x++)
                {
                    row = new List<string>();
                    // LastCellNum is already one past the last cell, so < reads every column.
                    for (int j = 0; j < colCount; j++)
                    {
                        if (x == 0)
                        {
                            // Header columns that row 0 lacks but a wider row below has are stored
                            // as the text NULL.
                            Header.Add(xlWorksheet.GetRow(x).GetCell(j) != null ? xlWorksheet.GetRow(x).GetCell(j).ToString().Trim() : "NULL");
                        }
                        else
                        {
                            try
                            {
                                // A missing cell is stored as the text NULL. A whole missing row
                                // makes GetRow return null and throw here, so each of its columns
                                // becomes an empty string; a sheet with only rows 0 and 2 gives
                                // two entries in Cells, the first all empty.
                                row.Add(xlWorksheet.GetRow(x).GetCell(j) != null ? xlWorksheet.GetRow(x).GetCell(j).ToString().Trim() : "NULL");
                            }
                            catch (Exception e)
                            {
                                row.Add("");
                            }
                        }
                    }
                    // The header row holds no cells.
                    if (x == 0) continue;

                    Cells.Add(row);
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged; Header and Cells keep what was read before the
                // error.
                AppTools.addLogError(ex.Message);
            }

        }

        /// <summary>
        /// Rows with no cells are skipped. Every stored row has colCount entries, so in practice
        /// none is skipped.
        /// </summary>
        public EwidTable ToEwidTable()
        {
            var ewidTable = new EwidTable();

            // Add header
            ewidTable.AddHeader(Header);

            foreach (var cell in Cells)
            {
                if (cell.Count > 0)
                    ewidTable.AddRow(new EwidRow(cell));
            }

            return ewidTable;
        }


    }
}
