/*
 * Carries one progress report for the sync event: Current out of Overall, plus a ShowCounts flag
 * that defaults to true when the caller omits it.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect.DataAccess
{
    [ComVisible(false)]
    public class ProgressEventArgs :EventArgs
    {
        public ProgressEventArgs(long index, long count, bool showCounts = true)
        {
            Current = index;
            Overall = count;
            ShowCounts = showCounts;
        }

        /// <summary>
        /// All three values have private setters and are set only in the constructor, so a report
        /// cannot change after it is raised.
        /// </summary>
        public long Current { get; private set; }

        public long Overall { get; private set; }

        public bool ShowCounts { get; private set; }
    }
}
