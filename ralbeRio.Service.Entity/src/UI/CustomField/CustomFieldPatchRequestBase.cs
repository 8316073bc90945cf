/*
 * Shared body for updating one custom field: the field id comes from the path and every other
 * member is optional. Nullable value types let a request tell a member that was left out (null)
 * apart from one set to 0 or false, and the reply is the field as CustomFieldResponseSingle.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    /// <summary>
    /// Has no ProjectId or IProjectSpecificDto; the test patch subclass adds both, so the project
    /// comes from each concrete route.
    /// </summary>
    public class CustomFieldPatchRequestBase : IRequestDto, IEntityIdSpecificDto<int>, IReturn<CustomFieldResponseSingle>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the custom field you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Example: a body that sets only FieldName leaves FieldNumber, FieldSize and every flag
        /// null, and the other strings null as well.
        /// </summary>
        [DataMember(Name = "FieldNumber")]
        [Description("FieldNumber")]
        public int? FieldNumber { get; set; }

        [DataMember(Name = "FieldName")]
        [Description("FieldName")]
        public string FieldName { get; set; }

        [DataMember(Name = "FieldType")]
        [Description("FieldType")]
        public string FieldType { get; set; }

        [DataMember(Name = "FieldSize")]
        [Description("FieldSize")]
        public int? FieldSize { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool? IsRequired { get; set; }

        [DataMember(Name = "ShowOnRunScreen")]
        [Description("ShowOnRunScreen")]
        public bool? ShowOnRunScreen { get; set; }

        [DataMember(Name = "IsRequiredOnRunScreen")]
        [Description("IsRequiredOnRunScreen")]
        public bool? IsRequiredOnRunScreen { get; set; }

        [DataMember(Name = "Values")]
        [Description("Values")]
        public string Values { get; set; }

        [DataMember(Name = "SortValues")]
        [Description("SortValues")]
        public bool? SortValues { get; set; }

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
