/*
 * POST request that adds a custom field to one list manager, with ProjectId and ListManagerId
 * bound from the path and the field definition in the body. Unlike in the patch request, every
 * value type here is non-nullable, so an omitted number becomes 0 and an omitted flag becomes
 * false, while strings stay null. It carries no Id, but its declared response type,
 * ListCustomFieldResponseSingle, does.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    /// <summary>
    /// The route ends at customfields with no {Id} segment. The GET list request uses the same
    /// path, so the verb picks between listing and adding.
    /// </summary>
    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields", "POST",
        Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldPostRequest : IRequestPost, IProjectSpecificDto, IListManagerIdDto, IReturn<ListCustomFieldResponseSingle>
    {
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
        /// FieldNumber comes from the client on create and is absent from the patch request, so in
        /// this folder it can be set only through this request.
        /// </summary>
        [DataMember(Name = "FieldNumber")]
        [Description("FieldNumber")]
        public int FieldNumber { get; set; }

        [DataMember(Name = "PositionOnEdit")]
        [Description("PositionOnEdit")]
        public int PositionOnEdit { get; set; }

        [DataMember(Name = "FieldName")]
        [Description("FieldName")]
        public string FieldName { get; set; }

        [DataMember(Name = "ListFieldType")]
        [Description("ListFieldType")]
        public string ListFieldType { get; set; }

        /// <summary>
        /// FieldSize defaults to 0 when omitted, and this type does no range checking on it.
        /// </summary>
        [DataMember(Name = "FieldSize")]
        [Description("FieldSize")]
        public int FieldSize { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsRequired { get; set; }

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

        [DataMember(Name = "IsLocked")]
        [Description("IsLocked")]
        public bool IsLocked { get; set; }

        [DataMember(Name = "IsOnListing")]
        [Description("IsOnListing")]
        public bool IsOnListing { get; set; }

        [DataMember(Name = "IsOnEdit")]
        [Description("IsOnEdit")]
        public bool IsOnEdit { get; set; }

        [DataMember(Name = "DefaultValue")]
        [Description("DefaultValue")]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Both bounds default to 0 when omitted, so a body that leaves out both sends MinValue 0
        /// and MaxValue 0.
        /// </summary>
        [DataMember(Name = "MinValue")]
        [Description("MinValue")]
        public decimal MinValue { get; set; }

        [DataMember(Name = "MaxValue")]
        [Description("MaxValue")]
        public decimal MaxValue { get; set; }
    }
}
