/*
 * Exposes an Attachment through pass-through properties: each getter reads, and each setter
 * writes, the matching property of the one wrapped instance. No copy is made, so changes show up
 * at once in that Attachment and in anything else that holds it. Every Attachment property is
 * forwarded except OriginalId, which cannot be read or set through this type. The wrapper keeps no
 * state of its own beyond the reference.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class AttachmentForUpdate
    {
        /// <summary>
        /// Set only by the public constructor and never replaced; if it is null, every property
        /// access throws NullReferenceException.
        /// </summary>
        private Attachment _objAttachment;

        public int AttachmentId
        {
            get
            {
                return _objAttachment.AttachmentId;
            }

            set
            {
                // Writes straight into the wrapped Attachment; there is no change tracking, so the
                // previous value is lost.
                _objAttachment.AttachmentId = value;
            }
        }

        public int FKId
        {
            get
            {
                return _objAttachment.FKId;
            }

            set
            {
                _objAttachment.FKId = value;
            }
        }

        public string EntityCode
        {
            get
            {
                return _objAttachment.EntityCode;
            }

            set
            {
                _objAttachment.EntityCode = value;
            }
        }


        public string AttachmentTypeCode
        {
            get
            {
                return _objAttachment.AttachmentTypeCode;
            }

            set
            {
                _objAttachment.AttachmentTypeCode = value;
            }
        }


        public int Seq
        {
            get
            {
                return _objAttachment.Seq;
            }

            set
            {
                _objAttachment.Seq = value;
            }
        }


        public string FileName
        {
            get
            {
                return _objAttachment.FileName;
            }

            set
            {
                _objAttachment.FileName = value;
            }
        }


        public string FileNameZipped
        {
            get
            {
                return _objAttachment.FileNameZipped;
            }

            set
            {
                _objAttachment.FileNameZipped = value;
            }
        }


        public string Title
        {
            get
            {
                return _objAttachment.Title;
            }

            set
            {
                _objAttachment.Title = value;
            }
        }


        public string Comments
        {
            get
            {
                return _objAttachment.Comments;
            }

            set
            {
                _objAttachment.Comments = value;
            }
        }


        public string FileFormatCode
        {
            get
            {
                return _objAttachment.FileFormatCode;
            }

            set
            {
                _objAttachment.FileFormatCode = value;
            }
        }


        public DateTime DateCreated
        {
            get
            {
                return _objAttachment.DateCreated;
            }

            set
            {
                // Dates pass through unchanged; no timestamp is set automatically on write.
                _objAttachment.DateCreated = value;
            }
        }

        public DateTime DateUpdated
        {
            get
            {
                return _objAttachment.DateUpdated;
            }

            set
            {
                _objAttachment.DateUpdated = value;
            }
        }

        public int UpdateUserId
        {
            get
            {
                return _objAttachment.UpdateUserId;
            }

            set
            {
                _objAttachment.UpdateUserId = value;
            }
        }

		public string UserName
		{
			get
			{
				return _objAttachment.UserName;
			}

			set
			{
				_objAttachment.UserName = value;
			}
		}

		public int ProjId
		{
			get
			{
				return _objAttachment.ProjId;
			}

			set
			{
				_objAttachment.ProjId = value;
			}
		}

        /// <summary>
        /// Leaves the wrapped reference null, so an instance made this way fails on its first
        /// property access; code outside this class cannot call it.
        /// </summary>
        private AttachmentForUpdate()
        {
        }

        /// <summary>
        /// Stores the given reference as is, with no null check and no copy, so the caller and the
        /// wrapper share one Attachment.
        /// </summary>
        public AttachmentForUpdate(Attachment Attachment)
        {
            _objAttachment = Attachment;
        }
    }
}
