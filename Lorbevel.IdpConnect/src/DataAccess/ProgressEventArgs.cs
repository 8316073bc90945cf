/*
 * Carries progress as a current position and an overall count, plus a flag saying whether the
 * counts should be shown; all three are fixed at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.DataAccess
{
    [ComVisible(false)]
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(long index, long count, bool showCounts = true)
        {
            Current = index;
            Overall = count;
            ShowCounts = showCounts;
        }

        public long Current { get; private set; }

        public long Overall { get; private set; }

        public bool ShowCounts { get; private set; }
    }
}
