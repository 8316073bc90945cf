/*
 * Records a timed step as a begin time, an end time and a task label; it does no timing itself, so
 * callers set both times, and the elapsed span, if needed, is EndDateTime minus BeginDateTime.
 */
namespace zenriVia.Application.DataObjects
{
    using System;

    public class PerfLog
    {
        private DateTime _BeginDateTime;
        public DateTime BeginDateTime
        {
            get
            {
                return _BeginDateTime;
            }
            set
            {
                _BeginDateTime = value;
            }
        }

        /// <summary>
        /// The end time is not checked against the begin time, so an end earlier than the begin
        /// gives a negative span when subtracted.
        /// </summary>
        private DateTime _EndDateTime;
        public DateTime EndDateTime
        {
            get
            {
                return _EndDateTime;
            }
            set
            {
                _EndDateTime = value;
            }
        }

        private string _Task;
        public string Task
        {
            get
            {
                return _Task;
            }
            set
            {
                _Task = value;
            }
        }

        // Constructor
        public PerfLog()
        {
        }
    }
}
