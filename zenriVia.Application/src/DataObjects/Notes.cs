/*
 * Holds one note attached to some entity through EntityCode and FKId, with text, sequence, dates
 * and the updating user. Five properties carry the NotUpdatableField attribute. Their setters
 * still accept any value, so the mark matters only to code that reads the attribute by reflection.
 * NotesForUpdate wraps this type.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class Notes
    {
        public Notes()
        {
        }

        #region "Properties"

        private int _FKId;
        public int FKId
        {
            get { return _FKId; }
            set { _FKId = value; }
        }

        private string _EntityCode;
        public string EntityCode
        {
            get { return _EntityCode; }
            set { _EntityCode = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private DateTime _DateCreated;
        /// <summary>
        /// The attribute is metadata only: this setter still stores whatever is assigned, and the
        /// same holds for DateUpdated, NotesId, NotesTypeCode and UserName below.
        /// </summary>
        [NotUpdatableField()]
        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }

        private DateTime _DateUpdated;
        [NotUpdatableField()]
        public DateTime DateUpdated
        {
            get { return _DateUpdated; }
            set { _DateUpdated = value; }
        }

        private int _NotesId;
        [NotUpdatableField()]
        public int NotesId
        {
            get { return _NotesId; }
            set { _NotesId = value; }
        }

        private string _NotesTypeCode;
        [NotUpdatableField()]
        public string NotesTypeCode
        {
            get { return _NotesTypeCode; }
            set { _NotesTypeCode = value; }
        }

        /// <summary>
        /// Seq is a plain int with no uniqueness or ordering enforced here, so two notes can hold
        /// the same value.
        /// </summary>
        private int _Seq;
        public int Seq
        {
            get { return _Seq; }
            set { _Seq = value; }
        }

        private int _UpdateUserId;
        public int UpdateUserId
        {
            get { return _UpdateUserId; }
            set { _UpdateUserId = value; }
        }

        private string _UserName;
        [NotUpdatableField()]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// Unlike the other ints this one is nullable, so null can be told apart from 0; it starts
        /// null after construction.
        /// </summary>
        private int? _OriginalId;
        public int? OriginalId
        {
            get { return _OriginalId; }
            set { _OriginalId = value; }
        }

        #endregion
    }
}
