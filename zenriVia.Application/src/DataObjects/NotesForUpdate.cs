/*
 * Exposes a wrapped Notes through properties that read and write straight through to it, holding
 * no note values of its own. It offers ten of the eleven Notes properties, leaving out OriginalId.
 * None of its properties carries NotUpdatableField, so code that reads that attribute sees none on
 * this type.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class NotesForUpdate
    {
        #region "Properties"

        /// <summary>
        /// The only state here; set once by the public constructor and never reassigned, so a null
        /// passed in makes every property throw NullReferenceException on use.
        /// </summary>
        private Notes _objNotes;

        public int FKId
        {
            get { return _objNotes.FKId; }
            set { _objNotes.FKId = value; }
        }

        public string EntityCode
        {
            get { return _objNotes.EntityCode; }
            set { _objNotes.EntityCode = value; }
        }

        public string Description
        {
            get { return _objNotes.Description; }
            set { _objNotes.Description = value; }
        }

        public DateTime DateCreated
        {
            get { return _objNotes.DateCreated; }
            set { _objNotes.DateCreated = value; }
        }

        public DateTime DateUpdated
        {
            get { return _objNotes.DateUpdated; }
            set { _objNotes.DateUpdated = value; }
        }

        public int NotesId
        {
            get { return _objNotes.NotesId; }
            set { _objNotes.NotesId = value; }
        }

        public string NotesTypeCode
        {
            get { return _objNotes.NotesTypeCode; }
            set { _objNotes.NotesTypeCode = value; }
        }

        public int Seq
        {
            get { return _objNotes.Seq; }
            set { _objNotes.Seq = value; }
        }

        public int UpdateUserId
        {
            get { return _objNotes.UpdateUserId; }
            set { _objNotes.UpdateUserId = value; }
        }

        public string UserName
        {
            get { return _objNotes.UserName; }
            set { _objNotes.UserName = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private so code outside the class cannot make a wrapper without a note, which would
        /// leave the wrapped field null.
        /// </summary>
        private NotesForUpdate() { }

        /// <summary>
        /// The argument is stored as given with no null check; all later gets and sets act on it.
        /// </summary>
        public NotesForUpdate(Notes Notes)
        {
            _objNotes = Notes;
        }

        #endregion

    }
}
