/*
 * Holds one folder: its id, project, names, description, ownership, department and flags, plus
 * audit times and the updating user. Each is a property over a private field with no checks or
 * derived values. IsPublic, IsActive and IsVersion are strings, so their meaning rests on whatever
 * values the caller stores.
 */
#pragma warning disable 1591

namespace zenriVia.Application.DataObjects
{
    using System;

    public class Folder
    {
        public Folder()
        {
        }

        /// <summary>
        /// FolderId and ProjId default to 0, so a new object has no id until the caller assigns
        /// one.
        /// </summary>
        private int _FolderId;
        public int FolderId
        {
            get { return _FolderId; }
            set { _FolderId = value; }
        }

        private int _ProjId;
        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }

        private string _FolderName;
        public string FolderName
        {
            get { return _FolderName; }
            set { _FolderName = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _EntityCode;
        public string EntityCode
        {
            get { return _EntityCode; }
            set { _EntityCode = value; }
        }

        private string _IsPublic;
        public string IsPublic
        {
            get { return _IsPublic; }
            set { _IsPublic = value; }
        }

        private int _OwnerUserId;
        public int OwnerUserId
        {
            get { return _OwnerUserId; }
            set { _OwnerUserId = value; }
        }

        private int _DeptId;
        public int DeptId
        {
            get { return _DeptId; }
            set { _DeptId = value; }
        }

        private string _ParentName;
        public string ParentName
        {
            get { return _ParentName; }
            set { _ParentName = value; }
        }

        private string _IsActive;
        public string IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        private string _IsVersion;
        public string IsVersion
        {
            get { return _IsVersion; }
            set { _IsVersion = value; }
        }

        /// <summary>
        /// Stored as given; nothing here builds it from ParentName and FolderName, so the three can
        /// disagree.
        /// </summary>
        private string _FullFolderName;
        public string FullFolderName
        {
            get { return _FullFolderName; }
            set { _FullFolderName = value; }
        }

        private string _OwnerUserName;
        public string OwnerUserName
        {
            get { return _OwnerUserName; }
            set { _OwnerUserName = value; }
        }

        private string _NotesDescription;
        public string NotesDescription
        {
            get { return _NotesDescription; }
            set { _NotesDescription = value; }
        }

        /// <summary>
        /// DateCreated and DateUpdated default to DateTime.MinValue, and nothing here sets or
        /// orders them, so an updated time earlier than the created time is not prevented.
        /// </summary>
        private DateTime _DateCreated;
        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }

        private DateTime _DateUpdated;
        public DateTime DateUpdated
        {
            get { return _DateUpdated; }
            set { _DateUpdated = value; }
        }

        /// <summary>
        /// Defaults to 0 until set; it is kept apart from OwnerUserId, so the owner and the last
        /// updater may differ.
        /// </summary>
        private int _UpdateUserId;
        public int UpdateUserId
        {
            get { return _UpdateUserId; }
            set { _UpdateUserId = value; }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    }
}
