// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        private readonly IWorkbook Book;

        internal Sheets(IWorkbook Book)
        {
            this.Book = Book;
        }

        public int Count
        {
            get { return Book.NumberOfSheets; }
        }

        /// <summary>
        /// A sheet by its name, or by its number counted from 1.
        /// </summary>
        public object get_Item(object Index)
        {
            ISheet Sheet = Index is string ? Book.GetSheet((string)Index) : Book.GetSheetAt(Convert.ToInt32(Index) - 1);
            if (Sheet == null)
            {
                throw new ArgumentException("No sheet is named " + Index + ".");
            }
            return new Worksheet(Sheet);
        }
    }
}
