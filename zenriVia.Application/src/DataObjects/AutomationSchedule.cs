/*
 * Holds one automation schedule as plain properties: a test item id, begin and end dates, DaysRun
 * and TimeRun values, status, a RunASAP flag, test name, suite path, test and automation types, a
 * project id and audit fields. Values are stored as given with no checks, so DateBegin may fall
 * after DateEnd and TimeRun may hold any text.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AutomationSchedule
    {
        private int m_intAutomationScheduleId;
        private int m_intAutomationTestItemId;
        private DateTime m_dteDateBegin;
        private DateTime m_dteDateEnd;
        /// <summary>
        /// A 16-bit value, so DaysRun accepts numbers from -32768 to 32767; this class gives them
        /// no meaning.
        /// </summary>
        private Int16 m_bteDaysRun;
        /// <summary>
        /// Kept as text rather than a time type, so no format is enforced and nothing here parses
        /// it.
        /// </summary>
        private string m_strTimeRun;
        private string m_strStatus;
        private int m_intProjId;
        private int m_intCreateUserId;
        private int m_intUpdateUserId;
        private DateTime m_dteDateUpdated;
        private DateTime m_dteDateCreated;
        /// <summary>
        /// Independent of the date window: setting it true changes neither DateBegin, DateEnd nor
        /// Status.
        /// </summary>
        private bool m_blnRunASAP;
        private string m_strTestName;
        private string m_strSuitePath;
        private string m_strTestType;
        private string m_strAutomationType;

        /// <summary>
        /// Leaves ids at 0, strings null, RunASAP false and dates at DateTime.MinValue.
        /// </summary>
        public AutomationSchedule()
        {
        }

        public int AutomationScheduleId
        {
            set { m_intAutomationScheduleId = value; }
            get { return m_intAutomationScheduleId; }
        }

        public int AutomationTestItemId
        {
            set { m_intAutomationTestItemId = value; }
            get { return m_intAutomationTestItemId; }
        }

        public DateTime DateBegin
        {
            set { m_dteDateBegin = value; }
            get { return m_dteDateBegin; }
        }

        public DateTime DateEnd
        {
            set { m_dteDateEnd = value; }
            get { return m_dteDateEnd; }
        }

        /// <summary>
        /// Passes the Int16 through unchanged; no narrowing or widening happens in the property.
        /// </summary>
        public Int16 DaysRun
        {
            set { m_bteDaysRun = value; }
            get { return m_bteDaysRun; }
        }

        public string TimeRun
        {
            set { m_strTimeRun = value; }
            get { return m_strTimeRun; }
        }

        public string Status
        {
            set { m_strStatus = value; }
            get { return m_strStatus; }
        }

        public int ProjId
        {
            set { m_intProjId = value; }
            get { return m_intProjId; }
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

        public bool RunASAP
        {
            set { m_blnRunASAP = value; }
            get { return m_blnRunASAP; }
        }

        public string TestName
        {
            set { m_strTestName = value; }
            get { return m_strTestName; }
        }

        public string TestType
        {
            set { m_strTestType = value; }
            get { return m_strTestType; }
        }

        public string AutomationType
        {
            set { m_strAutomationType = value; }
            get { return m_strAutomationType; }
        }

        public string SuitePath
        {
            set { m_strSuitePath = value; }
            get { return m_strSuitePath; }
        }
    }
}
