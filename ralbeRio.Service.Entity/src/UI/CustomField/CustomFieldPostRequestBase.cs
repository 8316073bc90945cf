/*
 * Shared body for adding a custom field, with CustomFieldResponseSingle as the reply. It carries
 * no Id and no project id; subclasses add the route and ProjectId.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    /// <summary>
    /// Unlike the patch body, most value members here are non-nullable, so an omitted FieldNumber
    /// or FieldSize arrives as 0 and an omitted IsRequired or SortValues as false.
    /// </summary>
    public class CustomFieldPostRequestBase : IRequestPost, IReturn<CustomFieldResponseSingle>
    {
        [DataMember(Name = "FieldNumber")]
        [Description("FieldNumber")]
        public int FieldNumber { get; set; }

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
        /// This flag and IsRequiredOnRunScreen stay nullable, so only they can be absent rather
        /// than false.
        /// </summary>
        [DataMember(Name = "ShowOnRunScreen")]
        [Description("ShowOnRunScreen")]
        public bool? ShowOnRunScreen { get; set; }

        [DataMember(Name = "IsRequiredOnRunScreen")]
        [Description("IsRequiredOnRunScreen")]
        public bool? IsRequiredOnRunScreen { get; set; }

        /// <summary>
        /// Values, CustomSql, TargetScreen and TargetField are strings and are null when omitted.
        /// </summary>
        [DataMember(Name = "Values")]
        [Description("Values")]
        public string Values { get; set; }

        [DataMember(Name = "SortValues")]
        [Description("SortValues")]
        public bool SortValues { get; set; }

        [DataMember(Name = "CustomSql")]
        [Description("CustomSql")]
        public string CustomSql { get; set; }

        [DataMember(Name = "TargetScreen")]
        [Description("TargetScreen")]
        public string TargetScreen { get; set; }

        [DataMember(Name = "TargetField")]
        [Description("TargetField")]
        public string TargetField { get; set; }
    }
}
