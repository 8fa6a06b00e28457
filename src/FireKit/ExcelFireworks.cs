/*
 * Wraps one Excel COM automation session for pyrotechnic show sheets. Open or Create starts an
 * Excel process and a workbook held in fields that every other method uses, so one of them must
 * run first. SampleWorkSheetHeader fills the first sheet with a five-column template ending in an
 * END marker, and ReadWorksheet parses such a sheet row by row into TFireRecord objects.
 * ReadWorksheet reports each problem through OnWorkSheetReadFail and throws once at the end if any
 * occurred. Save writes the workbook and then calls Close, which closes the workbook, quits Excel
 * and releases the COM references.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace Fireworks.FireKit
{
    /// <summary>
    /// Ez a kezelőobjektum segítségével nyithatunk be, kezelhetünk pirotechnikai karakterisztikát tartalmazó excel munkalapokat.
    /// </summary>
    internal class ExcelFireworks
    {
        #region Valtozok
        /// <summary>
        /// The Excel process, set by Open or Create and released in Close.
        /// </summary>
        private Excel.Application XlApp; //Excel alkalmazás                              
        /// <summary>
        /// Null until Open or Create has run, and every other public method dereferences it.
        /// </summary>
        private Excel.Workbook XlWorkBook; // Excel munkaterület                             
        /// <summary>
        /// Reassigned by SampleWorkSheetHeader, GetWorkSheetName and ReadWorksheet, so it holds
        /// whichever sheet was touched last; Close releases that one.
        /// </summary>
        private Excel.Worksheet XlWorkSheet; // Excel munkalap                                

        #endregion

        #region Delegaltak és események

        /// <summary>
        /// Carries one human-readable error message per detected problem.
        /// </summary>
        public delegate void WorkSheetReaderFailStatusSender(string Message);
        /// <summary>
        /// May fire many times during one ReadWorksheet call before the final exception; each raise
        /// is null-checked, so no subscriber is required.
        /// </summary>
        public event WorkSheetReaderFailStatusSender OnWorkSheetReadFail;

        #endregion

        /// <summary>
        /// Megnyitja az excel dokumentumot.
        /// </summary>
        /// <param name="fullName">Excel dokumentum elérése.</param>
        public void Open(string fullName)
        {
            // Starts a new Excel instance that stays alive until Close or the failure path below.
            XlApp = new Excel.ApplicationClass(); 

            try
            {
                // The third argument opens the workbook read-only, so writing goes through SaveAs
                // to a path in Save rather than saving in place.
                XlWorkBook = XlApp.Workbooks.Open(fullName,
                              0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            }
            catch
            {
                // If opening fails, the just-started instance is quit and released before
                // rethrowing, so the Excel process does not outlive the failed call.
                XlApp.Quit();
                RealseObject(XlApp);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// A Munkalap első lapjához létrehoz egy minta formátumot.
        /// </summary>
        public void SampleWorkSheetHeader()
        {
            // Needs a workbook from Create or Open; Excel sheet collections are 1-based, so index
            // 1 is the first sheet.
            XlWorkSheet = (Excel.Worksheet)XlWorkBook.Worksheets.get_Item(1); // munkalap inicializálás 
            // ReadWorksheet looks sheets up by name, so this is the name to pass it for the
            // template.
            XlWorkSheet.Name = "Minta musor"; // Munkalap nevenek megadása
            // A1 oszlop formázása, szelesség, szoveg, és margók az oszlopban
            Excel.Range ColumnRange = XlWorkSheet.get_Range("A1", MisValue);
            ColumnRange.ColumnWidth = 14; // szélesség 
            // Cells[row, column] is 1-based; row 1 is the header, and ReadWorksheet reads columns
            // 1, 2, 4 and 5, leaving the comment column 3 unread.
            XlWorkSheet.Cells[1, 1] = "Sorszám";
           
            //A2 oszlop formázása
            ColumnRange = XlWorkSheet.get_Range("B1", MisValue);
            ColumnRange.ColumnWidth = 10; //szélesség
            XlWorkSheet.Cells[1, 2] = "Időpont";

            //A3 oszlop formázása
            ColumnRange = XlWorkSheet.get_Range("C1", MisValue);
            ColumnRange.ColumnWidth = 25; // szélesség
            XlWorkSheet.Cells[1, 3] = "Megjegyzés";

            //A4 oszlop formázása
            ColumnRange = XlWorkSheet.get_Range("D1", MisValue);
            ColumnRange.ColumnWidth = 8; //szélesség
            XlWorkSheet.Cells[1, 4] = "Csoport";

            //A5 oszlop formázása
            ColumnRange = XlWorkSheet.get_Range("E1", MisValue);
            ColumnRange.ColumnWidth = 8; //szélesség
            XlWorkSheet.Cells[1, 5] = "Csatorna";

            //Fejléc formázása
            Excel.Range FejRange = XlWorkSheet.get_Range("A1", "E1");
            FejRange.Font.Bold = true;
            FejRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

            FejRange = XlWorkSheet.get_Range("A1", MisValue);
            // Each header cell gets its own thin border in the automatic colour, so every title is
            // boxed separately.
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

            FejRange = XlWorkSheet.get_Range("B1", MisValue);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

            FejRange = XlWorkSheet.get_Range("C1", MisValue);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

            FejRange = XlWorkSheet.get_Range("D1", MisValue);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

            FejRange = XlWorkSheet.get_Range("E1", MisValue);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);
            FejRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

            // Sample rows 2 to 12 use row numbers 1 to 11, times stepping by ten hundredths and
            // never decreasing, so they pass the ordering check in ReadWorksheet.
            XlWorkSheet.Cells[2, 1] = 1;
            XlWorkSheet.Cells[2, 2] = " 00:00.00 ";
            XlWorkSheet.Cells[2, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[2, 4] = "A";
            XlWorkSheet.Cells[2, 5] = 1;

            XlWorkSheet.Cells[3, 1] = 2;
            XlWorkSheet.Cells[3, 2] = " 00:00.10 ";
            XlWorkSheet.Cells[3, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[3, 4] = "A";
            XlWorkSheet.Cells[3, 5] = 2;

            XlWorkSheet.Cells[4, 1] = 3;
            XlWorkSheet.Cells[4, 2] = " 00:00.20 ";
            XlWorkSheet.Cells[4, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[4, 4] = "A";
            XlWorkSheet.Cells[4, 5] = 3;

            XlWorkSheet.Cells[5, 1] = 4;
            XlWorkSheet.Cells[5, 2] = " 00:00.30 ";
            XlWorkSheet.Cells[5, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[5, 4] = "B";
            XlWorkSheet.Cells[5, 5] = 1;

            XlWorkSheet.Cells[6, 1] = 5;
            XlWorkSheet.Cells[6, 2] = " 00:00.40 ";
            XlWorkSheet.Cells[6, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[6, 4] = "B";
            XlWorkSheet.Cells[6, 5] = 2;

            XlWorkSheet.Cells[7, 1] = 6;
            XlWorkSheet.Cells[7, 2] = " 00:00.50 ";
            XlWorkSheet.Cells[7, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[7, 4] = "B";
            XlWorkSheet.Cells[7, 5] = 3;

            XlWorkSheet.Cells[8, 1] = 7;
            XlWorkSheet.Cells[8, 2] = " 00:00.60 ";
            XlWorkSheet.Cells[8, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[8, 4] = "C";
            XlWorkSheet.Cells[8, 5] = 1;

            XlWorkSheet.Cells[9, 1] = 8;
            XlWorkSheet.Cells[9, 2] = " 00:00.70 ";
            XlWorkSheet.Cells[9, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[9, 4] = "C";
            XlWorkSheet.Cells[9, 5] = 2;

            XlWorkSheet.Cells[10, 1] = 9;
            XlWorkSheet.Cells[10, 2] = " 00:00.80 ";
            XlWorkSheet.Cells[10, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[10, 4] = "C";
            XlWorkSheet.Cells[10, 5] = 3;

            XlWorkSheet.Cells[11, 1] = 10;
            XlWorkSheet.Cells[11, 2] = " 00:00.90 ";
            XlWorkSheet.Cells[11, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[11, 4] = "D";
            // Row 11 jumps to channel 20 and row 12 to 21; ReadWorksheet reports any channel above
            // TFireRecord.ChannelMax.
            XlWorkSheet.Cells[11, 5] = 20;

            XlWorkSheet.Cells[12, 1] = 11;
            XlWorkSheet.Cells[12, 2] = " 00:01.00 ";
            XlWorkSheet.Cells[12, 3] = "Ide írhat megjegyzést.";
            XlWorkSheet.Cells[12, 4] = "D";
            XlWorkSheet.Cells[12, 5] = 21;

            // ReadWorksheet stops at this marker; without it reading reports a missing END and
            // throws.
            XlWorkSheet.Cells[13, 1] = "END";
        }

        /// <summary>
        /// Excel munkafüzet létrehozása.
        /// </summary>
        public void Create()
        {
            XlApp = new Excel.ApplicationClass();
            // Passing MisValue as the template argument gives Excel's default new workbook.
            XlWorkBook = XlApp.Workbooks.Add(MisValue);
        }

        /// <summary>
        /// Csak olvasáshoz!
        /// </summary>
        /// <returns></returns>
        public List<string> GetWorkSheetName()
        {
            List<string> _Worksheetname = new List<string>();
            // Walks indices 1 through Count because Worksheets is 1-based; names come back in
            // workbook order.
            for (int i = 1; i <= XlWorkBook.Worksheets.Count; i++)
            {
                // Leaves XlWorkSheet pointing at the last sheet in the workbook.
                XlWorkSheet = (Excel.Worksheet)XlWorkBook.Worksheets.get_Item(i); // munkalap inicializálás) 
                _Worksheetname.Add(XlWorkSheet.Name);
            }
            return _Worksheetname;
        }

        /// <summary>
        /// Beolvassa a munkalap adatait.
        /// </summary>
        /// <param name="WrokSheetName"></param>
        /// <returns>A pirotechnikai rekorok listája.</returns>
        public List<TFireRecord> ReadWorksheet(String WrokSheetName)
        {
            // Reads rows starting below the header until it hits END. Each cell problem is
            // reported through the event and reading continues, so a single call can list every
            // bad row before the method throws.
            List<TFireRecord> _TFireRecords = new List<TFireRecord>(0);

            bool endMark=false; // Van End?
            bool error=false; // hiba volt-e?
            // Error messages quote this value, which keeps the last successfully parsed row number
            // (0 before the first).
            int _rowNumber = 0; // sor szám
            int _channel = 0; // csatorna
            string _timeString = string.Empty; // idő szöveg
            string _groupString = string.Empty; // Gropu szoveg
            string _numberString=string.Empty; // sorszám szoveg
            int _time = 0;// idő
            // Incremented once per added record, so it equals the list count and _tcounter - 1
            // indexes the previous record.
            int _tcounter = 0; 
            // Lets the time-ordering check skip the first record, which has no predecessor.
            bool first_rec = true;
            GroupNameType _group = GroupNameType.Undefinied;

            // The name must match a sheet exactly; an unknown name fails inside the COM call and
            // is not reported through the event.
            XlWorkSheet = (Excel.Worksheet)XlWorkBook.Worksheets.get_Item(WrokSheetName); // munkalap inicializálás 
            // Cell indices below are relative to the used range's top-left corner, so they line up
            // with the template columns only when that range starts at A1.
            Excel.Range range = XlWorkSheet.UsedRange; // Tartomány lekerdezes
            // Starting at 2 skips the header; the loop ends at an END row or at the last used row.
            for (int row = 2; row <= range.Rows.Count; row++)   // Minden soron végigmegyünk
            {                
                    try
                    {
                        // An empty cell's Value2 is null, so ToString throws
                        // NullReferenceException, which is the only exception caught here.
                        _numberString = (((range.Cells[row, 1] as Excel.Range).Value2).ToString());
                    }
                    catch (NullReferenceException) // Sorszam hiányzik!
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó:  A sorszám nem tartalmaz értéket.");
                        }
                    }
                    // Trimmed and uppercased, so " end " or "End" also match; break leaves any
                    // rows after the marker unread.
                    if (_numberString.ToUpper().Trim() == "END") // End jel kell legyen!
                    {
                        endMark = true;
                        break;
                    }
                    else // ha nincs end, akkor sorszámnak lennie kell
                    {
                        try
                        {
                            // A numeric cell arrives as a double, so 3 becomes "3" and parses;
                            // "3.5" or text fails and is reported.
                            _rowNumber = Int32.Parse(_numberString);
                        }
                        catch // Sorszám hiányzik
                        {
                            error = true;
                            if (OnWorkSheetReadFail != null)
                            {
                                OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó:  A sorszám nem szám.");
                            }
                        }
                    }
                    // Idő konvertálás

                    try
                    {
                        // A cell Excel stores as a time value yields its numeric Value2 text here,
                        // not the displayed time; the template writes times as text.
                        _timeString = (((range.Cells[row, 2] as Excel.Range).Value2).ToString()); // Idő oszlopból kiolvassa a timestringet
                    }
                    catch // Idő hiba
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: Nem adott meg idő értéket.");
                        }
                    }

                    try
                    {
                        // The integer result becomes ConvertedTime, which drives the ordering
                        // check below; its format rules live in FireworkTool.
                        _time = FireworkTool.FireTimeConverter(_timeString);
                    }
                    catch (Exception e) // converter hiba
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Időkonvertáló: " + e.Message);
                        }
                    }
                    // Csoportnév olvasás
                    try
                    {
                        _groupString = (((range.Cells[row, 4] as Excel.Range).Value2).ToString());
                    }
                    catch // csoportnév hiányzik
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: Nem adott csoport nevet.");
                        }
                    }

                    try
                    {
                        // Enum.Parse here is case-sensitive, so the text is uppercased first and
                        // "a" is tried as "A".
                        _group = (GroupNameType)Enum.Parse(typeof(GroupNameType), _groupString.ToUpper());
                    }
                    catch
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: A csoport név nem nem létezik vagy hibás.");
                        }
                    }

                    // Chanel olvasás
                    try
                    {
                        // Read and parsed in one step; a cell holding 2 gives Value2 2.0, whose
                        // text "2" parses to 2, and an empty cell lands in the catch.
                        _channel = Int32.Parse(((range.Cells[row, 5] as Excel.Range).Value2).ToString()); // Csatorna szám beolvasás

                    }
                    catch // Csatorna hiba
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: A csatorna azonosító nem szám.");
                        }
                    }

                    // Csatorna check
                    if (_channel > TFireRecord.ChannelMax)
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: A csatorna azonosító túl nagy.");
                        }
                    }

                    // Only a strictly earlier time than the previous record is reported; equal
                    // times pass.
                    if (!first_rec && _TFireRecords[_tcounter - 1].ConvertedTime > _time)
                    {
                        error = true;
                        if (OnWorkSheetReadFail != null)
                        {
                            OnWorkSheetReadFail("Hiba a következő sorban: " + String.Format("{0:D4}) ", _rowNumber) + "Excel olvasó: Az időrend helytelen az adott rekordban.");
                        }
                    }

                    // Added even when the row had errors, keeping _tcounter aligned with the list;
                    // on any error the list is discarded by the throw below.
                    _TFireRecords.Add(new TFireRecord(_rowNumber, _time, _timeString, _group, _channel));

                    first_rec = false;
                    _tcounter++;
                    // ciklus vége
                }
            // Reaching the last used row without END counts as an error.
            if (!endMark)
            {
                error = true;
                if (OnWorkSheetReadFail != null)
                {
                    OnWorkSheetReadFail("Excel olvasó: Hiányzó 'END' az utolsó rekordban.");
                }
            }
            // One generic exception after all rows, so subscribers have already received every
            // specific message.
            if (error) // Hiba esetén lehasalunk!
            {
                throw new Exception("Excel olvasó: A beolvasás sikertelen.");
            }
            return _TFireRecords;  
        }

        /// <summary>
        /// Excel munkalap mentése.
        /// </summary>
        /// <param name="FullName"></param>
        public void Save(string FullName)
        {
            // Saves in the xlWorkbookNormal format with exclusive access, then ends the session;
            // after Save the object needs a new Open or Create.
            XlWorkBook.SaveAs(FullName, Excel.XlFileFormat.xlWorkbookNormal, MisValue, MisValue, MisValue, MisValue, Excel.XlSaveAsAccessMode.xlExclusive, MisValue, MisValue, MisValue, MisValue, MisValue);
            Close();
        }

        /// <summary>
        /// Excel folyamat bezárása.
        /// </summary>
        public void Close()
        {
            // Closes without saving changes; the workbook is closed and Excel quit before their
            // COM references are released.
            XlWorkBook.Close(false, MisValue, MisValue);
            XlApp.Quit();

            // After Create and Save no sheet was ever assigned, so this releases null;
            // RealseObject catches the resulting exception.
            RealseObject(XlWorkSheet); // memóriaátvizsgálás, és felszabadítás
            RealseObject(XlWorkBook);
            RealseObject(XlApp);
        }	
            
        /// <summary>
        /// Ez csak Excelnél kell memória felszabadításnál.
        /// </summary>
        /// <param name="obj"></param>
        private void RealseObject(object obj)
        {
            // Decrements the runtime-callable-wrapper count for one COM object; exceptions are
            // swallowed so one failed release does not stop the next.
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                // Runs in every case to collect wrappers still holding the Excel process open.
                GC.Collect();
            }
        }   
        #region default
        /// <summary>
        /// Passed for COM optional parameters so Excel applies its default for each.
        /// </summary>
        private object MisValue = System.Reflection.Missing.Value;
        #endregion
    }
}
