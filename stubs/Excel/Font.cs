// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Font
    {
        private readonly Range Cells;

        internal Font(Range Cells)
        {
            this.Cells = Cells;
        }

        public bool Bold
        {
            set
            {
                IFont BoldFont = Cells.Book.CreateFont();
                BoldFont.IsBold = value;
                Cells.ChangeStyle((Style, Row, Column) => Style.SetFont(BoldFont));
            }
        }
    }
}
