/*
 * Plain start and end DateTime pair, each set on its own through a public setter.
 */
using System;

namespace ReportEngine.Entity
{
    public class TimeFrame
    {
        public DateTime DateStart { get; set; }

        public DateTime DateEnd { get; set; }
    }
}
