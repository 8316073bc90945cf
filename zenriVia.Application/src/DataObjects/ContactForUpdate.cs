/*
 * Exposes the same properties as Contact through a thin wrapper that holds a reference to one
 * Contact and forwards every get and set to it, keeping no copy of any value. A value set through
 * the wrapper is seen at once through the wrapped Contact and through any other wrapper around it,
 * and the reverse also holds. The public constructor must be given a non-null Contact. The wrapper
 * adds no defaults, checks or conversions of its own.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// Two wrappers built from the same Contact read and write the same fields, because the wrapper
    /// never replaces the Contact it was given.
    /// </summary>
    public class ContactForUpdate
    {
        /// <summary>
        /// Set only by the public constructor and never reassigned afterwards. If it is null, the
        /// first property get or set throws NullReferenceException.
        /// </summary>
        private Contact _objContact;
        #region Properties
        /// <summary>
        /// Setting ContactId here changes the id on the wrapped Contact itself, not on a copy.
        /// </summary>
        public int ContactId
        {
            get { return _objContact.ContactId; }
            set { _objContact.ContactId = value; }
        }
        public string ContactPerson
        {
            get { return _objContact.ContactPerson; }
            set { _objContact.ContactPerson = value; }
        }
        public string CompanyName
        {
            get { return _objContact.CompanyName; }
            set { _objContact.CompanyName = value; }
        }
        public string Email
        {
            get { return _objContact.Email; }
            set { _objContact.Email = value; }
        }
        public string Title
        {
            get { return _objContact.Title; }
            set { _objContact.Title = value; }
        }
        public string WorkPhone
        {
            get { return _objContact.WorkPhone; }
            set { _objContact.WorkPhone = value; }
        }
        public string HomePhone
        {
            get { return _objContact.HomePhone; }
            set { _objContact.HomePhone = value; }
        }
        public string CellPhone
        {
            get { return _objContact.CellPhone; }
            set { _objContact.CellPhone = value; }
        }
        public string OtherPhone
        {
            get { return _objContact.OtherPhone; }
            set { _objContact.OtherPhone = value; }
        }
        public string Pager
        {
            get { return _objContact.Pager; }
            set { _objContact.Pager = value; }
        }
        public string Fax
        {
            get { return _objContact.Fax; }
            set { _objContact.Fax = value; }
        }
        public string Website
        {
            get { return _objContact.Website; }
            set { _objContact.Website = value; }
        }
        public string Status
        {
            get { return _objContact.Status; }
            set { _objContact.Status = value; }
        }
        public string ContactType
        {
            get { return _objContact.ContactType; }
            set { _objContact.ContactType = value; }
        }
        public string Description
        {
            get { return _objContact.Description; }
            set { _objContact.Description = value; }
        }
        /// <summary>
        /// Dates pass straight through, so an unset date on the wrapped Contact also reads as
        /// DateTime.MinValue here.
        /// </summary>
        public DateTime Date1stContact
        {
            get { return _objContact.Date1stContact; }
            set { _objContact.Date1stContact = value; }
        }
        public DateTime DateCallBack
        {
            get { return _objContact.DateCallBack; }
            set { _objContact.DateCallBack = value; }
        }
        public int AssigneeUserId
        {
            get { return _objContact.AssigneeUserId; }
            set { _objContact.AssigneeUserId = value; }
        }
        public int OwnerUserId
        {
            get { return _objContact.OwnerUserId; }
            set { _objContact.OwnerUserId = value; }
        }
        public string PrimaryAddress
        {
            get { return _objContact.PrimaryAddress; }
            set { _objContact.PrimaryAddress = value; }
        }
        public int FolderId
        {
            get { return _objContact.FolderId; }
            set { _objContact.FolderId = value; }
        }
        public string OutlookId
        {
            get { return _objContact.OutlookId; }
            set { _objContact.OutlookId = value; }
        }
        public string AssignedToName
        {
            get { return _objContact.AssignedToName; }
            set { _objContact.AssignedToName = value; }
        }
        public DateTime DateCreated
        {
            get { return _objContact.DateCreated; }
            set { _objContact.DateCreated = value; }
        }
        public DateTime DateUpdated
        {
            get { return _objContact.DateUpdated; }
            set { _objContact.DateUpdated = value; }
        }
        public string FolderName
        {
            get { return _objContact.FolderName; }
            set { _objContact.FolderName = value; }
        }
        public int ImportId
        {
            get { return _objContact.ImportId; }
            set { _objContact.ImportId = value; }
        }
        /// <summary>
        /// Count values are forwarded as stored, and the wrapper does not compute them from
        /// anything.
        /// </summary>
        public int NbrEvents
        {
            get { return _objContact.NbrEvents; }
            set { _objContact.NbrEvents = value; }
        }
        public int NbrFiles
        {
            get { return _objContact.NbrFiles; }
            set { _objContact.NbrFiles = value; }
        }
        public int NbrNotes
        {
            get { return _objContact.NbrNotes; }
            set { _objContact.NbrNotes = value; }
        }
        public string NotesDescription
        {
            get { return _objContact.NotesDescription; }
            set { _objContact.NotesDescription = value; }
        }
        public string OwnerName
        {
            get { return _objContact.OwnerName; }
            set { _objContact.OwnerName = value; }
        }
        public int ProjId
        {
            get { return _objContact.ProjId; }
            set { _objContact.ProjId = value; }
        }
        public int UpdateUserId
        {
            get { return _objContact.UpdateUserId; }
            set { _objContact.UpdateUserId = value; }
        }
        public string UserName
        {
            get { return _objContact.UserName; }
            set { _objContact.UserName = value; }
        }
        #endregion Properties
        /// <summary>
        /// Private, so outside code cannot create a wrapper without a Contact. An instance made
        /// through this constructor would hold a null reference, and every property access on it
        /// would throw.
        /// </summary>
        private ContactForUpdate()
        {
        }
        /// <summary>
        /// Stores the given reference as is, so later changes to that Contact show through this
        /// wrapper and changes made here show in it. Passing null is accepted here and fails only
        /// when a property is first used.
        /// </summary>
        public ContactForUpdate(Contact Contact)
        {
            // Assigning the reference rather than cloning the object is what makes this a live
            // view of the caller's Contact.
            _objContact = Contact;
        }
    }
}
