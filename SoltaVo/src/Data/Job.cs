using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using qacServiceManager.Logger;

namespace SoltaVo.Data
{
    /// <summary>
    /// A job of Settings.xml as the service runs it: the stored definition (the same XML as the
    /// settings editor's Config.Data.Job) plus the run-time state the scheduler keeps.
    /// </summary>
    public class Job
    {
        private bool m_Enabled;
        private string m_Name;
        private string m_Type;
        private string m_PathName;
        private string m_ClassName;
        private string m_ProcName;
        private List<AppCodeInfo> m_AppCodes;
        private List<Period> m_WorkTime;
        private int m_RunInterval;
        private int m_Timeout;
        private bool m_AllowDuplicate;
        private List<Parameter> m_Parameters;

        private int m_CountOfExecuting;
        private DateTime m_LastCall;
        private NewLogger m_Logger;

        public Job() : base()
        {
            m_AppCodes = new List<AppCodeInfo>();
            m_WorkTime = new List<Period>();
            m_Parameters = new List<Parameter>();
            // New jobs start enabled; a job read from XML keeps the value stored in the file.
            m_Enabled = true;
        }

        [XmlAttribute]
        public bool Enabled { get => m_Enabled; set => m_Enabled = value; }

        [XmlAttribute]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>"exe", "bat", "cmd", "dll", "Assembly" or "ActiveX" (see JobExecutor).</summary>
        public string Type { get => m_Type; set => m_Type = value; }

        public string PathName { get => m_PathName; set => m_PathName = value; }

        public string ClassName { get => m_ClassName; set => m_ClassName = value; }

        public string ProcName { get => m_ProcName; set => m_ProcName = value; }

        public List<AppCodeInfo> AppCodes { get => m_AppCodes; set => m_AppCodes = value; }

        /// <summary>Periods of the day in which the job may start; none means any time.</summary>
        public List<Period> WorkTime { get => m_WorkTime; set => m_WorkTime = value; }

        /// <summary>Least number of seconds between two starts; 0 means every check.</summary>
        public int RunInterval { get => m_RunInterval; set => m_RunInterval = value; }

        /// <summary>Seconds a run may take before it is terminated.</summary>
        public int Timeout { get => m_Timeout; set => m_Timeout = value; }

        /// <summary>Whether a new run may start while an earlier one is still going.</summary>
        public bool AllowDuplicate { get => m_AllowDuplicate; set => m_AllowDuplicate = value; }

        public List<Parameter> Parameters { get => m_Parameters; set => m_Parameters = value; }

        /// <summary>Runs in progress; raised by JobManager, lowered by JobExecutor.</summary>
        [XmlIgnore]
        public int CountOfExecuting { get => m_CountOfExecuting; set => m_CountOfExecuting = value; }

        /// <summary>When the last run was started; MinValue before the first.</summary>
        [XmlIgnore]
        public DateTime LastCall { get => m_LastCall; set => m_LastCall = value; }

        /// <summary>Log for the scheduling decisions of this job; may be null.</summary>
        [XmlIgnore]
        public NewLogger Logger { get => m_Logger; set => m_Logger = value; }

        /// <summary>
        /// Decides on a timer tick whether the job is due at the given time: not while a run is
        /// going unless duplicates are allowed, only inside one of the work periods when there are
        /// any, and not before RunInterval seconds have passed since the last start.
        /// </summary>
        public bool NeedExecute(ref DateTime time)
        {
            if (!m_AllowDuplicate && m_CountOfExecuting > 0)
            {
                LogDebug(LogMessages.CannotRunNewJobCopy, m_Name);
                return false;
            }

            var now = time;
            if (m_WorkTime != null && m_WorkTime.Count > 0 && !m_WorkTime.Any(p => p.Contains(now)))
            {
                return false;
            }

            if (m_LastCall != DateTime.MinValue && m_RunInterval > 0 && (time - m_LastCall).TotalSeconds < m_RunInterval)
            {
                LogDebug(LogMessages.JobLaunchTimeHasNotComeYet, m_Name, m_RunInterval);
                return false;
            }

            return true;
        }

        private void LogDebug(string message, params object[] args)
        {
            if (m_Logger != null)
            {
                m_Logger.LogDebug(message, args);
            }
        }

        public override string ToString()
        {
            return string.Format("Job {0}: Enabled={1}, Type={2}, PathName={3}, ClassName={4}, ProcName={5}, RunInterval={6}, Timeout={7}, AllowDuplicate={8}, WorkTime=[{9}], AppCodes=[{10}], Parameters=[{11}]",
                m_Name, m_Enabled, m_Type, m_PathName, m_ClassName, m_ProcName, m_RunInterval, m_Timeout, m_AllowDuplicate,
                string.Join(", ", (m_WorkTime ?? new List<Period>()).Select(p => p.StartTime + "-" + p.EndTime)),
                string.Join(", ", (m_AppCodes ?? new List<AppCodeInfo>()).Select(a => a.Name)),
                string.Join(", ", (m_Parameters ?? new List<Parameter>()).Select(p => p.Name + ":" + p.Type)));
        }
    }
}
