// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): Excel itself cannot be had here,
// so the members that ExcelFireworks calls do their work on real .xls/.xlsx files through NPOI.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }
}
