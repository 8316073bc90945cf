/*
 * Describes an audit entry as a DataContract with no logic: a Title, an OldValue and NewValue
 * pair, a Description, the project and the updating user. It shares FKId, EntityCode, ProjId,
 * UpdateUserId and UserName with Attachment under the same namespace.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using System;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DataObjects
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Audit : ISoapObject
    {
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

		[DataMember(Name = "Title")]
        public string Title
        {
            get;
            set;      
        }

		/// <summary>
		/// OldValue and NewValue are strings, so a value of any other type must be converted to
		/// text before it is stored here.
		/// </summary>
		[DataMember(Name = "OldValue")]
        public string OldValue
        {
            get;
            set;      
        }

		[DataMember(Name = "NewValue")]
        public string NewValue
        {
            get;
            set;      
        }

		/// <summary>
		/// Non-nullable, so a DateCreated that is never set is carried as DateTime.MinValue.
		/// </summary>
		[DataMember(Name = "DateCreated")]
        public DateTime DateCreated
        {
            get;
            set;      
        }

		[DataMember(Name = "Description")]
        public string Description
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
    }
}
