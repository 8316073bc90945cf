/*
 * Holds one log entry: severity, source, error number, description, application code, creation
 * time, project and user ids, and a user name. Each is stored as given, with no validation or
 * derived values. DateCreated is not filled in here, so an entry built without it carries
 * DateTime.MinValue.
 */
#pragma warning disable 1591

namespace zenriVia.Application.DataObjects
{
    using System;


	public class DbLog
	{
        public DbLog()
        {
        }

        private string _SeverityCode;
        public string SeverityCode
        {
            get { return _SeverityCode; }
            set { _SeverityCode = value; }
        }

        private string _ErrSource;
        public string ErrSource
        {
            get { return _ErrSource; }
            set { _ErrSource = value; }
        }

        private int _ErrNumber;
        public int ErrNumber
        {
            get { return _ErrNumber; }
            set { _ErrNumber = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _AppCode;
        public string AppCode
        {
            get { return _AppCode; }
            set { _AppCode = value; }
        }

        private DateTime _DateCreated;
        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }

        /// <summary>
        /// Zero is also the default for an int field, so this initializer only makes the value
        /// explicit; an entry logged without a project or user reads 0 here, as does UserId.
        /// </summary>
        private int _ProjId = 0;
        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }
        private int _UserId = 0;
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    }
}
