/*
 * Holds one automation test entry as a set of independent get/set properties over private fields,
 * with no validation, defaults or derived values. Each property reads and writes its own field,
 * except that AutomationHostName and HostName share one field, so writing either changes what both
 * return. A new instance has 0 for every int, null for every string and default(DateTime), which
 * is DateTime.MinValue, for both dates.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AutomationTestItem
    {
        int m_intAutomationTestItemId;
        int m_intAutomationHostId;
        /// <summary>
        /// Single backing field for both AutomationHostName and HostName, so there is no second
        /// host-name field to keep in sync.
        /// </summary>
        string m_strAutomationHostName;
        string m_strTestName;
        string m_strFullPath;
        string m_strTestType;
        /// <summary>
        /// The parent id and ParentFilePath are stored separately, and setting one never updates
        /// the other; FullPath is likewise not built from them.
        /// </summary>
        int m_intAutomationTestParentId;
        string m_strParentFilePath;
        string m_strDescription;
        string m_strAutomationType;
        int m_intProjId;
        int m_intCreateUserId;
        int m_intUpdateUserId;
        DateTime m_dteDateUpdated;
        DateTime m_dteDateCreated;

        public AutomationTestItem()
        {
        }

        public int AutomationTestItemId
        {
            get { return m_intAutomationTestItemId; }
            set { m_intAutomationTestItemId = value; }
        }

        public int AutomationHostId
        {
            get { return m_intAutomationHostId; }
            set { m_intAutomationHostId = value; }
        }

        public string AutomationHostName
        {
            get { return m_strAutomationHostName; }
            set { m_strAutomationHostName = value; }
        }

        /// <summary>
        /// Alias of AutomationHostName: after HostName = "a", AutomationHostName also returns "a",
        /// and the reverse holds too.
        /// </summary>
        public string HostName
        {
            get { return m_strAutomationHostName; }
            set { m_strAutomationHostName = value; }
        }

        public string TestName
        {
            get { return m_strTestName; }
            set { m_strTestName = value; }
        }

        public string TestType
        {
            get { return m_strTestType; }
            set { m_strTestType = value; }
        }

        public string FullPath
        {
            get { return m_strFullPath; }
            set { m_strFullPath = value; }
        }

        public int AutomationTestParentId
        {
            get { return m_intAutomationTestParentId; }
            set { m_intAutomationTestParentId = value; }
        }

        public string ParentFilePath
        {
            get { return m_strParentFilePath; }
            set { m_strParentFilePath = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public string AutomationType
        {
            get { return m_strAutomationType; }
            set { m_strAutomationType = value; }
        }

        public int ProjId
        {
            get { return m_intProjId; }
            set { m_intProjId = value; }
        }

        public int CreateUserId
        {
            get { return m_intCreateUserId; }
            set { m_intCreateUserId = value; }
        }

        public int UpdateUserId
        {
            get { return m_intUpdateUserId; }
            set { m_intUpdateUserId = value; }
        }

        /// <summary>
        /// Neither date is set automatically; both stay DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateCreated
        {
            get { return m_dteDateCreated; }
            set { m_dteDateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return m_dteDateUpdated; }
            set { m_dteDateUpdated = value; }
        }
    }
}
