/*
 * Holds the data of one attachment record as plain get/set properties over private fields, with no
 * checks or logic, so any value, null strings included, is stored as given. Each property reads
 * and writes only its own field. AttachmentForUpdate wraps an instance and forwards most of these
 * properties to it, so edits made through that wrapper land here.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class Attachment
    {
        private int _AttachmentId;
        private int _FKId;
        private string _EntityCode;
        private string _AttachmentTypeCode;
        private int _Seq;
        private string _FileName;
        /// <summary>
        /// FileNameZipped is stored separately from FileName; nothing here keeps the two in step.
        /// </summary>
        private string _FileNameZipped;
        private string _Title;
        private string _Comments;
        private string _FileFormatCode;
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DateCreated;
        private DateTime _DateUpdated;
        private int _UpdateUserId;
        private string _UserName;
        private int _ProjId;
        /// <summary>
        /// Nullable, unlike the other ints, so an unset source can be told apart from id 0; every
        /// other int here defaults to 0 when unset.
        /// </summary>
        private int? _OriginalId;

        /// <summary>
        /// Leaves every field at its default: null strings, 0 ints, DateTime.MinValue dates and a
        /// null OriginalId.
        /// </summary>
        public Attachment()
        {
        }

        public int AttachmentId
        {
            set { _AttachmentId = value; }
            get { return _AttachmentId; }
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

        public string AttachmentTypeCode
        {
            set { _AttachmentTypeCode = value; }
            get { return _AttachmentTypeCode; }
        }

        public int Seq
        {
            set { _Seq = value; }
            get { return _Seq; }
        }

        public string FileName
        {
            set { _FileName = value; }
            get { return _FileName; }
        }

        public string FileNameZipped
        {
            set { _FileNameZipped = value; }
            get { return _FileNameZipped; }
        }

        public string Title
        {
            set { _Title = value; }
            get { return _Title; }
        }

        public string Comments
        {
            set { _Comments = value; }
            get { return _Comments; }
        }

        /// <summary>
        /// file type (e.g. "doc" , "Pdf" , "Zip", "JPEG")
        /// </summary>
        public string FileFormatCode
        {
            set { _FileFormatCode = value; }
            get { return _FileFormatCode; }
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

        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }

        /// <summary>
        /// If not null - specifies the attachment this attachment was cloned from.
        /// </summary>
        public int? OriginalId
        {
            get { return _OriginalId; }
            set { _OriginalId = value; }
        }
    }
}
