// Stand-in for the firing controller (a dsPIC board on a serial line), which cannot be had here: it keeps
// the controller's state and answers, on standard output, the line protocol that FireworksDevice speaks.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FireworksController
{
    public class Controller
    {
        private const int CellCount = 16;

        private readonly MemoryCell[] Cells = new MemoryCell[CellCount];
        private MemoryCell Programming;
        // The clock starts, as after a power loss, at 2000-01-01 00:00:00, a Saturday (weekday 7, Sunday is 1).
        private TimeSpan ClockOffset = new DateTime(2000, 1, 1) - DateTime.Now;
        private DateTime WeekDaySetOn = new DateTime(2000, 1, 1);
        private int WeekDay = 7;
        private string PasswordFlag = "0";
        private string Password = "0000";

        public Controller()
        {
            for (int i = 0; i < CellCount; i++)
            {
                Cells[i] = new MemoryCell();
            }
        }

        /// <summary>
        /// Reads commands from standard input until it ends and writes each reply line to standard output.
        /// </summary>
        public static void Main()
        {
            Controller Device = new Controller();
            string Line;
            while ((Line = Console.ReadLine()) != null)
            {
                foreach (string Reply in Device.Answer(Line))
                {
                    Console.Out.Write(Reply + "\n");
                }
                Console.Out.Flush();
            }
        }

        /// <summary>
        /// The reply lines to one command line; a malformed command gets "FUNC INVALID".
        /// </summary>
        public List<string> Answer(string Line)
        {
            List<string> Replies = new List<string>();
            string[] Fields = Line.Trim().Split(' ');
            try
            {
                switch (Fields[0])
                {
                    case "AT":
                        Replies.Add("OK");
                        break;
                    case "SETMEM":
                        Replies.Add(SetMem(Hex(Fields[1]), Hex(Fields[2]), Fields.Length > 3 ? Fields[3] : string.Empty));
                        break;
                    case "WR":
                        Write(string.Format("{0:x4} {1:x6} {2:x4}", Hex(Fields[1]), Hex(Fields[2]), Hex(Fields[3])), Replies);
                        break;
                    case "WREND":
                        Replies.Add(WriteEnd(Hex(Fields[1])));
                        break;
                    case "INFO":
                        Replies.Add(Info(Hex(Fields[1])));
                        break;
                    case "READMEM":
                        foreach (string Record in Cells[Hex(Fields[1])].Records)
                        {
                            Replies.Add("RD " + Record);
                        }
                        break;
                    case "VALID":
                        Replies.Add(Validate(Hex(Fields[1])));
                        break;
                    case "DELMEM":
                        Replies.Add(Delete(Hex(Fields[1])));
                        break;
                    case "SETTIME":
                        Replies.Add(SetTime(Fields));
                        break;
                    case "GETTIME":
                        DateTime Now = DateTime.Now + ClockOffset;
                        Replies.Add(string.Format("GETTIME {0:d2} {1:d2} {2:d2} {3:d2} {4:d2} {5:d2} {6:d2}", Now.Year % 100, Now.Month,
                            Now.Day, (WeekDay - 1 + (Now.Date - WeekDaySetOn).Days) % 7 + 1, Now.Hour, Now.Minute, Now.Second));
                        break;
                    case "SETPASS":
                        Password = Fields[1].Substring(1);
                        PasswordFlag = Fields[1].Substring(0, 1);
                        Replies.Add("OK");
                        break;
                    case "RDPASS":
                        Replies.Add("RDPASS " + PasswordFlag + " " + Password);
                        break;
                    default:
                        Replies.Add("FUNC INVALID");
                        break;
                }
            }
            catch (Exception)
            {
                Replies.Clear();
                Replies.Add("FUNC INVALID");
            }
            return Replies;
        }

        private static int Hex(string Field)
        {
            return int.Parse(Field, NumberStyles.HexNumber);
        }

        private string SetMem(int Cell, int Count, string Name)
        {
            if (Cell >= CellCount)
            {
                return "SETMEM FAIL MEM CELL OUT OF RANGE";
            }
            if (Count > MemoryCell.Capacity)
            {
                return "SETMEM FAIL RECORD OUT OF RANGE";
            }
            Programming = Cells[Cell] = new MemoryCell();
            Programming.Name = Name;
            Programming.Expected = Count;
            Programming.InProgMode = true;
            return "SETMEM OK";
        }

        /// <summary>
        /// Stores a record in the cell being programmed; a line is answered after every 100th record,
        /// and after the last one expected.
        /// </summary>
        private void Write(string Record, List<string> Replies)
        {
            if (Programming == null || Programming.Records.Count >= MemoryCell.Capacity)
            {
                return;
            }
            Programming.Records.Add(Record);
            int Count = Programming.Records.Count;
            if (Count % 100 == 0)
            {
                Replies.Add(string.Format("WR OK {0:x4}", Count));
            }
            if (Count == Programming.Expected)
            {
                Replies.Add(string.Format("WR END {0:x4}", Count));
            }
        }

        private string WriteEnd(int Cell)
        {
            if (Cell >= CellCount)
            {
                return "WREND FAIL INVALID CELL";
            }
            if (!Cells[Cell].InProgMode)
            {
                return "WREND INVALID MODE";
            }
            Cells[Cell].InProgMode = false;
            Programming = null;
            return "WREND OK";
        }

        private string Info(int Cell)
        {
            if (Cell >= CellCount)
            {
                return "INFO FAIL MEM CELL OUT OF RANGE";
            }
            MemoryCell Memory = Cells[Cell];
            return string.Format("INFO {0:x1} {1} {2} {3:x4} {4} {5}", Cell, Memory.InProgMode ? 1 : 0,
                Memory.Records.Count > 0 ? 1 : 0, Memory.Records.Count, Memory.Invalid ? 1 : 0, Memory.Name);
        }

        private string Validate(int Cell)
        {
            if (Cell >= CellCount)
            {
                return "CELL OUT OF RANGE";
            }
            if (Cells[Cell].InProgMode || Cells[Cell].Records.Count == 0)
            {
                return "INVALID CELL";
            }
            Cells[Cell].Invalid = false;
            return "OK";
        }

        private string Delete(int Cell)
        {
            if (Cell >= CellCount)
            {
                return "FAIL";
            }
            if (Programming == Cells[Cell])
            {
                Programming = null;
            }
            Cells[Cell] = new MemoryCell();
            return "OK";
        }

        /// <summary>
        /// "SETTIME yy MM dd w HH mm ss" in decimal; the clock runs on from the time set.
        /// </summary>
        private string SetTime(string[] Fields)
        {
            int[] Value = new int[7];
            DateTime Time;
            try
            {
                for (int i = 0; i < 7; i++)
                {
                    Value[i] = int.Parse(Fields[i + 1]);
                }
                Time = new DateTime(2000 + Value[0], Value[1], Value[2], Value[4], Value[5], Value[6]);
            }
            catch (Exception)
            {
                return "FAIL";
            }
            if (Value[3] < 1 || Value[3] > 7)
            {
                return "FAIL";
            }
            ClockOffset = Time - DateTime.Now;
            WeekDay = Value[3];
            WeekDaySetOn = Time.Date;
            return "OK";
        }
    }
}
