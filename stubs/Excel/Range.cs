// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells on one sheet; rows and columns are kept from 0, as NPOI counts them.
    /// </summary>
    public class Range
    {
        private readonly ISheet Sheet;
        private readonly int FirstRow;
        private readonly int FirstColumn;
        private readonly int LastRow;
        private readonly int LastColumn;
        private readonly bool CountsRows;

        internal Range(ISheet Sheet, int FirstRow, int FirstColumn, int LastRow, int LastColumn, bool CountsRows = false)
        {
            this.Sheet = Sheet;
            this.FirstRow = FirstRow;
            this.FirstColumn = FirstColumn;
            this.LastRow = LastRow;
            this.LastColumn = LastColumn;
            this.CountsRows = CountsRows;
        }

        internal IWorkbook Book
        {
            get { return Sheet.Workbook; }
        }

        /// <summary>
        /// The cell at RowIndex, ColumnIndex, counted from 1 within this block; setting it sets that cell's value.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int Row = FirstRow + Convert.ToInt32(RowIndex) - 1;
                int Column = FirstColumn + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Sheet, Row, Column, Row, Column);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public Range Cells
        {
            get { return this; }
        }

        public Range Rows
        {
            get { return new Range(Sheet, FirstRow, FirstColumn, LastRow, LastColumn, true); }
        }

        /// <summary>
        /// The number of rows when taken from Rows, else of cells.
        /// </summary>
        public int Count
        {
            get
            {
                int RowCount = LastRow - FirstRow + 1;
                return CountsRows ? RowCount : RowCount * (LastColumn - FirstColumn + 1);
            }
        }

        /// <summary>
        /// The value of the top left cell: a number as double, a text as string, an empty cell as null.
        /// A number or a text may be set.
        /// </summary>
        public object Value2
        {
            get
            {
                IRow Row = Sheet.GetRow(FirstRow);
                ICell Cell = Row == null ? null : Row.GetCell(FirstColumn);
                if (Cell == null)
                {
                    return null;
                }
                switch (Cell.CellType == CellType.Formula ? Cell.CachedFormulaResultType : Cell.CellType)
                {
                    case CellType.Numeric:
                        return Cell.NumericCellValue;
                    case CellType.String:
                        return Cell.StringCellValue;
                    case CellType.Boolean:
                        return Cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
            set
            {
                ICell Cell = GetCell(FirstRow, FirstColumn);
                if (value is string)
                {
                    Cell.SetCellValue((string)value);
                }
                else
                {
                    Cell.SetCellValue(Convert.ToDouble(value));
                }
            }
        }

        /// <summary>
        /// The width of the block's columns, in characters.
        /// </summary>
        public double ColumnWidth
        {
            set
            {
                for (int Column = FirstColumn; Column <= LastColumn; Column++)
                {
                    Sheet.SetColumnWidth(Column, (int)(value * 256));
                }
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        /// <summary>
        /// Centres the block's cells: xlHAlignCenter is the only alignment that XlHAlign holds.
        /// </summary>
        public XlHAlign HorizontalAlignment
        {
            set { ChangeStyle((Style, Row, Column) => Style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center); }
        }

        /// <summary>
        /// A thin continuous line around the block, the only line that these enumerations hold.
        /// </summary>
        public void BorderAround(XlLineStyle LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, XlColorIndex Color)
        {
            ChangeStyle((Style, Row, Column) =>
            {
                if (Row == FirstRow) Style.BorderTop = BorderStyle.Thin;
                if (Row == LastRow) Style.BorderBottom = BorderStyle.Thin;
                if (Column == FirstColumn) Style.BorderLeft = BorderStyle.Thin;
                if (Column == LastColumn) Style.BorderRight = BorderStyle.Thin;
            });
        }

        /// <summary>
        /// Gives every cell of the block a copy of its style with Change applied.
        /// </summary>
        internal void ChangeStyle(Action<ICellStyle, int, int> Change)
        {
            for (int Row = FirstRow; Row <= LastRow; Row++)
            {
                for (int Column = FirstColumn; Column <= LastColumn; Column++)
                {
                    ICell Cell = GetCell(Row, Column);
                    ICellStyle Style = Book.CreateCellStyle();
                    Style.CloneStyleFrom(Cell.CellStyle);
                    Change(Style, Row, Column);
                    Cell.CellStyle = Style;
                }
            }
        }

        private ICell GetCell(int Row, int Column)
        {
            IRow Cells = Sheet.GetRow(Row) ?? Sheet.CreateRow(Row);
            return Cells.GetCell(Column) ?? Cells.CreateCell(Column);
        }
    }
}
