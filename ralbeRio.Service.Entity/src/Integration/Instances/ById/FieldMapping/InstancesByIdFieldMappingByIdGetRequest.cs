/*
 * GET request for one field mapping of an integration instance. The instance's Guid Id and the
 * mapping's Guid MappingId come from the path, and optional project and entity filters come from
 * the query string. The reply is InstancesByIdFieldMappingResponse. The file also defines the
 * mapping shapes: FieldMappingEntity pairs an internal field with an external one and its type and
 * holds a list of FieldLookupEntity items. Each FieldLookupEntity maps an internal value to an
 * external one. The mapping PUT request and response reuse these shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route(
    "/integration/instances/{Id}/fieldmapping/{MappingId}",
    "GET",
    Summary = "Returns a list of fields of the specified mapping",
    Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance.")]
    public class InstancesByIdFieldMappingByIdGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<InstancesByIdFieldMappingResponse>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(Name = "MappingId", IsRequired = true)]
        [ApiMember(Name = "MappingId", Description = "The unique identifier of the mapping", ParameterType = "path", IsRequired = true)]
        public Guid MappingId { get; set; }

        /// <summary>
        /// The only int among the four query filters. Leaving it out of the query yields 0, while
        /// the three string filters stay null.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [ApiMember(Name = "InternalProjectId", Description = "The unique identifier of the internal project", ParameterType = "query", IsRequired = false)]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [ApiMember(Name = "ExternalProjectId", Description = "The unique identifier of the external project", ParameterType = "query", IsRequired = false)]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "InternalEntityId")]
        [ApiMember(Name = "InternalEntityId", Description = "The unique identifier of the internal entity", ParameterType = "query", IsRequired = false)]
        public string InternalEntityId { get; set; }

        /// <summary>
        /// Like the other query filters, it is optional and can be combined with them, as in
        /// ?InternalProjectId=5&amp;ExternalEntityId=bug.
        /// </summary>
        [DataMember(Name = "ExternalEntityId")]
        [ApiMember(Name = "ExternalEntityId", Description = "The unique identifier of the external entity", ParameterType = "query", IsRequired = false)]
        public string ExternalEntityId { get; set; }
    }

    /// <summary>
    /// Element of FieldMappingEntity.FieldLookups. It implements IRequestDto but has no route, so
    /// it only ever travels nested.
    /// </summary>
    [DataContract]
    [Api]
    public class FieldLookupEntity : IRequestDto
    {
        [DataMember(Name = "InternalValue")]
        [Description("The internal value of field lookup")]
        public string InternalValue { get; set; }

        [DataMember(Name = "ExternalValue")]
        [Description("The external value of field lookup")]
        public string ExternalValue { get; set; }
    }

    /// <summary>
    /// Implements IResponseDto, yet it also arrives in the body of
    /// InstancesByIdFieldMappingPutRequest.Mapping, so it carries mappings in both directions.
    /// </summary>
    [DataContract]
    [Api]
    public class FieldMappingEntity : IResponseDto
    {
        [DataMember(Name = "InternalField")]
        [Description("The name of internal field")]
        public string InternalField { get; set; }

        [DataMember(Name = "ExternalField")]
        [Description("The name of external field")]
        public string ExternalField { get; set; }

        /// <summary>
        /// The field type as free text. Nothing here ties it to the Type names that
        /// EntityFieldsResponse reports.
        /// </summary>
        [DataMember(Name = "FieldType")]
        [Description("The type of field")]
        public string FieldType { get; set; }

        /// <summary>
        /// For each internal value of the field, the external value it corresponds to. It is not
        /// required, so it may be null for fields without lookups.
        /// </summary>
        [DataMember(Name = "FieldLookups")]
        [Description("An array of field lookup")]
        public List<FieldLookupEntity> FieldLookups { get; set; }
    }
}
