// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass : Application
    {
        private readonly Workbooks OpenWorkbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return OpenWorkbooks; }
        }

        /// <summary>
        /// No Excel process runs behind this stand-in, so there is nothing to end.
        /// </summary>
        public void Quit()
        {
        }
    }
}
