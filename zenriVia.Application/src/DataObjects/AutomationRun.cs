/*
 * Holds one automation run record as plain properties: test item and host ids, host name, status,
 * test name, test counts, duration, a file id, start and end times, user ids, dates, two paths and
 * an automation type. The properties do no arithmetic and no checks, so every value is stored
 * exactly as set. HostName and AutomationHostName are two names for one value.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AutomationRun
    {
        private int m_intAutomationRunId;
        private int m_intAutomationTestItemId;
        private int m_intAutomationHostId;
        /// <summary>
        /// Backs both AutomationHostName and HostName, so setting either one changes what both
        /// return.
        /// </summary>
        private string m_strAutomationHostName;
        private string m_strStatus;
        private string m_strFullTestName;
        /// <summary>
        /// No check that NbrPassed plus NbrFailed equals NbrTests; for example 10, 7 and 2 can all
        /// be stored together.
        /// </summary>
        private int m_intNbrTests;
        private int m_intNbrFailed;
        private int m_intNbrPassed;
        /// <summary>
        /// Not computed from StartTime and EndTime; for a run from 10:00:00 to 10:02:30 a caller
        /// would have to set 150 itself.
        /// </summary>
        private int m_intDurationInSecs;        
        private int m_intFileId;
        /// <summary>
        /// Non-nullable like the other dates, so an end time that was never set reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_dteStartTime;
        private DateTime m_dteEndTime;
        private int m_intProjId;
        private int m_intCreateUserId;
        private int m_intUpdateUserId;
        private DateTime m_dteDateUpdated;
        private DateTime m_dteDateCreated;
        private string m_strChildFullPath;
        private string m_strParentFullPath;
        private string m_strAutomationType;
        
        /// <summary>
        /// Leaves counts and ids at 0, strings null and dates at DateTime.MinValue.
        /// </summary>
        public AutomationRun()
        {
        }

        public int AutomationRunId
        {
            set { m_intAutomationRunId = value; }
            get { return m_intAutomationRunId; }
        }

        public int AutomationTestItemId
        {
            set { m_intAutomationTestItemId = value; }
            get { return m_intAutomationTestItemId; }
        }

        public int AutomationHostId
        {
            set { m_intAutomationHostId = value; }
            get { return m_intAutomationHostId; }
        }

        public string Status
        {
            set { m_strStatus = value; }
            get { return m_strStatus; }
        }

        public string FullTestName
        {
            set { m_strFullTestName = value; }
            get { return m_strFullTestName; }
        }

        public int NbrTests
        {
            set { m_intNbrTests = value; }
            get { return m_intNbrTests; }
        }

        public int NbrPassed
        {
            set { m_intNbrPassed = value; }
            get { return m_intNbrPassed; }
        }

        public int NbrFailed
        {
            set { m_intNbrFailed = value; }
            get { return m_intNbrFailed; }
        }

        public int DurationInSecs
        {
            set { m_intDurationInSecs = value; }
            get { return m_intDurationInSecs; }
        }

        public string AutomationHostName
        {
            set { m_strAutomationHostName = value; }
            get { return m_strAutomationHostName; }
        }

        /// <summary>
        /// Reads and writes the same field as AutomationHostName.
        /// </summary>
        public string HostName
        {
            set { m_strAutomationHostName = value; }
            get { return m_strAutomationHostName; }
        }

        public int FileId
        {
            set { m_intFileId = value; }
            get { return m_intFileId; }
        }

        public DateTime StartTime
        {
            set { m_dteStartTime = value; }
            get { return m_dteStartTime; }
        }

        public DateTime EndTime
        {
            set { m_dteEndTime = value; }
            get { return m_dteEndTime; }
        }
        
        public int CreateUserId
        {
            set { m_intCreateUserId = value; }
            get { return m_intCreateUserId; }
        }

        public int UpdateUserId
        {
            set { m_intUpdateUserId = value; }
            get { return m_intUpdateUserId; }
        }

        public DateTime DateCreated
        {
            set { m_dteDateCreated = value; }
            get { return m_dteDateCreated; }
        }

        public DateTime DateUpdated
        {
            set { m_dteDateUpdated = value; }
            get { return m_dteDateUpdated; }
        }

        /// <summary>
        /// ChildFullPath and ParentFullPath are independent strings; nothing here joins or checks
        /// them.
        /// </summary>
        public string ChildFullPath
        {
            set { m_strChildFullPath = value; }
            get { return m_strChildFullPath; }
        }

        public string ParentFullPath
        {
            set { m_strParentFullPath = value; }
            get { return m_strParentFullPath; }
        }

        public string AutomationType
        {
            set { m_strAutomationType = value; }
            get { return m_strAutomationType; }
        }
    }
}
