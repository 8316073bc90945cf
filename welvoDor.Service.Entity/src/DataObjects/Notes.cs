/*
 * A data contract for one note record, with every member serialized under its property name. Ids
 * and Seq are ints and dates are non-nullable, so unset ones go out as 0 and DateTime.MinValue.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "FKId")]
        public int FKId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NotesId")]
        public int NotesId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NotesTypeCode")]
        public string NotesTypeCode { get; set; }

        /// <summary>
        /// An int with no ordering or uniqueness enforced here, so two notes may carry the same
        /// Seq.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Seq")]
        public int Seq { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Nullable, unlike the other ids, so a note with no OriginalId is sent as null and stays
        /// distinguishable from an OriginalId of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }

    }
}
