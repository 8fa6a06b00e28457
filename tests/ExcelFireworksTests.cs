/*
 * Tests ExcelFireworks against real workbook files in the temp folder, each given a GUID name and
 * deleted after Close. One test saves the built-in sample sheet as .xls and reads it back,
 * checking the sheet name and then the time, group and channel address of each record. The other
 * writes a faulty .xlsx directly with NPOI and checks that each error is raised through
 * OnWorkSheetReadFail, in order, before ReadWorksheet throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fireworks.FireKit;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Fireworks.Tests
{
    public class ExcelFireworksTests
    {
        [Fact]
        public void SampleWorkbookIsReadBack()
        {
            string FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            ExcelFireworks Sample = new ExcelFireworks();
            Sample.Create();
            Sample.SampleWorkSheetHeader();
            Sample.Save(FileName);

            ExcelFireworks WorkBook = new ExcelFireworks();
            WorkBook.Open(FileName);
            Assert.Equal(new[] { "Minta musor" }, WorkBook.GetWorkSheetName());
            List<TFireRecord> Records = WorkBook.ReadWorksheet("Minta musor");
            WorkBook.Close();
            File.Delete(FileName);

            // Eleven records are expected, with ConvertedTime 0, 10, 20 and so on up to 100.
            Assert.Equal(Enumerable.Range(0, 11).Select(i => i * 10), Records.Select(Record => Record.ConvertedTime));
            Assert.Equal(new[] { "A", "A", "A", "B", "B", "B", "C", "C", "C", "D", "D" }, Records.Select(Record => Record.GroupName.ToString()));
            // These match the group names above by position; in hex they are 0x101 to 0x103, 0x201
            // to 0x203, 0x301 to 0x303, then 0x414 and 0x415.
            Assert.Equal(new[] { 257, 258, 259, 513, 514, 515, 769, 770, 771, 1044, 1045 }, Records.Select(Record => Record.ChannelFullAddress));
        }

        [Fact]
        public void EveryFaultyRowIsReportedThenTheReadFails()
        {
            string FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (XSSFWorkbook Book = new XSSFWorkbook())
            {
                ISheet Sheet = Book.CreateSheet("Hibás");
                // Row 2 is faulty three ways: group E, channel 41, and a time of 00:00.40 that
                // comes before row 1's 00:00.50. The sheet also has no END record.
                object[][] Rows =
                {
                    new object[] { "Sorszám", "Időpont", "Megjegyzés", "Csoport", "Csatorna" },
                    new object[] { 1, "00:00.50", "", "A", 1 },
                    new object[] { 2, "00:00.40", "", "E", 41 },
                };
                for (int Row = 0; Row < Rows.Length; Row++)
                {
                    IRow Cells = Sheet.CreateRow(Row);
                    for (int Column = 0; Column < 5; Column++)
                    {
                        // Ints become numeric cells and everything else becomes a string cell, so
                        // Sorszám and Csatorna are numbers while Időpont stays text as typed.
                        if (Rows[Row][Column] is int)
                        {
                            Cells.CreateCell(Column).SetCellValue((int)Rows[Row][Column]);
                        }
                        else
                        {
                            Cells.CreateCell(Column).SetCellValue((string)Rows[Row][Column]);
                        }
                    }
                }
                using (FileStream Stream = File.Create(FileName))
                {
                    Book.Write(Stream);
                }
            }

            ExcelFireworks WorkBook = new ExcelFireworks();
            List<string> Messages = new List<string>();
            // The handler collects each message in the order it is raised; the expected list below
            // puts the three errors of row 0002 first and the END check last.
            WorkBook.OnWorkSheetReadFail += Messages.Add;
            WorkBook.Open(FileName);
            Exception Error = Assert.Throws<Exception>(() => WorkBook.ReadWorksheet("Hibás"));
            WorkBook.Close();
            File.Delete(FileName);

            Assert.Equal("Excel olvasó: A beolvasás sikertelen.", Error.Message);
            Assert.Equal(new[]
            {
                "Hiba a következő sorban: 0002) Excel olvasó: A csoport név nem nem létezik vagy hibás.",
                "Hiba a következő sorban: 0002) Excel olvasó: A csatorna azonosító túl nagy.",
                "Hiba a következő sorban: 0002) Excel olvasó: Az időrend helytelen az adott rekordban.",
                "Excel olvasó: Hiányzó 'END' az utolsó rekordban.",
            }, Messages);
        }
    }
}
