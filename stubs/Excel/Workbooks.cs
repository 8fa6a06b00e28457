// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        /// <summary>
        /// Reads an .xls or .xlsx file into memory; the file is not held open, so it stays read-only.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream File = new FileStream(Filename, FileMode.Open, FileAccess.Read))
            {
                return new Workbook(WorkbookFactory.Create(File));
            }
        }

        /// <summary>
        /// A new Excel 97-2003 workbook with one empty sheet, as Excel makes it.
        /// </summary>
        public Workbook Add(object Template)
        {
            HSSFWorkbook Book = new HSSFWorkbook();
            Book.CreateSheet("Munka1");
            return new Workbook(Book);
        }
    }
}
