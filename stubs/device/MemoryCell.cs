// Stand-in for the firing controller (a dsPIC board on a serial line), which cannot be had here: it keeps
// the controller's state and answers, on standard output, the line protocol that FireworksDevice speaks.
using System.Collections.Generic;

namespace FireworksController
{
    /// <summary>
    /// One memory cell: a named firing program, filled record by record while in programming mode.
    /// </summary>
    public class MemoryCell
    {
        public const int Capacity = 1024;

        public string Name = string.Empty;
        public int Expected;
        public bool InProgMode;
        public bool Invalid = true;
        public List<string> Records = new List<string>();
    }
}
