/*
 * Holds the GET request that lists the custom fields of one list manager, together with the two
 * response types used by it and by the single-field requests. ListCustomFieldGetRequest declares
 * ListCustomFieldResponseCollection as its return type. That collection pairs
 * CollectionResponseMetadata with a list of ListCustomFieldResponseSingle, the same single type
 * that the GET-by-id, POST and PATCH requests return.
 */
namespace ralbeRio.Service.Entity.UI.ListCustomField
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;

    /// <summary>
    /// Routed on the same path as the POST request, so the HTTP verb decides between listing and
    /// adding.
    /// </summary>
    [DataContract]
    [Api(Description = "List Custom field service")]
    [Route(
        "/ui/projects/{ProjectId}/listmanager/{ListManagerId}/customfields", "GET",
        Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListCustomFieldGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<ListCustomFieldResponseCollection>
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
    }

    [DataContract]
    [Api]
    public class ListCustomFieldResponseCollection : IResponseDto
    {
        /// <summary>
        /// Metadata uses the shared CollectionResponseMetadata type, which
        /// ResponseListManagerCollection also uses, so both collection responses have the same
        /// Metadata-plus-Results shape.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of custom fields")]
        public List<ListCustomFieldResponseSingle> Results { get; set; }
    }

    /// <summary>
    /// Read model for one list custom field. The GET-by-id, POST and PATCH requests return it, and
    /// it is the element type of the collection's Results. It adds DateCreated, which no request in
    /// this folder carries.
    /// </summary>
    public class ListCustomFieldResponseSingle : IResponseDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }

        /// <summary>
        /// FieldNumber and PositionOnEdit are typed short here, while the post and patch requests
        /// carry them as int.
        /// </summary>
        [DataMember(Name = "FieldNumber")]
        [Description("FieldNumber")]
        public short FieldNumber { get; set; }

        [DataMember(Name = "PositionOnEdit")]
        [Description("PositionOnEdit")]
        public short PositionOnEdit { get; set; }

        [DataMember(Name = "FieldName")]
        [Description("FieldName")]
        public string FieldName { get; set; }

        [DataMember(Name = "ListFieldType")]
        [Description("ListFieldType")]
        public string ListFieldType { get; set; }

        [DataMember(Name = "FieldSize")]
        [Description("FieldSize")]
        public int FieldSize { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsRequired { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsOnListing { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsOnEdit { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("IsRequired")]
        public bool IsLocked { get; set; }

        /// <summary>
        /// DateCreated is a non-nullable DateTime, so if a handler leaves it unset it serializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("DateCreated")]
        public DateTime DateCreated { get; set; }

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
        public bool SortValues { get; set; }

        [DataMember(Name = "CustomSql")]
        [Description("CustomSql")]
        public string CustomSql { get; set; }

        /// <summary>
        /// Unlike in the patch request, these bounds are non-nullable decimals, so each serializes
        /// as 0 when left unset.
        /// </summary>
        [DataMember(Name = "MinValue")]
        [Description("MinValue")]
        public decimal MinValue { get; set; }

        [DataMember(Name = "MaxValue")]
        [Description("MaxValue")]
        public decimal MaxValue { get; set; }
    }
}
