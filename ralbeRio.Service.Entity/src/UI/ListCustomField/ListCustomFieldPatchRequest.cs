/*
 * PATCH request that updates one list custom field. Like the GET-by-id and DELETE requests, it is
 * addressed by project, list manager and field Id from the path. Apart from those three keys,
 * every value type here is nullable, so a member the client omits arrives as null instead of 0 or
 * false, which lets a handler tell "not sent" from a real zero or false. The declared response
 * type is ListCustomFieldResponseSingle.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields/{Id}", "PATCH",
        Summary = "Update list custom field")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldPatchRequest : IRequestPatch<int>, IProjectSpecificDto, IListManagerIdDto, IReturn<ListCustomFieldResponseSingle>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The ID of the custom field to update",
            ParameterType = "path",
            IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ProjectId",
            Description = "The ID of the project to which the custom field belongs",
            ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(
            Name = "ListManagerId",
            Description = "ListManager Id",
            ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        /// <summary>
        /// PositionOnEdit is nullable here but a plain int on the post request. A create therefore
        /// always carries a position, 0 when omitted, while a patch can leave it out.
        /// </summary>
        [DataMember(Name = "PositionOnEdit")]
        [Description("PositionOnEdit")]
        public int? PositionOnEdit { get; set; }

        [DataMember(Name = "FieldName")]
        [Description("FieldName")]
        public string FieldName { get; set; }

        [DataMember(Name = "ListFieldType")]
        [Description("ListFieldType")]
        public string ListFieldType { get; set; }

        [DataMember(Name = "FieldSize")]
        [Description("FieldSize")]
        public int? FieldSize { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool? IsRequired { get; set; }

        [DataMember(Name = "Values")]
        [Description("Values")]
        public string Values { get; set; }

        [DataMember(Name = "SortValues")]
        [Description("SortValues")]
        public bool? SortValues { get; set; }

        /// <summary>
        /// CustomSql, like Values, DefaultValue and the other strings, is a plain string. An
        /// omitted member and an explicit JSON null both arrive as null, so this type cannot tell
        /// them apart.
        /// </summary>
        [DataMember(Name = "CustomSql")]
        [Description("CustomSql")]
        public string CustomSql { get; set; }

        [DataMember(Name = "TargetScreen")]
        [Description("TargetScreen")]
        public string TargetScreen { get; set; }

        [DataMember(Name = "TargetField")]
        [Description("TargetField")]
        public string TargetField { get; set; }

        [DataMember(Name = "IsLocked")]
        [Description("IsLocked")]
        public bool? IsLocked { get; set; }

        [DataMember(Name = "IsOnListing")]
        [Description("IsOnListing")]
        public bool? IsOnListing { get; set; }

        [DataMember(Name = "IsOnEdit")]
        [Description("IsOnEdit")]
        public bool? IsOnEdit { get; set; }

        [DataMember(Name = "DefaultValue")]
        [Description("DefaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// MinValue and MaxValue are nullable decimals, and this type does no check that MinValue
        /// is at most MaxValue.
        /// </summary>
        [DataMember(Name = "MinValue")]
        [Description("MinValue")]
        public decimal? MinValue { get; set; }

        [DataMember(Name = "MaxValue")]
        [Description("MaxValue")]
        public decimal? MaxValue { get; set; }
    }
}
