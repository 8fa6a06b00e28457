// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using System;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        private readonly ISheet Sheet;

        internal Worksheet(ISheet Sheet)
        {
            this.Sheet = Sheet;
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Sheet.Workbook.SetSheetName(Sheet.Workbook.GetSheetIndex(Sheet), value); }
        }

        /// <summary>
        /// Every cell of the sheet, from A1.
        /// </summary>
        public Range Cells
        {
            get
            {
                SpreadsheetVersion Version = Sheet.Workbook.SpreadsheetVersion;
                return new Range(Sheet, 0, 0, Version.LastRowIndex, Version.LastColumnIndex);
            }
        }

        /// <summary>
        /// The cells from Cell1 to Cell2, both given as "A1"; Cell2 may be left out.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            CellReference First = new CellReference((string)Cell1);
            CellReference Last = Cell2 is string ? new CellReference((string)Cell2) : First;
            return new Range(Sheet, First.Row, First.Col, Last.Row, Last.Col);
        }

        /// <summary>
        /// The smallest block that holds every cell in use, starting at the first of them as in Excel.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int FirstColumn = int.MaxValue;
                int LastColumn = 0;
                for (int Row = Sheet.FirstRowNum; Row <= Sheet.LastRowNum; Row++)
                {
                    IRow Cells = Sheet.GetRow(Row);
                    if (Cells != null && Cells.FirstCellNum >= 0)
                    {
                        FirstColumn = Math.Min(FirstColumn, Cells.FirstCellNum);
                        LastColumn = Math.Max(LastColumn, Cells.LastCellNum - 1);
                    }
                }
                return new Range(Sheet, Sheet.FirstRowNum, Math.Min(FirstColumn, LastColumn), Sheet.LastRowNum, LastColumn);
            }
        }
    }
}
