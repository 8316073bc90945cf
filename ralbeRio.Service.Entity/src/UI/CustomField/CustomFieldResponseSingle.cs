/*
 * Serialized view of one custom field. The get-by-id, post and patch requests return it, and
 * CustomFieldResponseCollection uses it for each item. It carries the settings the post and patch
 * bodies send, plus members those bodies lack, such as FieldRule, LookupName, audit data and
 * IsInternalUseOnly.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    [DataContract]
    [Api]
    public class CustomFieldResponseSingle : IEntityIdSpecificDto<int>, IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Held as short, while the post and patch bodies use int for the member of the same name.
        /// </summary>
        [DataMember(Name = "FieldNumber")]
        [Description("FieldNumber")]
        public short FieldNumber { get; set; }

        [DataMember(Name = "FieldName")]
        [Description("FieldName")]
        public string FieldName { get; set; }

        [DataMember(Name = "FieldType")]
        [Description("FieldType")]
        public string FieldType { get; set; }

        [DataMember(Name = "FieldSize")]
        [Description("FieldSize")]
        public int FieldSize { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsRequired { get; set; }

        /// <summary>
        /// This flag, IsRequiredOnRunScreen and SortValues are nullable, whereas IsRequired, a
        /// plain bool, is false when unset.
        /// </summary>
        [DataMember(Name = "ShowOnRunScreen")]
        [Description("ShowOnRunScreen")]
        public bool? ShowOnRunScreen { get; set; }

        [DataMember(Name = "IsRequiredOnRunScreen")]
        [Description("IsRequiredOnRunScreen")]
        public bool? IsRequiredOnRunScreen { get; set; }

        [DataMember(Name = "FieldRule")]
        [Description("FieldRule")]
        public string FieldRule { get; set; }

        [DataMember(Name = "LookupName")]
        [Description("LookupName")]
        public string LookupName { get; set; }

        /// <summary>
        /// Audit members: UpdateUserId and the two DateTime values default to 0 and
        /// DateTime.MinValue when the service leaves them unset, and UserName is a separate string.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        [Description("UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "DateCreated")]
        [Description("DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        [Description("DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Found only in the reply; neither the post nor the patch body has a member by this name.
        /// </summary>
        [DataMember(Name = "IsInternalUseOnly")]
        [Description("IsInternalUseOnly")]
        public bool IsInternalUseOnly { get; set; }

        [DataMember(Name = "UserName")]
        [Description("UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "TargetScreen")]
        [Description("TargetScreen")]
        public string TargetScreen { get; set; }

        [DataMember(Name = "TargetField")]
        [Description("TargetField")]
        public string TargetField { get; set; }

        [DataMember(Name = "Values")]
        [Description("Values")]
        public string Values { get; set; }

        [DataMember(Name = "SortValues")]
        [Description("SortValues")]
        public bool? SortValues { get; set; }

        [DataMember(Name = "CustomSql")]
        [Description("CustomSql")]
        public string CustomSql { get; set; }
    }
}
