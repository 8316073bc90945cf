/*
 * Holds one automation setting record as plain properties: id, title, automation type, script
 * directory, folder id and full folder name, a web service password, a default test case status
 * code, department and project ids, dates and update user details. No validation or derivation
 * happens here, and FolderId and FullFolderName are separate fields that are not kept in step.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AutomationSetting
    {
        private int _AutomationId;
        private string _Title;
        private string _AutomationType;
        private string _ScriptDirectory;
        private int _FolderId;
        /// <summary>
        /// Stored and returned exactly as set; the class applies no transformation.
        /// </summary>
        private string _WebServicePassword;
        private string _DefaultTestCaseStatusCode;
        private int _DeptId;
        private int _ProjId;
        private string _FullFolderName;
        private DateTime _DateCreated;
        private DateTime _DateUpdated;
        private string _PersonName;
        private int _UpdateUserId;

        /// <summary>
        /// Leaves ids at 0, strings null and dates at DateTime.MinValue.
        /// </summary>
        public AutomationSetting()
        {
        }

        public int AutomationId
        {
            set { _AutomationId = value; }
            get { return _AutomationId; }
        }

        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }

        public string AutomationType
        {
            set { _AutomationType = value; }
            get { return _AutomationType; }
        }

        public string ScriptDirectory
        {
            set { _ScriptDirectory = value; }
            get { return _ScriptDirectory; }
        }

        public int FolderId
        {
            set { _FolderId = value; }
            get { return _FolderId; }
        }

        public string WebServicePassword
        {
            set { _WebServicePassword = value; }
            get { return _WebServicePassword; }
        }

        public string DefaultTestCaseStatusCode
        {
            set { _DefaultTestCaseStatusCode = value; }
            get { return _DefaultTestCaseStatusCode; }
        }

        /// <summary>
        /// DeptId and ProjId are independent ints; no check ties a project to a department.
        /// </summary>
        public int DeptId 
        {
            set { _DeptId = value; }
            get { return _DeptId; }
        }

        public int ProjId 
        {
            set { _ProjId = value; }
            get { return _ProjId; }
        }

        public string FullFolderName
        {
            set { _FullFolderName = value; }
            get { return _FullFolderName; }
        }

        public DateTime DateCreated
        {
            set { _DateCreated = value; }
            get { return _DateCreated; }
        }

        public DateTime DateUpdated
        {
            set { _DateUpdated = value; }
            get { return _DateUpdated; }
        }

        /// <summary>
        /// PersonName and UpdateUserId are separate fields; setting one does not fill the other.
        /// </summary>
        public string PersonName
        {
            set { _PersonName = value; }
            get { return _PersonName; }

        }

        public int UpdateUserId
        {
            set { _UpdateUserId = value; }
            get { return _UpdateUserId; }
        }

    }
}
