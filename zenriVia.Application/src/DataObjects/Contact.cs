/*
 * Holds one contact record as a flat set of private fields. Each field is exposed through a
 * get/set property that stores and returns the value unchanged, with no validation, trimming or
 * change tracking. Nothing is computed: the counts NbrEvents, NbrFiles and NbrNotes, and the names
 * AssignedToName, OwnerName and FolderName, hold whatever the caller assigns. The class derives
 * from Custom, so it also carries whatever members it takes from there. No call order is needed,
 * and a new instance starts with every field at its type default.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// An instance is a plain value holder: setting one property never changes another.
    /// ContactForUpdate reads and writes these same properties through a shared reference to an
    /// instance.
    /// </summary>
    public class Contact : Custom
    {
        /// <summary>
        /// Stays 0 until assigned, since the constructor sets nothing.
        /// </summary>
        private int _ContactId;
        private string _ContactPerson;
        private string _CompanyName;
        private string _Email;
        private string _Title;
        private string _WorkPhone;
        private string _HomePhone;
        private string _CellPhone;
        private string _OtherPhone;
        private string _Pager;
        private string _Fax;
        private string _Website;
        private string _Status;
        private string _ContactType;
        private string _Description;
        /// <summary>
        /// DateTime fields cannot be null, so an unset first-contact or call-back date reads as
        /// DateTime.MinValue rather than as a missing value. Callers that need to detect "no date"
        /// must test for that value.
        /// </summary>
        private DateTime _Date1stContact;
        private DateTime _DateCallBack;
        /// <summary>
        /// User id fields default to 0 when not assigned, and this class gives 0 no special meaning
        /// of its own.
        /// </summary>
        private int _AssigneeUserId;
        private int _OwnerUserId;
        private string _PrimaryAddress;
        private int _FolderId;
        private string _OutlookId;
        private string _AssignedToName;
        private DateTime _DateCreated;
        private DateTime _DateUpdated;
        private string _FolderName;
        private int _ImportId;
        /// <summary>
        /// These counts are stored as given and are not kept in step with any list of events, files
        /// or notes, so a caller must set them.
        /// </summary>
        private int _NbrEvents;
        private int _NbrFiles;
        private int _NbrNotes;
        private string _NotesDescription;
        private string _OwnerName;
        private int _ProjId;
        private int _UpdateUserId;
        private string _UserName;
        /// <summary>
        /// This is used in Contact Management.
        /// </summary>
        public Contact()
        {
        }

        public int ContactId
        {
            get { return _ContactId; }
            set { _ContactId = value; }
        }
        /// <summary>
        /// String properties return null, not an empty string, until they are assigned.
        /// </summary>
        public string ContactPerson
        {
            get { return _ContactPerson; }
            set { _ContactPerson = value; }
        }
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string WorkPhone
        {
            get { return _WorkPhone; }
            set { _WorkPhone = value; }
        }
        public string HomePhone
        {
            get { return _HomePhone; }
            set { _HomePhone = value; }
        }
        public string CellPhone
        {
            get { return _CellPhone; }
            set { _CellPhone = value; }
        }
        public string OtherPhone
        {
            get { return _OtherPhone; }
            set { _OtherPhone = value; }
        }
        public string Pager
        {
            get { return _Pager; }
            set { _Pager = value; }
        }
        public string Fax
        {
            get { return _Fax; }
            set { _Fax = value; }
        }
        public string Website
        {
            get { return _Website; }
            set { _Website = value; }
        }
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string ContactType
        {
            get { return _ContactType; }
            set { _ContactType = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public DateTime Date1stContact
        {
            get { return _Date1stContact; }
            set { _Date1stContact = value; }
        }
        public DateTime DateCallBack
        {
            get { return _DateCallBack; }
            set { _DateCallBack = value; }
        }
        public int AssigneeUserId
        {
            get { return _AssigneeUserId; }
            set { _AssigneeUserId = value; }
        }
        public int OwnerUserId
        {
            get { return _OwnerUserId; }
            set { _OwnerUserId = value; }
        }
        public string PrimaryAddress
        {
            get { return _PrimaryAddress; }
            set { _PrimaryAddress = value; }
        }
        public int FolderId
        {
            get { return _FolderId; }
            set { _FolderId = value; }
        }
        public string OutlookId
        {
            get { return _OutlookId; }
            set { _OutlookId = value; }
        }
        public string AssignedToName
        {
            get { return _AssignedToName; }
            set { _AssignedToName = value; }
        }
        /// <summary>
        /// Neither date is stamped automatically. Both stay at DateTime.MinValue unless a caller
        /// sets them, and setting one does not touch the other.
        /// </summary>
        public DateTime DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }
        public DateTime DateUpdated
        {
            get { return _DateUpdated; }
            set { _DateUpdated = value; }
        }
        public string FolderName
        {
            get { return _FolderName; }
            set { _FolderName = value; }
        }
        public int ImportId
        {
            get { return _ImportId; }
            set { _ImportId = value; }
        }
        public int NbrEvents
        {
            get { return _NbrEvents; }
            set { _NbrEvents = value; }
        }
        public int NbrFiles
        {
            get { return _NbrFiles; }
            set { _NbrFiles = value; }
        }
        public int NbrNotes
        {
            get { return _NbrNotes; }
            set { _NbrNotes = value; }
        }
        public string NotesDescription
        {
            get { return _NotesDescription; }
            set { _NotesDescription = value; }
        }
        public string OwnerName
        {
            get { return _OwnerName; }
            set { _OwnerName = value; }
        }
        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }
        public int UpdateUserId
        {
            get { return _UpdateUserId; }
            set { _UpdateUserId = value; }
        }
        /// <summary>
        /// Stored independently of OwnerName and AssignedToName, and nothing here links these
        /// strings to OwnerUserId or AssigneeUserId.
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    }
}
