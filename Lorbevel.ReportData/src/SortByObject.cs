/*
 * Holds one sort instruction, a Value string plus a direction flag, and is exposed to COM callers.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.ReportData
{
    [ComVisible(true)]
    public class SortByObject
    {
        public string Value { get; set; }

        ///<summary>
        ///Sorting direction:True=descending, False=ascending
        ///</summary>
        public bool Desc { get; set; }
    }
}
