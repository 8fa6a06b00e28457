// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly IWorkbook Book;

        internal Workbook(IWorkbook Book)
        {
            this.Book = Book;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(Book); }
        }

        /// <summary>
        /// Writes the workbook to Filename; xlWorkbookNormal, the Excel 97-2003 format, is the only one held.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            if (!XlFileFormat.xlWorkbookNormal.Equals(FileFormat) || !(Book is HSSFWorkbook))
            {
                throw new NotSupportedException("Only an Excel 97-2003 workbook can be saved as xlWorkbookNormal.");
            }
            using (FileStream File = new FileStream((string)Filename, FileMode.Create, FileAccess.Write))
            {
                Book.Write(File);
            }
        }

        /// <summary>
        /// Releases the workbook. Nothing is written here: a workbook opened read-only keeps its file
        /// as it was, and a new one is written only by SaveAs.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            Book.Close();
        }
    }
}
