/*
 * Describes an attachment record as a DataContract with no behavior of its own: identifiers, file
 * names, descriptive text, creation and update times and the updating user. Only properties marked
 * with DataMember are serialized, under their explicit Name values. None of them sets Order, so
 * DataContractSerializer writes them in alphabetical order rather than declaration order.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using System;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DataObjects
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Attachment : ISoapObject
    {
		[DataMember(Name = "AttachmentId")]
        public int AttachmentId
        {
            get;
            set;
        }

		[DataMember(Name = "FKId")]
        public int FKId
        {
            get;
            set;      
        }

		[DataMember(Name = "EntityCode")]
        public string EntityCode
        {
            get;
            set;      
        }

		[DataMember(Name = "AttachmentTypeCode")]
        public string AttachmentTypeCode
        {
            get;
            set;      
        }

		[DataMember(Name = "Seq")]
        public int Seq
        {
            get;
            set;      
        }

		[DataMember(Name = "FileName")]
        public string FileName
        {
            get;
            set;      
        }

		[DataMember(Name = "FileNameZipped")]
        public string FileNameZipped
        {
            get;
            set;      
        }

		[DataMember(Name = "Title")]
        public string Title
        {
            get;
            set;      
        }

		[DataMember(Name = "Comments")]
        public string Comments
        {
            get;
            set;      
        }

		[DataMember(Name = "FileFormatCode")]
        public string FileFormatCode
        {
            get;
            set;      
        }

		/// <summary>
		/// DateCreated and DateUpdated are non-nullable, so a value that is never set is carried as
		/// DateTime.MinValue and is not omitted.
		/// </summary>
		[DataMember(Name = "DateCreated")]
        public DateTime DateCreated
        {
            get;
            set;      
        }

		[DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated
        {
            get;
            set;      
        }

		/// <summary>
		/// UpdateUserId and UserName are independent members, and nothing here keeps them
		/// consistent with each other.
		/// </summary>
		[DataMember(Name = "UpdateUserId")]
        public int UpdateUserId
        {
            get;
            set;      
        }
        
        [DataMember(Name = "UserName")]
        public string UserName
        {
            get;
            set;
        }

		[DataMember(Name = "ProjId")]
        public int ProjId
        {
            get;
            set;      
        }

		/// <summary>
		/// OriginalId is the only nullable member, so callers can tell a missing value (null) apart
		/// from zero, which is the default of the other int fields when unset.
		/// </summary>
		[DataMember(Name = "OriginalId")]
        public Nullable<int> OriginalId
        {
            get;
            set;      
        }      
    }
}
