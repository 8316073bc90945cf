/*
 * A data contract for one logged error or event row. Every member serializes under its own
 * property name, and nothing here fills in or checks the values.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class DbLog : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "SeverityCode")]
        public string SeverityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ErrSource")]
        public string ErrSource { get; set; }

        /// <summary>
        /// An int, so an error number that is never set serializes as 0 and cannot be told apart
        /// from a real error number of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ErrNumber")]
        public int ErrNumber { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AppCode")]
        public string AppCode { get; set; }

        /// <summary>
        /// Non-nullable, so when it is never set it carries DateTime.MinValue instead of being left
        /// out.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserId")]
        public int UserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName")]
        public string UserName { get; set; }

    }
}
