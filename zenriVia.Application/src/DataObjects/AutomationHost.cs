/*
 * Holds one automation host record as plain properties: an id, a host name, a description,
 * creating and updating user ids and two dates. Nothing is validated, and each property maps to
 * its own field.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AutomationHost
    {
        private int m_intAutomationHostId;
        private string m_strHostName;
        private string m_strDescription;
        private int m_intCreateUserId;
        private int m_intUpdateUserId;
        private DateTime m_dteDateCreated;
        private DateTime m_dteDateUpdated;

        /// <summary>
        /// Leaves ids at 0, strings null and both dates at DateTime.MinValue until set.
        /// </summary>
        public AutomationHost()
        {
        }

        public int AutomationHostId
        {
            set { m_intAutomationHostId = value; }
            get { return m_intAutomationHostId; }
        }

        /// <summary>
        /// HostName accepts any string, null or empty included.
        /// </summary>
        public string HostName
        {
            set { m_strHostName = value; }
            get { return m_strHostName; }
        }

        public string Description
        {
            set { m_strDescription = value; }
            get { return m_strDescription; }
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
    }
}
