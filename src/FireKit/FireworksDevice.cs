/*
 * Talks to the firing device over a serial port using a line-based text protocol. Each command is
 * written as one line and its reply is read back with a blocking ReadLine, so commands run one
 * after another on the shared port once Open or Connect has succeeded. Connect tries the saved
 * port name first and then searches port descriptions. SendProgram writes a header, the records
 * and an end marker; VerifyProgram then reads the memory cell back, compares it record by record
 * and marks it valid. Events report log text, phase changes and per-record progress.
 */
using System;
using System.IO.Ports;
using Common;

namespace Fireworks.FireKit
{
    public class FireworksDevice
    {

        /// <summary>
        /// Receives log text and raw device replies; every raiser checks for null, so subscribing
        /// is optional.
        /// </summary>
        public delegate void FireCommunicationEventHandler(string Message);
        public event FireCommunicationEventHandler OnCommunicatonEvent;

        /// <summary>
        /// Raised once per record in the write pass and again in the verify pass, each pass
        /// counting from 1 up to the record count.
        /// </summary>
        public delegate void DownLoadPrgoressEnventHandler(object sender, DownloadEventArg e);
        public event DownLoadPrgoressEnventHandler OnDownLoadProgress;

        /// <summary>
        /// Signature of the four phase events, which are raised during SendProgram in the order
        /// Start, End, VerifyStart, VerifyEnd; a step that throws skips the later ones.
        /// </summary>
        public delegate void DownloadStatusEventHandler();

        public event DownloadStatusEventHandler OnDownloadEnd;
        public event DownloadStatusEventHandler OnDownloadStart;
        public event DownloadStatusEventHandler OnDownloadVerifyStart;
        public event DownloadStatusEventHandler OnDownloadVerifyEnd;
        
        /// <summary>
        /// SendProgram stops to read one reply line after every 100 WR lines.
        /// </summary>
        private const int HWBufferSize = 100;

        /// <summary>
        /// Null until Open runs, and every command method uses it directly, so calling a command
        /// before a successful Open fails.
        /// </summary>
        private SerialPort SP;

        public bool IsConnectionOK
        {
            // A failed Open closes the port, so this is false after any failure.
            get{return this.SP != null && this.SP.IsOpen; }
            
        }
        
        public void Open(string PortName)
        {
            try
            {
                this.SP = new SerialPort(PortName, 115200, Parity.None, 8, StopBits.One);
                // If a reply takes longer than 1 s, ReadLine throws TimeoutException; this is how
                // an absent or silent device shows up in every command.
                this.SP.ReadTimeout = 1000;
                this.SP.WriteTimeout = 1000;

                this.SP.Open();
                // Both WriteLine and ReadLine use this terminator, so the exact-string reply
                // comparisons below only match replies that end in "\n" alone.
                this.SP.NewLine = "\n";
                // Runs the AT/OK handshake; a wrong or missing reply lands in the catch below.
                this.CommunicationTest();
                
            }
            catch (Exception ex)
            {
                string s = "Kapcsolódás: ";
                if (this.SP != null)
                {
                    // Closing here keeps IsConnectionOK false after any failure, including a
                    // failed handshake on a port that did open.
                    this.SP.Close();
                }
                if (this.OnCommunicatonEvent != null)
                {
                    this.OnCommunicatonEvent(s + ex.Message);
                }
                // Only the message survives: errors such as UnauthorizedAccessException,
                // TimeoutException or the handshake's ApplicationException all reach the caller as
                // a plain Exception.
                throw new Exception(s + ex.Message);
            }
           
            
           
        }
        
        /// <summary>
        /// Open's failures are caught here and reported through OnCommunicatonEvent rather than
        /// thrown, so callers check IsConnectionOK afterwards.
        /// </summary>
        public void Connect()
         {
            bool isfind = false;//talált e másik jó portot
            string s = string.Empty; //talált másik jó port
           
            //Elöször az utoljára sikeresen hasznáány portot próbálsjuk meg
            try
            {
                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Utoljára használt port: " + Properties.Settings.Default.SerialPortName);
                }
                
                // The saved name defaults to the value in Settings; a successful open returns at
                // once and skips the search.
                this.Open(Properties.Settings.Default.SerialPortName);

                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Utoljára használt port megnyitása sikeres.");
                }
                return;
                
            }
            catch (Exception ex)//ha nem sikerült a másik portot próbálunk ki
            {
                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Utoljára használt port megnyitása SIKERTELEN. Mert:" + ex.Message);
                }
                

                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Port keresése indul.");
                }

                // The description must match exactly. The loop does not stop at a match, so if
                // several ports match, the last one listed is used.
                foreach (COMPortInfo ComPort in COMPortInfo.GetCOMPortsInfo())
                {
                    if (ComPort.ShortDescription == "Fireworks Device Port")
                    {
                        isfind = true;
                        s = ComPort.Name;
                    }
                }
            }

            if (isfind)
            {
                // The found name is saved before it is opened, so it stays the saved port even if
                // the open below fails.
                Properties.Settings.Default.SerialPortName = s;
                Properties.Settings.Default.Save();
                
                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Port keresés leáll. TALÁLAT:" + s);
                }

                try
                {
                    this.Open(Properties.Settings.Default.SerialPortName);
                    if (OnCommunicatonEvent != null)
                    {
                        OnCommunicatonEvent("Connect:Port megnyitva, használatra kész.");
                    }
                }
                catch (Exception ex)
                {
                    if (OnCommunicatonEvent != null)
                    {
                        OnCommunicatonEvent("Connect:A port a hozzáférést megdagadta.Mert:" + ex.Message);
                    }
                }
            
            }
            else
            {
                if (OnCommunicatonEvent != null)
                {
                    OnCommunicatonEvent("Connect:Port keresés leáll. NINCS.");
                }
                
            }
       
        }
       
        public void CommunicationTest()
        {
            // Requires an open port. Only the exact reply "OK" passes; any other line throws
            // ApplicationException, and silence throws TimeoutException from ReadLine.
            this.SP.WriteLine("AT");
            string s = this.SP.ReadLine();

            if (s == "OK")
            {
                if (this.OnCommunicatonEvent != null)
                {
                    this.OnCommunicatonEvent("CommunicationTest: A dsPIC nyugtázott.");
                }
                
            }
            else
            {
                throw new ApplicationException("CommunicationTest:A dsPIC nem válaszol, valószínüleg nem fut! SIKERTELEN.");
            }
        }

        /// <summary>
        /// An exception at any step skips the later steps and their events. An empty Records list
        /// still sends the header and WREND, but no WR lines, and reads no record replies.
        /// </summary>
        public void SendProgram(TFireProgram FireProgram, TMemoryCell MemoryCell)
        {
            int SendCount = 0;
            int Buffer = 0;

            this.SendProgramHeader(FireProgram, MemoryCell);

            if (this.OnDownloadStart != null)
            {
                this.OnDownloadStart();
            }
            


            foreach(TFireRecord rec in FireProgram.Records)
            {
               
                // Fields are lower-case hex: record 0 with time 9025 and address 261 is sent as
                // "WR 0000 002341 0105".
                string SendData = string.Format("WR {0:x4} {1:x6} {2:x4}", SendCount, rec.ConvertedTime, rec.ChannelFullAddress );
                
                this.SP.WriteLine(SendData);
                Buffer ++;
                SendCount ++;

                if (OnDownLoadProgress != null)
                {
                    this.OnDownLoadProgress(this, new DownloadEventArg(FireProgram.Records.Count, SendCount));
                }

                // Buffer counts WR lines since the last read and passes 99 on the 100th, so with
                // 250 records replies are read after records 100 and 200, and after 250 by the
                // check below. When the count is a multiple of 100, both reads run on the last
                // record.
                if (Buffer > FireworksDevice.HWBufferSize - 1)
                {
                    // The reply text is only logged, not checked.
                    string recvstring = this.SP.ReadLine();
                    Buffer = 0;

                    if (this.OnCommunicatonEvent != null)
                    {
                        this.OnCommunicatonEvent(recvstring);
                    }
                }

                if (FireProgram.Records.Count == SendCount)
                {
                    string recvstring = this.SP.ReadLine();

                    if (this.OnCommunicatonEvent != null)
                    {
                        this.OnCommunicatonEvent(recvstring);
                    }

                }

            }

            // Logged whatever the replies said; the record content is checked later by
            // VerifyProgram.
            if (this.OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent("WR OK.");
            }

            
            this.SendProgramEnd(FireProgram, MemoryCell);

            if (this.OnDownloadEnd != null)
            {
                this.OnDownloadEnd();
            }
            
            // Runs after OnDownloadEnd, so a verify failure surfaces after listeners have already
            // seen the download end.
            this.VerifyProgram(FireProgram, MemoryCell);
            
            
        }

        public void VerifyProgram(TFireProgram FireProgram, TMemoryCell MemoryCell)
        {
            // The cell's record count from INFO must equal the program's before any data is read
            // back.
            if (this.GetMemoryInfo(MemoryCell).RecordLenght != FireProgram.Records.Count)
            {
                throw new Exception("Memória tartalom ellenörzés: Fejléc hiba.");
            }

            // The cell number is written in lower-case hex with at least one digit, e.g. 10
            // becomes "a".
            string cmd = string.Format("READMEM {0:x1}", (int)MemoryCell);
            this.SP.WriteLine(cmd);
            bool RecvError = false;

            if (this.OnDownloadVerifyStart != null)
            {
                this.OnDownloadVerifyStart();
            }
            
            string[] RecvData = new string[FireProgram.Records.Count];

            for (int i = 0; i < FireProgram.Records.Count; i++)
            {

                // Exactly Count lines are read. This ReadLine is outside the try, so a missing
                // line throws TimeoutException and skips OnDownloadVerifyEnd.
                RecvData[i] = this.SP.ReadLine();

                // Expected form is "RD index time address" in hex, matching the fields of the WR
                // line.
                string[] RecvArray = RecvData[i].Split(' ');
               
                // Mismatches and parse errors only set the flag, so every expected line is still
                // read and the port stays in step. A short line fails with
                // IndexOutOfRangeException and lands in the catch.
                try
                {
                    if (RecvArray[0] != "RD")
                    {
                        RecvError = true;
                    }

                    if (int.Parse(RecvArray[1], System.Globalization.NumberStyles.AllowHexSpecifier) != i)
                    {
                        RecvError = true;
                    }

                    if (int.Parse(RecvArray[2], System.Globalization.NumberStyles.AllowHexSpecifier) != FireProgram.Records[i].ConvertedTime)
                    {
                        RecvError = true;
                    }

                    if (int.Parse(RecvArray[3], System.Globalization.NumberStyles.AllowHexSpecifier) != FireProgram.Records[i].ChannelFullAddress)
                    {
                        RecvError = true;
                    }
                }
                catch
                { 
                    RecvError = true; 
                }

                if (OnDownLoadProgress != null)
                {
                    this.OnDownLoadProgress(this, new DownloadEventArg(FireProgram.Records.Count, i + 1));
                }

               }

            if (this.OnDownloadVerifyEnd != null)
            {
                this.OnDownloadVerifyEnd();
            }
            

            // The throw comes after OnDownloadVerifyEnd, so listeners see the verify phase close
            // even when the content did not match.
            if (RecvError)
            {
                throw new Exception("Memória tartalom ellenörzés: SIKERTELEN.");
            }

            // Reached only when every line matched.
            this.MemoryCellValid(MemoryCell);    
            
            
        }


        private void SendProgramHeader(TFireProgram FireProgram, TMemoryCell MemoryCell)
        {
            lock (this)
            {
                string ProgramName = FireworkTool.FormatProgramName(FireProgram.Name);

                // The record count is sent as four lower-case hex digits, e.g. 250 records gives
                // "00fa".
                string SendData = string.Format("SETMEM {0:x1} {1:x4} {2:x4}",
                                    (int)MemoryCell, FireProgram.Records.Count, ProgramName);

                this.SP.WriteLine(SendData);

                string RecvString = this.SP.ReadLine();

                // Only these two exact replies count as failures; any other reply is treated as
                // success and logged.
                if (RecvString == "SETMEM FAIL RECORD OUT OF RANGE")
                {
                    throw new Exception(RecvString);
                }

                if (RecvString == "SETMEM FAIL MEM CELL OUT OF RANGE")
                {
                    throw new Exception(RecvString);
                }

                if (this.OnCommunicatonEvent != null)
                {
                    this.OnCommunicatonEvent(RecvString);
                }
                
            }

        }

        
        /// <summary>
        /// Reply form is "INFO id mode used length invalid name", with fields 1 to 5 in hex.
        /// Missing fields or non-hex text throw IndexOutOfRangeException or FormatException
        /// unwrapped.
        /// </summary>
        public MemoryCellInfo GetMemoryInfo(TMemoryCell MemoryCell)
        {
            MemoryCellInfo mi = new MemoryCellInfo();

            string cmd = string.Format("INFO {0:x1}", (int)MemoryCell);
            this.SP.WriteLine(cmd);


            string RecvString = this.SP.ReadLine();

            string[] RecvArray = RecvString.Split(' ');

            if (RecvArray[0] != "INFO")
            {
                throw new Exception("GetMemoryInfo: Az eszköz válasza hibás.");
            }

            // The out-of-range failure begins with "INFO", so it gets past the prefix check above
            // and is caught by this exact comparison.
            if (RecvString == "INFO FAIL MEM CELL OUT OF RANGE")
            {
                throw new Exception(RecvString);
            }

            mi.MemoryCellID = int.Parse(RecvArray[1], System.Globalization.NumberStyles.AllowHexSpecifier);

            mi.InProgMode = int.Parse(RecvArray[2], System.Globalization.NumberStyles.AllowHexSpecifier);

            // Any non-zero flag means Used; 0 means Free.
            if (int.Parse(RecvArray[3], System.Globalization.NumberStyles.AllowHexSpecifier) > 0)
            {
                mi.MemoryCellState = MemoryCellState.Used;
            }
            else
            {
                mi.MemoryCellState = MemoryCellState.Free;
            }
            
            mi.RecordLenght = int.Parse(RecvArray[4], System.Globalization.NumberStyles.AllowHexSpecifier);

            // The sense is inverted: a non-zero flag means Invalid and 0 means Valid.
            if (int.Parse(RecvArray[5], System.Globalization.NumberStyles.AllowHexSpecifier) > 0)
            {
                mi.IsValid = MemoryCellIsValid.Invalid;
            }
            else
            {
                mi.IsValid = MemoryCellIsValid.Valid;
            }

            // The name ends at the first space; FormatProgramName replaces spaces, so a name sent
            // by SendProgram fits in one field.
            mi.ProgramName = RecvArray[6];
            

            return mi;
        }

        private void SendProgramEnd(TFireProgram FireProgram, TMemoryCell MemoryCell)
        {
            string cmd = string.Format("WREND {0:x1}", (int)MemoryCell);

            this.SP.WriteLine(cmd);

            string RecvString = this.SP.ReadLine();

            // Only these two replies throw; anything else is logged as success.
            if (RecvString == "WREND FAIL INVALID CELL")
            {
                throw new Exception(RecvString);
            }

            if (RecvString == "WREND INVALID MODE")
            {
                throw new Exception(RecvString);
            }

            if (this.OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent(RecvString);
            }
        }

        public void DeleteProgram(TMemoryCell MemoryCell)
        {
            string cmd = string.Format("DELMEM {0:x1}", (int)MemoryCell);

            this.SP.WriteLine(cmd);

            string RecvString = this.SP.ReadLine();

            // Anything but the exact reply "OK" throws, and the reply text is dropped.
            if (RecvString != "OK")
            {
                throw new Exception("Törlés sikertelen.");
            }

        }

        public void MemoryCellValid(TMemoryCell MemoryCell)
        {
            string cmd = string.Format("VALID {0:x1}", (int)MemoryCell);
            this.SP.WriteLine(cmd);

            string RecvString = this.SP.ReadLine();

            // Logged before the checks, so failure replies also reach the log.
            if ( OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent("Érényesítés válasza:" + RecvString);
            }

            if (RecvString == "INVALID CELL")
            {
                throw new Exception(RecvString);
            }

            if (RecvString == "CELL OUT OF RANGE")
            {
                throw new Exception(RecvString);
            }

        }


        public void SyncDateTime()
        {

            DateTime d = DateTime.Now;

            // The year is sent as its last two digits, the same as Year % 100 for four-digit
            // years.
            string s = d.Year.ToString();
            s = s.Substring(2, 2);
            int Year = int.Parse(s);
            int Month = d.Month;
            int Day = d.Day;
            // .NET numbers the days Sunday 0 to Saturday 6, so the device gets Sunday 1 to
            // Saturday 7.
            int DayOfWeek = (int)d.DayOfWeek + 1;
            int Hour = d.Hour;
            int Minute = d.Minute;
            int Second = d.Second;
            // Every field is padded to two digits, so Saturday goes out as "07".
            string cmd = string.Format("SETTIME {0:d2} {1:d2} {2:d2} {3:d2} {4:d2} {5:d2} {6:d2}",
                            Year, Month, Day, DayOfWeek, Hour, Minute, Second);

            this.SP.WriteLine(cmd);


            string RecvString = this.SP.ReadLine();

            if (this.OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent("Az idő szinkronizáció válasz:" + RecvString);
            }

            // Only the exact reply "FAIL" throws; any other reply is accepted.
            if (RecvString == "FAIL")
            {
                throw new Exception("Az idő csomagot a gép elutasította, vagy hiba történt a beírásakor.");
            }
        }

        
        public DateTime GetDateTime()
        {
            int Year =0;
            int Month = 0;
            int Day = 0;
            int Hour = 0;
            int Minute = 0;
            int Second = 0;

            DateTime RetDateTime = DateTime.Now;

            string cmd = "GETTIME";

            this.SP.WriteLine(cmd);


            string RecvString = this.SP.ReadLine();

            if (this.OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent("A gép órájának válasza:" + RecvString);
            }

            // Error replies are compared as whole lines before the line is split into fields.
            if (RecvString == "FAIL")
            {
                throw new Exception("Az idő csomagot a gép elutasította, vagy hiba történt a beírásakor.");
            }

            if (RecvString == "FUNC INVALID")
            {
                throw new Exception("A gép orájának lekérdező függvénye valószínüleg nincs definiálva.");
            }

            // Expected reply is "GETTIME yy MM dd weekday hh mm ss", all in decimal.
            string[] RecvArray = RecvString.Split(' ');

            if (RecvArray[0] != "GETTIME")
            {
                throw new Exception("GetTime: Az eszköz válasza hibás.");
            }

            try
            {
                Year = int.Parse(RecvArray[1]);
                Month = int.Parse(RecvArray[2]);
                Day = int.Parse(RecvArray[3]);
                // The weekday must parse, but it does not feed the result.
                int WeekDay = int.Parse(RecvArray[4]);
                Hour = int.Parse(RecvArray[5]);
                Minute = int.Parse(RecvArray[6]);
                Second = int.Parse(RecvArray[7]);


                #region dátumformátum
                string format = "yy.MM.dd HH:mm.ss";
                // The fields are rebuilt as "yy.MM.dd HH:mm.ss" and parsed exactly. The hu-HU
                // culture's calendar picks the century of the two-digit year, and impossible
                // values such as month 13 make ParseExact throw.
                string str = string.Format("{0:d2}.{1:d2}.{2:d2} {3:d2}:{4:d2}.{5:d2}",
                                             Year, Month, Day, Hour, Minute, Second);


                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("hu-HU");

                RetDateTime = DateTime.ParseExact(str, format, provider);

                #endregion

            }
            catch // konvertálási hibák
            {
                // Any parse or index failure in the block above is rethrown with this one message,
                // and the original exception is dropped.
                throw new Exception("Az idő lekérdezéskor konvertálási hiba történt");
            }

            return RetDateTime;


        }

        public void SetPassword(bool IsEnable, string Password)
        {

            int PassEnable = 0;

            if (IsEnable)
            {
                PassEnable = 1;
            }
            else
            {
                PassEnable = 0;
            }

            // PassEnable + Password is string concatenation, so enabling password 1234 sends
            // "SETPASS 11234 ": the flag digit directly before the password, then a trailing
            // space.
            string cmd = string.Format("SETPASS {0:d1} ", PassEnable + Password);

            this.SP.WriteLine(cmd);

 
            string RecvString = this.SP.ReadLine();

            // Only "OK" passes; the acknowledgement is logged only after that check succeeds.
            if (RecvString != "OK")
            {
                throw new Exception("Jelszó módosítás sikertelen.");
            }

            if (this.OnCommunicatonEvent != null)
            {
                this.OnCommunicatonEvent("Jelszó módosítást a gép nyutázta.");
            }
        }

        public void ReadPassword(out bool IsEnable, out string Password)
        {

            string cmd = "RDPASS";

            this.SP.WriteLine(cmd);

  
            string RecvString = this.SP.ReadLine();

            // Expected reply is "RDPASS flag password"; a non-zero flag means enabled.
            string[] RecvArray = RecvString.Split(' ');

            if (RecvArray[0] != "RDPASS")
            {
                IsEnable = false;
                Password = "0000";
                throw new Exception("RDPASS: Az eszköz válasza hibás.");
            }

            // A reply that lacks the flag or password field throws IndexOutOfRangeException from
            // this indexing rather than a message.
            int i = int.Parse(RecvArray[1]);

            if (i == 0)
            {
                IsEnable = false;
            }
            else
            {
                IsEnable = true;
            }

            Password = RecvArray[2];

            // Any length other than four is only logged; the password is still returned as
            // received.
            if (Password.Length != 4)
            {
                if (this.OnCommunicatonEvent != null)
                {
                    this.OnCommunicatonEvent("Túl hosszú a géptől kapott jelszó!.");
                }
                
            }


            
        }



    }
}
