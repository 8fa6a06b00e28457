/*
 * Holds one memory cell's status as GetMemoryInfo parses it from an INFO reply; the internal
 * setters mean only this assembly fills it in.
 */
namespace Fireworks.FireKit
{
    public class MemoryCellInfo
    {
        public string ProgramName { get; internal set; } 
        public int InProgMode { get; internal set; } 
        /// <summary>
        /// VerifyProgram compares this with the program's record count.
        /// </summary>
        public int RecordLenght { get; internal set; } 
        public int MemoryCellID { get; internal set; }
        public MemoryCellState MemoryCellState { get; internal set; }
        public MemoryCellIsValid IsValid { get; internal set; }


        public MemoryCellInfo()
        {

        }
    }
}
