/*
 * Carries one audit entry as plain properties: an entity code and id, a title, old and new values,
 * a description, project and user ids, a user name and a creation date. There is no logic or
 * validation; each property reads and writes only its own field.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class Audit
    {
        private int _FKId;
        private string _EntityCode;
        private string _Title;
        /// <summary>
        /// Old and new values are strings whatever the audited value's type, so anything stored
        /// here has to be turned into text first.
        /// </summary>
        private string _OldValue;
        private string _NewValue;
        /// <summary>
        /// Non-nullable; an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DateCreated;
        private string _Description;
        private int _ProjId;
        private int _UpdateUserId;
        private string _UserName;

        public Audit()
        {
        }

        public int FKId
        {
            set { _FKId = value; }
            get { return _FKId; }
        }

        public string EntityCode
        {
            set { _EntityCode = value; }
            get { return _EntityCode; }
        }

        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }

        public string OldValue
        {
            set { _OldValue = value; }
            get { return _OldValue; }
        }

        public string NewValue
        {
            set { _NewValue = value; }
            get { return _NewValue; }
        }

        public DateTime DateCreated
        {
            set { _DateCreated = value; }
            get { return _DateCreated; }
        }

        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }

        public int ProjId
        {
            set { _ProjId = value; }
            get { return _ProjId; }
        }

        public int UpdateUserId
        {
            set { _UpdateUserId = value; }
            get { return _UpdateUserId; }
        }

        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
    }
}
