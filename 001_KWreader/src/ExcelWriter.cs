/*
 * Builds a one-sheet Excel report, .xls or .xlsx by file extension, and afterwards colors its
 * cells to show where paired values disagree. The constructor settles the output path and creates
 * the workbook, its sheet and a fixed set of shared fonts and cell styles. WriteRow, AddHeader and
 * AddRowOneColumn append rows at the shared _lastRow cursor, spreading over-long texts across
 * extra rows, and row 0 is later read as the header. setColorsInExcel and setColorsForDifference
 * restyle rows 1 onward, turning per-character masks of differing words into font runs. SaveExcel
 * writes the file and offers a retry if writing fails.
 */
using HtmlAgilityPack;
using Microsoft.Win32;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using BorderStyle = NPOI.SS.UserModel.BorderStyle;

namespace KW_reader
{
    /// <summary>
    /// Owns one workbook with one sheet for its whole life. Writing calls must come before the
    /// coloring calls, because those read the finished rows. SaveExcel must come last, since
    /// nothing reaches the disk before it.
    /// </summary>
    class ExcelWriter
    {
        /// <summary>
        /// Only the .xls and .xlsx branches of the constructor create a workbook. With any other
        /// extension this stays null, and the constructor's CreateSheet call throws.
        /// </summary>
        private IWorkbook _myBook = null;
        private ISheet _mySheet = null;
        /// <summary>
        /// Zero-based index of the next row to create. Each written row, including each extra row
        /// from a split, increments it, so calls append in order and never overwrite earlier rows.
        /// </summary>
        private int _lastRow;
        DataTable tabela = null;
        /// <summary>
        /// Report kind passed to the constructor. setColorsInExcel takes its own typRaportu
        /// argument instead of reading this field.
        /// </summary>
        public  _Dane.TypRaportu typeRaportu;

        /// <summary>
        /// Fonts are created once per workbook and shared by all styles and rich-text runs. redFont
        /// marks differing text, but applyFontStyleWlascicieleError is called with blueFont in its
        /// redFont parameter.
        /// </summary>
        IFont redFont;
        IFont blueFont;
        IFont NormalFont;
        IFont BoldFont;
        //style komórek
        ICellStyle headerStyle;
        /// <summary>
        /// Styles are built once in the constructor and shared by every cell they are put on. The
        /// Error variants differ from the normal ones only by the red font. The WithBackground
        /// variants use the tloKW fill and go on the cell just left of a comparison column.
        /// </summary>
        ICellStyle normalValueStyle;
        ICellStyle ErrorValueStyle;
        ICellStyle normalValueWithBackgroundStyle;
        ICellStyle ErrorValueWithBackgroundStyle;
        ICellStyle uwagiBackgroundStyle;


        /// <summary>
        /// Set to true at the end of the constructor, once the workbook, sheet, fonts and styles
        /// exist.
        /// </summary>
        public bool IsSet = false;
        /// <summary>
        /// Absolute path resolved in the constructor. SaveExcel writes here, and its error message
        /// shows this path.
        /// </summary>
        private readonly string _filepath = null;
        /// <summary>
        /// Chooses the path first, then the format. A null path opens a save dialog proposing
        /// zbiorczy.xls, and a cancelled dialog or a blank string falls back to tmp.xls. Relative
        /// names are resolved by Path.GetFullPath against the current working directory, so tmp.xls
        /// ends up wherever the process was started.
        /// </summary>
        public ExcelWriter(string filepath = null,_Dane.TypRaportu type = _Dane.TypRaportu.RaportInny)
        {
            if(filepath == null) filepath = GetExcelFileSave("zbiorczy.xls");
            if (filepath == null || filepath.Trim() == "") filepath= "tmp.xls";
            _filepath = Path.GetFullPath(filepath);
            // The extension is compared in lower case, so "Raport.XLSX" takes the XSSF (.xlsx)
            // branch and "Raport.Xls" takes the HSSF (.xls) branch.
            string ext = Path.GetExtension(_filepath);
            switch (ext.ToLower())
            {
                case ".xls":
                    HSSFWorkbook hssfwb = new HSSFWorkbook();//This will create Excel 2003(.xls) file
                    // Document summary properties are set only for the .xls format; the .xlsx
                    // workbook gets none.
                    DocumentSummaryInformation dsi = PropertySetFactory.CreateDocumentSummaryInformation();
                    dsi.Company = "NORLARA";
                    dsi.Manager = "IT ";
                    hssfwb.DocumentSummaryInformation = dsi;
                    _myBook = hssfwb;
                    break;
                case ".xlsx":
                    XSSFWorkbook xssfwb = new XSSFWorkbook();
                    _myBook = xssfwb;
                    break;
            }
            _mySheet = _myBook.CreateSheet("Arkusz 1"); // required sheet creation
           
            
            // The workbook holds just this one sheet, so GetSheetAt(0) returns the sheet created
            // on the line above.
            _mySheet = _myBook.GetSheetAt(0);
            // On the new empty sheet LastRowNum is 0. The first row written therefore lands on row
            // 0, which setColorsInExcel and setColorsForDifference treat as the header.
            _lastRow = _mySheet.LastRowNum;
            IsSet = true;
            typeRaportu = type;
            //stworzenie indykatorów kolorów 

            //foreground color
            redFont = _myBook.CreateFont();
            redFont.Color = IndexedColors.Red.Index;
            redFont.FontHeightInPoints = 11;
            redFont.FontName = "Calibri";

            //foreground color
            blueFont = _myBook.CreateFont();
            blueFont.Color = IndexedColors.Blue.Index;
            blueFont.FontHeightInPoints = 11;
            blueFont.FontName = "Calibri";

            //foreground color
            NormalFont = _myBook.CreateFont();
            NormalFont.Color = IndexedColors.Black.Index;
            NormalFont.FontHeightInPoints = 11;
            NormalFont.FontName = "Calibri";

            //foreground color
            BoldFont = _myBook.CreateFont();
            BoldFont.Color = IndexedColors.Black.Index;
            BoldFont.FontHeightInPoints = 11;
            BoldFont.FontName = "Calibri";
            // This bold font is used only by headerStyle; setHeaderBold builds its own bold font
            // instead.
            BoldFont.Boldweight = (short)FontBoldWeight.Bold;


            headerStyle = _myBook.CreateCellStyle();
            // Fill colors are palette indices taken from _Dane.Kolory. A SolidForeground fill
            // pattern is what makes FillForegroundColor visible; without a fill pattern the color
            // is stored but not shown.
            headerStyle.FillForegroundColor = _Dane.Kolory.tloHeader;
            headerStyle.FillPattern = FillPattern.SolidForeground;
            // Medium top and bottom borders set the header apart from the thin-bordered data cells
            // below it.
            headerStyle.BorderBottom = BorderStyle.Medium;
            headerStyle.BorderLeft =  BorderStyle.Thin;
            headerStyle.BorderRight = BorderStyle.Thin;
            headerStyle.BorderTop = BorderStyle.Medium;
            headerStyle.SetFont(BoldFont);

            normalValueStyle = _myBook.CreateCellStyle();
            normalValueStyle.FillForegroundColor = _Dane.Kolory.tloNormal;
            normalValueStyle.FillPattern = FillPattern.SolidForeground;
            normalValueStyle.BorderBottom = BorderStyle.Thin;
            normalValueStyle.BorderLeft = BorderStyle.Thin;
            normalValueStyle.BorderRight = BorderStyle.Thin;
            normalValueStyle.BorderTop = BorderStyle.Thin;
            normalValueStyle.SetFont(NormalFont);

            // Same fill and borders as normalValueStyle, with only the red font differing, so
            // switching a cell between the two changes just its text color.
            ErrorValueStyle = _myBook.CreateCellStyle();
            ErrorValueStyle.FillForegroundColor = _Dane.Kolory.tloNormal;
            ErrorValueStyle.FillPattern = FillPattern.SolidForeground;
            ErrorValueStyle.BorderBottom = BorderStyle.Thin;
            ErrorValueStyle.BorderLeft = BorderStyle.Thin;
            ErrorValueStyle.BorderRight = BorderStyle.Thin;
            ErrorValueStyle.BorderTop = BorderStyle.Thin;
            ErrorValueStyle.SetFont(redFont);


            normalValueWithBackgroundStyle = _myBook.CreateCellStyle();
            normalValueWithBackgroundStyle.FillForegroundColor = _Dane.Kolory.tloKW;
            normalValueWithBackgroundStyle.FillPattern = FillPattern.SolidForeground;
            normalValueWithBackgroundStyle.BorderBottom = BorderStyle.Thin;
            normalValueWithBackgroundStyle.BorderLeft = BorderStyle.Thin;
            normalValueWithBackgroundStyle.BorderRight = BorderStyle.Thin;
            normalValueWithBackgroundStyle.BorderTop = BorderStyle.Thin;
            normalValueWithBackgroundStyle.SetFont(NormalFont);

            ErrorValueWithBackgroundStyle = _myBook.CreateCellStyle();
            ErrorValueWithBackgroundStyle.FillForegroundColor = _Dane.Kolory.tloKW;
            ErrorValueWithBackgroundStyle.FillPattern = FillPattern.SolidForeground;
            ErrorValueWithBackgroundStyle.BorderBottom = BorderStyle.Thin;
            ErrorValueWithBackgroundStyle.BorderLeft = BorderStyle.Thin;
            ErrorValueWithBackgroundStyle.BorderRight = BorderStyle.Thin;
            ErrorValueWithBackgroundStyle.BorderTop = BorderStyle.Thin;
            ErrorValueWithBackgroundStyle.SetFont(redFont);

            // Used for the notes column, which is logical slot 11 in setColorsInExcel.
            uwagiBackgroundStyle = _myBook.CreateCellStyle();
            uwagiBackgroundStyle.FillForegroundColor = _Dane.Kolory.tloUwagi;
            uwagiBackgroundStyle.FillPattern = FillPattern.SolidForeground;
            uwagiBackgroundStyle.BorderBottom = BorderStyle.Thin;
            uwagiBackgroundStyle.BorderLeft =  BorderStyle.Thin;
            uwagiBackgroundStyle.BorderRight = BorderStyle.Thin;
            uwagiBackgroundStyle.BorderTop =   BorderStyle.Thin;
            uwagiBackgroundStyle.SetFont(NormalFont);
        }

        /// <summary>
        /// Appends one logical row. createCollectionByCellLength first splits the values into one
        /// or more pieces, and each piece becomes its own sheet row, with column i holding item i.
        /// Because the list holds strings, each non-null item takes the System.String branch and is
        /// stored as text, so numbers and true/false flags are written as text. setColorsInExcel
        /// relies on this when it compares a cell's text with "false".
        /// </summary>
        public  void WriteRow(List<string> collection)
        {
            List<List<string>> podzielonaKolekcja = createCollectionByCellLength(collection);

            foreach (var col in podzielonaKolekcja)
            {
                // The row is created at the cursor. A two-piece split of a row starting at row 5
                // fills rows 5 and 6 and leaves _lastRow at 7.
                IRow row = _mySheet.CreateRow(_lastRow);

                int i = 0;
                foreach (var item in col)
                {

                    // Pre-created text cell. A matching branch recreates the cell at the same
                    // index, replacing this one.
                    ICell cell = row.CreateCell(i, CellType.String); // stworzenie komorki

                    //rodzaje wartosci
                    object val = item;

                    if (item != null)
                        switch (item.GetType().ToString())
                        {
                            case "System.Boolean":
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.Boolean);
                                        if (Convert.ToBoolean(val))
                                        {
                                            cell.SetCellFormula("TRUE()");
                                        }
                                        else
                                        {
                                            cell.SetCellFormula("FALSE()");
                                        }
                                    }
                                }
                                break;

                            case "System.String":
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.String);
                                        cell.SetCellValue(item);
                                    }
                                }
                                break;

                            case "System.Int32":
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.Numeric);
                                        cell.SetCellValue(Convert.ToInt32(val));
                                    }
                                }
                                break;

                            case "System.Int64":
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.Numeric);
                                        cell.SetCellValue(Convert.ToInt64(val));
                                    }
                                }
                                break;

                            case "System.Decimal":   //"System.Decimal"
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.Numeric);
                                        cell.SetCellValue(Convert.ToDouble(val));
                                    }
                                }
                                break;

                            case "System.Double":
                                {
                                    if (val != DBNull.Value)
                                    {
                                        {
                                            cell = row.CreateCell(i, CellType.Numeric);
                                            cell.SetCellValue(Convert.ToDouble(val));
                                        }
                                    }
                                }
                                break;

                            case "System.DateTime":   //"System.DateTime"
                                {
                                    if (val != DBNull.Value)
                                    {

                                        cell = row.CreateCell(i, CellType.Numeric);

                                        cell.SetCellValue(Convert.ToDateTime(val));

                                        DateTime datatime = Convert.ToDateTime(val);

                                    }
                                }
                                break;

                        }
                    else
                    {
                        // A null item reaches this branch. Convert.ToString of a null object gives
                        // an empty string, so the column still gets an empty text cell and the
                        // later items keep their column positions.
                        if (val != DBNull.Value)
                        {
                            cell = row.CreateCell(i, CellType.String);
                            cell.SetCellValue(Convert.ToString(val));
                        }
                        else break;
                    }
                    // The column index advances once per item, null or not, so sheet columns match
                    // list positions.
                    i++;
                }
                _lastRow++;
            }
        }



        /// <summary>
        /// Splits a row whose texts exceed the cell limit into several rows. Each text needs Length
        /// / 30000 + 1 rows, and the largest count decides how many rows the whole list becomes.
        /// Example: texts of 100, 45000 and 70000 characters need 1, 2 and 3 rows, so three copies
        /// of the list are made. The 100-character text stays whole in all three copies, while the
        /// two long texts are cut across them.
        /// </summary>
        private List<List<string>> createCollectionByCellLength(List<string> collection)
        {
            int maxCharInCell = 30000;
            List<List<string>> collectionCut = new List<List<string>>();
            int theBiggestRow =  0;
            int[] collectionLengthMap = new int[collection.Count];
            foreach (var cell in collection)
            {
                int indexOfCell = collection.IndexOf(cell);
                // This is integer division: 29999 characters give 1, exactly 30000 give 2, and
                // 65000 give 3. A null entry counts as one row.
                int rowForCell = cell == null ? 1 : cell.ToString().Length / maxCharInCell + 1;
                if (rowForCell > theBiggestRow) theBiggestRow = rowForCell;
                
                collectionLengthMap[indexOfCell] = rowForCell;
               
               
            }
            // In the common case no text reaches 30000 characters, and the caller's own list is
            // returned as the only piece.
            if (theBiggestRow > 1)
            {
                
                for (int i = 0; i < theBiggestRow; i++)
                {
                    // Each piece starts as a full copy of the row, so columns short enough for one
                    // cell are repeated on every output row of the split.
                    collectionCut.Add( new List<string>( collection));
                }
                for(int i = 0; i < collectionLengthMap.Length; i++)
                {
                    // Only the long columns are rewritten piece by piece. The loop below walks all
                    // pieces in order, carrying preindex as the start of the next cut.
                    if (collectionLengthMap[i] > 1)
                    {// posiada tekst znaczny  
                        //dziel na max charinCell czesci

                        int preindex = 0;
                        int index = 0;
                        // Worked example: a 70000-character text split into 3 pieces, with a
                        // marker at 31000 and none after it. Piece 0 searches from 30000 and ends
                        // at 31000. Piece 1 searches from 61000 and finds nothing; taking the rest
                        // would be 39000 characters, which exceeds 32767, so it ends at 61000.
                        // Piece 2 takes 61000 to 70000.
                        foreach (var cell in collectionCut)
                        {
                            // Any exception from the search is caught, and the whole remainder
                            // goes into this piece.
                            try
                            {
                                // A cut is made only at a line starting with "\nWłasność:",
                                // searched from 30000 characters past the previous cut. This keeps
                                // each owner entry whole. When no such line follows, the remainder
                                // goes into the current piece. A piece past Excel's 32767 characters
                                // is cut at 30000.
                                if (preindex + maxCharInCell < collection[i].Length)
                                {
                                    index = collection[i].IndexOf("\nWłasność:", preindex + maxCharInCell, StringComparison.CurrentCultureIgnoreCase);
                                    if (index < 0) index = collection[i].Length;
                                    if (index - preindex > 32767) index = preindex + maxCharInCell;
                                }
                                else
                                {
                                    index = collection[i].Length;
                                }
                            }
                            catch
                            {
                                index = collection[i].Length;
                            }

                            // Once preindex reaches the text's length, later pieces get an empty
                            // string for this column. So a 40000-character text in a three-row
                            // split fills two rows and leaves its third cell empty.
                            string tmpCell = collection[i].Substring(preindex, (index - preindex));
                            // Pieces are located by reference through IndexOf, which finds the
                            // current piece because each piece is a distinct list.
                            collectionCut[collectionCut.IndexOf(cell)][i] = tmpCell;

                            preindex = index;
                        }
                    }
                }
            }
            else
            {
                collectionCut.Add(collection);
            }
            return collectionCut;
        }

       
         
        /// <summary>
        /// Writes val's text into column 0 of a new row and advances the cursor. A DBNull.Value
        /// leaves the pre-created empty cell and still uses up a row. A null reference reaches
        /// val.ToString() and throws.
        /// </summary>
        public void AddRowOneColumn(object val)
        {
            IRow row = _mySheet.CreateRow(_lastRow);
            ICell cell = row.CreateCell(0, CellType.String);

            if (val != DBNull.Value)
            {
                cell = row.CreateCell(0, CellType.String);
                cell.SetCellValue(Convert.ToString(val.ToString()));
            }
            _lastRow++;
        }     

        /// <summary>
        /// Bolds the cells of the sheet's first row by giving each one a brand-new style that
        /// carries only a new bold font. Any fill or border set earlier on those cells is replaced.
        /// Every call adds one font, plus one style per header cell, to the workbook.
        /// </summary>
        public void setHeaderBold()
        {
            //stworzenie stylu dla bolda
            IFont boldFont = _myBook.CreateFont();
            boldFont.FontHeightInPoints = 11;
            boldFont.FontName = "Calibri";
            boldFont.Boldweight = (short)FontBoldWeight.Bold;
            // LastCellNum is one past the last cell index, so eight header cells give 8 and the
            // loop visits columns 0 to 7. A gap between them makes GetCell return null, and the
            // style assignment throws.
            int lastCol = (_mySheet.GetRow(_mySheet.FirstRowNum).LastCellNum); // 7 -> w przypadku 8 kolumn
            for (int ii = 0; ii < lastCol; ii++)// do liczby kolumn ustaw bold
            {
                _mySheet.GetRow(_mySheet.FirstRowNum).GetCell(ii).CellStyle = _myBook.CreateCellStyle();
                _mySheet.GetRow(_mySheet.FirstRowNum).GetCell(ii).CellStyle.SetFont(boldFont);
            }
        }

        /// <summary>
        /// Gives every existing cell of column col, from row 0 to the last row, one shared new
        /// style with a solid fill of the given palette color. The new style has no borders or font
        /// settings, so it replaces whatever style those cells had. Cells absent from a row are
        /// skipped, but an absent row makes GetRow return null and throws.
        /// </summary>
        public void setColorColumn(int col, short color)
        {
            // LastRowNum is the index of the last row, so adding 1 gives the row count; rows 0 to
            // 9 give 10.
            int liczbaWierszy = (_mySheet.LastRowNum + 1);
            short kolumnaC = (_mySheet.GetRow(0).LastCellNum);// 7 -> w przypadku 8 kolumn
            Console.WriteLine("from 1, " + col + "to " + liczbaWierszy + " , " + col + color.ToString());
            //stworzenie stylu do komorki


            ICellStyle style = _myBook.CreateCellStyle();
            style.FillForegroundColor = color;
            style.FillPattern = FillPattern.SolidForeground;
            for (int i = 0; i < liczbaWierszy; i++)
            {
                ICell ce = _mySheet.GetRow(i).GetCell(col);
                if (ce != null) ce.CellStyle = style;
            }
        }

        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one, so an earlier report at
        /// the same path is overwritten. If writing fails, for example because another program
        /// holds the file open, the user can close that program and press OK to retry through a
        /// recursive call. Cancel returns with nothing saved.
        /// </summary>
        public void SaveExcel()
        {
            try
            {
                using (var stream = new FileStream(_filepath, FileMode.Create, FileAccess.ReadWrite))
                {
                    _myBook.Write(stream);
                    stream.Close();
                }
            }
            catch (Exception)
            {
                DialogResult result1 = MessageBox.Show("Nie można zapisać!!\nSprawdź czy plik nie jest używany przez inną aplikację:\n" + Path.GetFullPath(_filepath), "Błąd", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (result1 == DialogResult.OK)
                {
                    SaveExcel();
                }
            }
        }

        /// <summary>
        /// Resolves filename against the current directory and creates that directory if it does
        /// not exist. It then opens a save dialog that starts at c:\ and proposes only the file
        /// name. It returns the chosen full path, or null when the dialog is cancelled; the filter
        /// lists only .xls files.
        /// </summary>
        private string GetExcelFileSave(string filename)
        {
            string path = Path.GetFullPath(filename);
            string directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            string file = Path.GetFileName(path);
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = "c:\\";
            saveFileDialog.FileName = file;
            saveFileDialog.Filter = "Excel file (*.xls)|*.xls";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                return saveFileDialog.FileName;
            }
            return null;
        }

        /// <summary>
        /// Lets the user pick an existing .xls file and returns its path, or null when the dialog
        /// is cancelled.
        /// </summary>
        private string GetExcelFileOpen()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Excel file (*.xls)|*.xls";
           
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            return null;
        }

        /// <summary>
        /// The header is written like any other row. It must be the first call after construction
        /// so that it lands on row 0, where both coloring methods expect it.
        /// </summary>
        public void AddHeader(List<string> header)
        {
            WriteRow(header);
        }

        /// <summary>
        /// Restyles the sheet once all rows are written. Row 0 gets headerStyle, and each later
        /// cell is styled by its logical slot. Slots 0 and 1 are plain values; slots 4 and 7 hold
        /// comparison results that also style the two cells to their left. Slot 10 compares owners,
        /// and slot 11 holds notes. For RaportDzialkiWithObr, columns past 4 move back three slots:
        /// column 7 becomes slot 4 and styles columns 5 to 7, column 13 becomes slot 10, and column
        /// 14 becomes slot 11.
        /// </summary>
        public void setColorsInExcel(_Dane.TypRaportu typRaportu)
        {
            // LastRowNum is the index of the last row, so the data loop below runs from 1 to
            // rowCount inclusive.
            int rowCount = (_mySheet.LastRowNum );
            int lastCol = (_mySheet.GetRow(0).LastCellNum);// 7 -> w przypadku 8 kolumn
            //stworzenie stylu do komorki - header
            for(int ii = 0; ii < lastCol; ii++)
            {
                _mySheet.GetRow(0).GetCell(ii).CellStyle = headerStyle; // header
            }
            try
            {
                for (int iterNrow = 1; iterNrow <= rowCount; iterNrow++)
                {
                    //dla każdej kolumny
                    for (int iterNCell = 0; iterNCell <= lastCol; iterNCell++)
                    {
                        try
                        {
                            if (_mySheet.GetRow(iterNrow).GetCell(iterNCell) != null)
                            {
                                int tmpIter = iterNCell;
                                if (typRaportu == _Dane.TypRaportu.RaportDzialkiWithObr)
                                {
                                    if (iterNCell > 4)
                                        tmpIter = iterNCell - 3;
                                }
                                switch (tmpIter)
                                {
                                    case 0: // nr ewid
                                    case 1: // obreb ewid

                                        _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = normalValueStyle;
                                        break;
                                    case 4: // porownanie numeru
                                    case 7: // porownanie ostateczne najważniejsze
                                    
                                        try
                                        {
                                            // Only the exact text "false" counts as a mismatch, in
                                            // any case and ignoring surrounding spaces. "true",
                                            // empty text or anything else gets the normal styles.
                                            // Example: slot 4 holding "False" turns slots 2 and 4
                                            // red, and slot 3 red on the tloKW fill.
                                            if (_mySheet.GetRow(iterNrow).GetCell(iterNCell).ToString().ToLower().Trim() == "false")
                                            {
                                                // Slots 2 and 3 have no case of their own and are
                                                // styled only from here. If one of those cells is
                                                // absent, the assignment throws, the empty catch
                                                // swallows it, and the assignments after it in this
                                                // block are skipped.
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 2).CellStyle = ErrorValueStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 1).CellStyle = ErrorValueWithBackgroundStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = ErrorValueStyle;
                                            }
                                            else
                                            {
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 2).CellStyle = normalValueStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 1).CellStyle = normalValueWithBackgroundStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = normalValueStyle;
                                            }
                                        }catch(Exception)
                                        {

                                        }

                                        break;

                                    case 10: // porownanie wlascicieli

                                        try
                                        {
                                            // On a mismatch, only the flag cell gets a whole-cell
                                            // style here. The two owner cells get error styles
                                            // plus word-level font runs, with unchanged words in
                                            // NormalFont and differing words in blueFont.
                                            if (_mySheet.GetRow(iterNrow).GetCell(iterNCell).ToString().ToLower().Trim() == "false")
                                            {
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = ErrorValueStyle;
                                                applyFontStyleWlascicieleError(_mySheet.GetRow(iterNrow).GetCell(iterNCell - 2), _mySheet.GetRow(iterNrow).GetCell(iterNCell - 1), ErrorValueStyle, ErrorValueWithBackgroundStyle,NormalFont,blueFont);
                                            }
                                            else
                                            {
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 2).CellStyle = normalValueStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell - 1).CellStyle = normalValueWithBackgroundStyle;
                                                _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = normalValueStyle;
                                            }
                                        }catch(Exception ee)
                                        {
                                            // Failures are logged through AppTools.addLogError,
                                            // and the scan goes on with the next cell.
                                            AppTools.addLogError(ee.Message);
                                        }

                                        break;

                                    case 11:
                                        // The notes cell gets the tloUwagi fill whatever its
                                        // content.
                                        _mySheet.GetRow(iterNrow).GetCell(iterNCell).CellStyle = uwagiBackgroundStyle;
                                        break;

                                    // Slots 2, 3, 8 and 9 keep their style here; they are styled
                                    // only as neighbours of a comparison slot.
                                    case 2: // obręb kw - nie wymagający kolorowania
                                        break;
                                    case 3: // obręb kw - nie wymagający kolorowania
                                        break;

                                    case 8: // nr KW - nie wymagający kolorowania
                                        break;
                                    case 9: // nie wymagający kolorowania
                                        break;


                                }
                            }
                        }catch(Exception eee)
                        {
                            // An absent row, where GetRow returns null, ends up here and is logged
                            // once per cell of that row.
                            AppTools.addLogError(eee.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppTools.addLogError(e.Message);
            }
        }

        /// <summary>
        /// Marks words that appear in only one of the two owner texts. Both texts are lower-cased,
        /// trimmed and passed through ZamienSrednikiWlascicieli, which keeps their length, so mask
        /// positions match character positions. A word found in just one text is flagged wherever
        /// it occurs in that text. The mask is then smoothed, and each run of equal flags gets one
        /// font. Example: ewid "jan kowalski" and KW "jan nowak" share "jan", so positions 4 to 11
        /// of the ewid text and 4 to 8 of the KW text are flagged.
        /// </summary>
        private void applyFontStyleWlascicieleError(ICell cellEwid, ICell cellKW, ICellStyle errorValueStyle, ICellStyle errorValueWithBackgroundStyle, IFont normalFont, IFont redFont)
        {
            int startIndex = 0;
            int endIndexEwid = cellEwid.ToString().Length;
            int endIndexKW = cellKW.ToString().Length;
            //SET THE TEXT EITHER BLUE OR RED

            // uzbrojenie wartości string
            string strValueEwid = cellEwid.ToString().Substring(startIndex, (endIndexEwid - startIndex)).ToLower().Trim();
            string strValueKw = cellKW.ToString().Substring(startIndex, (endIndexKW - startIndex)).ToLower().Trim();

            strValueEwid = ZamienSrednikiWlascicieli(strValueEwid);
            strValueKw = ZamienSrednikiWlascicieli(strValueKw);
            //node stwórz maske dla danego stringa ewid i kw - kolorowanie

            if (cellEwid.ToString().ToLower().Trim() == "" || cellKW.ToString().ToLower().Trim() == "")
            {
                cellEwid.CellStyle = errorValueStyle;
                cellKW.CellStyle = errorValueWithBackgroundStyle;
            }
            else
            {


                // Words are split on spaces only. The separator replacement above turns
                // semicolons, #, newlines and "wl" markers into spaces, so they split words too.
                var uniqueWordsEwid = (strValueEwid.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)).Distinct();
                var uniqueWordsKW = (strValueKw.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)).Distinct();

                // Masks start all false, with one entry per character of the normalized text.
                bool[] cellEwidMask = Enumerable.Repeat(false, strValueEwid.Length).ToArray();
                bool[] cellKWMask = Enumerable.Repeat(false, strValueKw.Length).ToArray();



                List<string> wordsToProcessInKW;
                var wordsIntersectEwid = uniqueWordsKW.Intersect(uniqueWordsEwid); // slowa bez zmian w obu 
                wordsToProcessInKW = (uniqueWordsKW.Except(wordsIntersectEwid)).ToList();// slowa w kw do zmiany, slowa usunięte z ewid
                foreach (string badWordInKW in wordsToProcessInKW)
                {
                    // Connector tokens are never flagged; this set matches the first six tokens
                    // checked by sprawdzCzyPominac.
                    if (badWordInKW.Trim() == ";" || badWordInKW.Trim() == ";wl" || badWordInKW.Trim() == "wl" || badWordInKW.Trim() == "wł" || badWordInKW.Trim() == "oraz" || badWordInKW.Trim() == "uw")
                    {
                        //pomiń powyszsze słowa 
                    }
                    else
                    {
                        // Regex.Escape makes the word a literal pattern, and matching is by
                        // substring. A flagged word such as "jan" is therefore also flagged inside
                        // a longer word such as "janina" in the same text.
                        MatchCollection matchesKw = Regex.Matches(strValueKw, Regex.Escape(badWordInKW));

                        foreach (Match match in matchesKw)
                        {
                            if (match != null)
                            {
                                for (int w = match.Index; w < (match.Index) + (badWordInKW).Length; w = w + 1)
                                {
                                    cellKWMask[w] = true;
                                }
                            }
                        }
                    }
                }

                // The same list variable is reused for the words found only in the ewid text,
                // which flag the ewid mask.
                wordsToProcessInKW = ((uniqueWordsEwid.Except(wordsIntersectEwid)).ToList());// slowa w ewid do zmiany
                foreach (string badWordInEwid in wordsToProcessInKW)
                {
                    if (badWordInEwid.Trim() == ";" || badWordInEwid.Trim() == ";wl" || badWordInEwid.Trim() == "wl" || badWordInEwid.Trim() == "wł" || badWordInEwid.Trim() == "oraz" || badWordInEwid.Trim() == "uw")
                    {
                        //pomiń powyszsze słowa 
                    }
                    else
                    {
                        MatchCollection matchesEwid = Regex.Matches(strValueEwid, Regex.Escape(badWordInEwid));
                        foreach (Match match in matchesEwid)
                        {
                            if (match != null)
                            {
                                for (int w = match.Index; w < (match.Index) + (badWordInEwid).Length; w = w + 1)
                                {
                                    cellEwidMask[w] = true;
                                }
                            }
                        }
                    }
                }




                UzupelnijMaske(cellEwidMask);
                UzupelnijMaske(cellKWMask);

                //zaaplikowanie kolorów w zależności od maski 
                int indexMinimum = 0;
                int indexMax = 0;
                // The run loop starts with the first character's flag. Whenever the flag changes
                // at i, the run [indexMinimum, i) gets its font, and at the last index the final
                // run is closed at the array length. Example: mask F F F F T T T T gives
                // ApplyFont(0,4,normal) at i=4 and ApplyFont(4,8,marked) at i=7.
                bool act = cellEwidMask[0];
                // The whole-cell style is set first; the font runs applied after it color parts of
                // the text.
                cellEwid.CellStyle = errorValueStyle;
                for (int i = 0; i < cellEwidMask.Length; i = i + 1)
                {
                    if (cellEwidMask[i] != act)
                    {
                        indexMax = i;
                        cellEwid.RichStringCellValue.ApplyFont(indexMinimum, indexMax, (act == true) ? redFont : normalFont);
                        indexMinimum = i;
                        act = cellEwidMask[i];
                    }
                    if (i == (cellEwidMask.Length - 1))
                    {
                        cellEwid.RichStringCellValue.ApplyFont(indexMinimum, (cellEwidMask.Length), (act == true) ? redFont : normalFont);
                    }
                }



                //zaaplikowanie kolorów w zależności od maski kw

                indexMinimum = 0;
                indexMax = 0;
                // The KW cell is colored the same way, continuing with the act value left by the
                // ewid loop.
                cellKW.CellStyle = errorValueWithBackgroundStyle;
                for (int i = 0; i < cellKWMask.Length; i = i + 1)
                {
                    if (cellKWMask[i] != act)
                    {
                        indexMax = i;
                        cellKW.RichStringCellValue.ApplyFont(indexMinimum, indexMax, (act == true) ? redFont : normalFont);
                        indexMinimum = i;
                        act = cellKWMask[i];


                    }
                    {
                        if (i == (cellKWMask.Length - 1))
                        {
                            cellKW.RichStringCellValue.ApplyFont(indexMinimum, (cellKWMask.Length), (act == true) ? redFont : normalFont);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills one-character gaps in place, from left to right. Wherever the values two positions
        /// apart are equal and the one between them differs, the middle takes their value. The
        /// space between two flagged words thus joins them into one run, and a lone one-character
        /// island is erased. Example: T F T F T becomes T T T T T, because each change feeds the
        /// next comparison. Arrays shorter than three are unchanged.
        /// </summary>
        private static void UzupelnijMaske(bool[] maskEwid)
        {
            try
            {
                for (int t = 2; t < maskEwid.Length; t++)
                {
                    if (maskEwid[t - 2] == maskEwid[t])
                    {
                        if (maskEwid[t - 2] != maskEwid[t - 1])
                        {
                            maskEwid[t - 1] = maskEwid[t - 2];
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same smoothing over the -1/0/1 values of setColorsForDifference. Example: 1 0 1 becomes
        /// 1 1 1, while -1 0 1 stays as it is because its ends differ.
        /// </summary>
        private static void UzupelnijMaske(short[] maskEwid)
        {
            try
            {
                for (int t = 2; t < maskEwid.Length; t++)
                {
                    if (maskEwid[t - 2] == maskEwid[t])
                    {
                        if (maskEwid[t - 2] != maskEwid[t - 1])
                        {
                            maskEwid[t - 1] =  maskEwid[t - 2];
                        }
                    }
                }

            }
            catch (Exception)
            {
                Console.WriteLine("Kupa");
            }
        }

        /// <summary>
        /// Compares, row by row from row 1, the text in column1 with the text in column2. Rows
        /// where neither cell exists are skipped. If only one exists, the other is created empty
        /// and both get whole-cell error styles. Blank or "---" texts are handled the same way.
        /// Otherwise each character gets a value: -1 for words found only in the column1 text, 1
        /// for words found in both, and 0 for the rest. The column1 cell is then colored red, black
        /// or blue by those values.
        /// </summary>
        internal void setColorsForDifference(int column1, int column2)
        {
            int rowCount = (_mySheet.LastRowNum );
            int lastCol = (_mySheet.GetRow(0).LastCellNum);// 7 -> w przypadku 8 kolumn
            try
            {
                for (int iterNrow = 1; iterNrow <= rowCount; iterNrow++)
                {
                    try {
                        if (_mySheet.GetRow(iterNrow).GetCell(column2) != null || _mySheet.GetRow(iterNrow).GetCell(column1) != null)
                        {
                            ICell cellKW = _mySheet.GetRow(iterNrow).GetCell(column2);
                            ICell cellEWID = _mySheet.GetRow(iterNrow).GetCell(column1);
                            // A one-sided row gets the reverse pairing of styles from
                            // applyFontStyleWlascicieleError. Here the column2 cell uses the plain
                            // error style and the column1 cell the error style with the tloKW
                            // fill; each assignment has its own catch, so one failing does not
                            // skip the other.
                            if (cellKW == null || cellEWID == null)
                            {
                                if (cellEWID == null)
                                {
                                    _mySheet.GetRow(iterNrow).CreateCell(column1, CellType.String);
                                    cellEWID = _mySheet.GetRow(iterNrow).GetCell(column1);
                                    cellEWID.SetCellValue("");
                                }
                                if (cellKW == null)
                                {
                                    _mySheet.GetRow(iterNrow).CreateCell(column2, CellType.String);
                                    cellKW = _mySheet.GetRow(iterNrow).GetCell(column2);
                                    cellKW.SetCellValue("");
                                }
                                try
                                {
                                    cellKW.CellStyle = ErrorValueStyle;
                                }
                                catch (Exception) { }
                                try
                                {
                                    cellEWID.CellStyle = ErrorValueWithBackgroundStyle;
                                }
                                catch (Exception) { }
                                continue;
                            }
                            int startIndex = 0;
                            int endIndexKW = cellKW.ToString().Length;
                            int endIndexEwid = cellEWID.ToString().Length;

                            // uzbrojenie wartości string
                            string strValueKw = cellKW.ToString().Substring(startIndex, (endIndexKW - startIndex)).ToLower().Trim();
                            string strValueEwid = cellEWID.ToString().Substring(startIndex, (endIndexEwid - startIndex)).ToLower().Trim();

                            strValueKw = ZamienSrednikiWlascicieli(strValueKw);
                            strValueEwid = ZamienSrednikiWlascicieli(strValueEwid);
                            //error 
                            if (cellKW.ToString().ToLower().Trim() == "" || cellEWID.ToString().ToLower().Trim() == "" || cellKW.ToString().ToLower().Trim() == "---" || cellEWID.ToString().ToLower().Trim() == "---")
                            {
                                cellKW.CellStyle = ErrorValueStyle;
                                cellEWID.CellStyle = ErrorValueWithBackgroundStyle;
                                continue;
                            }
                            //node stwórz maske dla danego stringa ewid i kw - kolorowanie
                            var uniqueWordsKW = strValueKw.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
                            var uniqueWordsEWID = strValueEwid.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList();
                            Int16[] valuesKW = Enumerable.Repeat((Int16)0, strValueKw.Length).ToArray();
                            Int16[] valuesEWID = Enumerable.Repeat((Int16)0, strValueEwid.Length).ToArray();
                            List<string> wordsToProcessInKW;
                            var wordsIntersectEwid = uniqueWordsKW.Intersect(uniqueWordsEWID);
                            // Only words of the column1 text that are absent from column2 are
                            // processed here. Words present only in column2 get no mark and stay
                            // 0.
                            wordsToProcessInKW = ((uniqueWordsEWID.Except(wordsIntersectEwid)).ToList());
                            //procesowanie slow z ewidencji, których nie ma w kw
                            foreach (string badWordInKW in wordsToProcessInKW)
                            {
                                if (sprawdzCzyPominac(badWordInKW))
                                {
                                    //pomiąć te wartości
                                }
                                else {
                                    // Such a word is still searched in the column2 text, where it
                                    // can match inside a longer word and get -1 there.
                                    MatchCollection match_coll = Regex.Matches(strValueKw, Regex.Escape(badWordInKW));

                                    foreach (Match item in match_coll)
                                    {
                                        if (item != null)
                                        {
                                            for (int w = item.Index; w < (item.Index) + (badWordInKW).Length; w = w + 1)
                                            {
                                                valuesKW[w] = -1;
                                            }
                                        }

                                    }

                                    MatchCollection match_ewid = Regex.Matches(strValueEwid, Regex.Escape(badWordInKW));
                                    foreach (Match item in match_ewid)
                                    {
                                        if (item != null)
                                        {
                                            for (int w = item.Index; w < (item.Index) + (badWordInKW).Length; w = w + 1)
                                            {
                                                valuesEWID[w] = -1;
                                            }
                                        }
                                    }
                                }
                            }
                            //procesowanie wspólnych słow 
                            foreach (string badWordInE in wordsIntersectEwid)
                            {
                                if (sprawdzCzyPominac(badWordInE))
                                {
                                    //pomiąć te wartości
                                }else {
                                    MatchCollection match_coll = Regex.Matches(strValueKw, Regex.Escape(badWordInE));
                                    foreach (Match item in match_coll)
                                    {
                                        if (item != null)
                                        {
                                            for (int w = item.Index; w < (item.Index) + (badWordInE).Length; w = w + 1)
                                            {
                                                valuesKW[w] = 1;
                                            }
                                        }
                                    }

                                    MatchCollection match_ewid = Regex.Matches(strValueEwid, Regex.Escape(badWordInE));
                                    foreach (Match item in match_ewid)
                                    {
                                        if (item != null)
                                        {
                                            for (int w = item.Index; w < (item.Index) + (badWordInE).Length; w = w + 1)
                                            {
                                                valuesEWID[w] = 1;
                                            }
                                        }
                                    }
                                }
                            }
                            // Smoothing runs before the fonts are applied. For "jan kowalski"
                            // against "jan nowak", the column1 values are 1 1 1 0 followed by
                            // eight -1s. The space stays 0 because its neighbours differ, so "jan"
                            // is blue, the space black and "kowalski" red.
                            UzupelnijMaske(valuesEWID);
                            UzupelnijMaske(valuesKW);
                            int indexMinimum = 0;
                            int indexMax = 0;
                            Int16 act = valuesKW[0];
                            cellKW.CellStyle = ErrorValueStyle;
                            for (int i = 0; i < valuesKW.Length; i = i + 1)
                            {
                                if (valuesKW[i] != act)
                                {
                                    indexMax = i;

                                    switch (act)
                                    {
                                        case -1:
                                            break;
                                        case 0:
                                            break;
                                        case 1:
                                            break;
                                    }
                                    indexMinimum = i;
                                    act = valuesKW[i];
                                }
                                if (i == (valuesKW.Length - 1))
                                {
                                    switch (act)
                                    {
                                        case -1:
                                            break;
                                        case 0:
                                            break;
                                        case 1:
                                            break;
                                    }
                                }
                            }
                            indexMinimum = 0;
                            indexMax = 0;
                            // The column1 cell gets the error style with the tloKW fill as its
                            // base. The runs below recolor its text: -1 red, 1 blue, and 0 or any
                            // other value black.
                            cellEWID.CellStyle = ErrorValueWithBackgroundStyle;
                            for (int i = 0; i < valuesEWID.Length; i = i + 1)
                            {
                                if (valuesEWID[i] != act)
                                {
                                    indexMax = i;

                                    switch (act)
                                    {
                                        case -1:
                                            cellEWID.RichStringCellValue.ApplyFont(indexMinimum, indexMax, redFont);
                                            break;
                                        case 0:
                                            cellEWID.RichStringCellValue.ApplyFont(indexMinimum, indexMax, NormalFont);
                                            break;
                                        case 1:
                                            cellEWID.RichStringCellValue.ApplyFont(indexMinimum, indexMax, blueFont);
                                            break;
                                        default:
                                            cellEWID.RichStringCellValue.ApplyFont(indexMinimum, indexMax, NormalFont);
                                            break;

                                    }

                                    indexMinimum = i;
                                    act = valuesEWID[i];
                                }
                                {
                                    if (i == (valuesEWID.Length - 1))
                                    {
                                        switch (act)
                                        {
                                            case -1:
                                                cellEWID.RichStringCellValue.ApplyFont(indexMinimum, valuesEWID.Length, redFont);
                                                break;
                                            case 0:
                                                cellEWID.RichStringCellValue.ApplyFont(indexMinimum, valuesEWID.Length, NormalFont);
                                                break;
                                            case 1:
                                                cellEWID.RichStringCellValue.ApplyFont(indexMinimum, valuesEWID.Length, blueFont);
                                                break;
                                            default:
                                                cellEWID.RichStringCellValue.ApplyFont(indexMinimum, valuesEWID.Length, NormalFont);
                                                break;

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        // A row that fails, such as an absent row, is reported on the console, and
                        // the loop moves on to the next row.
                        Console.WriteLine(e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);

            }
        }

        /// <summary>
        /// Turns owner-list separators into spaces without changing the text length, which keeps
        /// mask indices aligned with the text. ";wl" becomes three spaces, " wl " becomes four, and
        /// each ";", "#" and newline becomes one. ";wl" is replaced before ";" so it is not left
        /// behind as " wl". Example: "kowalski;wl nowak" becomes "kowalski    nowak", keeping the
        /// same 17 characters.
        /// </summary>
        private static string ZamienSrednikiWlascicieli(string sEwid)
        {
            sEwid = sEwid.Replace(";wl", "   ").Replace(" wl ", "    ").Replace(";", " ");
            if (sEwid.Contains("#"))
            {
                sEwid = sEwid.Replace("#", " ");
            }
            if (sEwid.Contains("\n"))
            {
                sEwid = sEwid.Replace("\n", " ");
            }
            return sEwid;
        }

        /// <summary>
        /// Returns true for connector and label tokens that are never marked as differing:
        /// separators, "wl"/"wł", "oraz", "uw", "własność:", "udział", the PESEL labels, "małż.:"
        /// and "-". Each token is trimmed before comparison. Callers pass lower-cased words, and
        /// the PESEL checks upper-case the token so either case matches.
        /// </summary>
        private bool sprawdzCzyPominac(string pattern)
        {
            if (pattern.Trim() == ";") return true;
            else
                if (pattern.Trim() == ";wl") return true;
            else
                if (pattern.Trim() == "wl") return true;
            else
                if (pattern.Trim() == "wł") return true;
            else
                if (pattern.Trim() == "oraz") return true;
            else
                if (pattern.Trim() == "uw") return true;
            else
                if (pattern.Trim() == "własność:") return true;
            else
                if (pattern.Trim() == "udział") return true;
            else
                if (pattern.Trim() == "im. rodz.:") return true;
            else
                if (pattern.ToUpper().Trim() == "PESEL:") return true;
            else
                if (pattern.ToUpper().Trim() == "PESEL") return true;
            else
                if (pattern.ToLower().Trim() == "małż.:") return true;
            else
                if (pattern.ToLower().Trim() == "-") return true;
            else
                return false;
        }
    }
}
