/*
 * Carries progress for the download and verify passes: the total record count and how many records
 * have been handled so far.
 */
using System;

namespace Fireworks.FireKit
{
    public class DownloadEventArg: EventArgs
    {
        public int MaxLenght { get; private set; }
        public int Current { get; private set; }

        public DownloadEventArg(int MaxLenght, int Current)
        {
            this.MaxLenght = MaxLenght;
            this.Current = Current;
        }
    }
}
