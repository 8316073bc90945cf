/*
 * Request and response DTOs for reading and replacing an integration instance's field mappings. A
 * GET on /integration/instances/{Id}/fieldmapping returns
 * ResponseInstancesByIdFieldMappingCollection, a list of InstancesByIdFieldMappingResponse with
 * error flags. A PUT on the same path sends InstancesByIdFieldMappingPutRequest, with project and
 * entity IDs, file sync settings and the Mapping list, and returns nothing. ServiceStack tells the
 * two apart by HTTP verb, and both take the instance Guid from {Id}.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route(
    "/integration/instances/{Id}/fieldmapping",
    "GET",
    Summary = "Returns a list of field mapping of the specified instance",
    Notes = "The instance with the specified ID must exist. The authenticating user must have the Read privilege for the instance.")]
    public class InstancesByIdFieldMappingGetRequest :
        IRequestDto,
        IEntityIdSpecificDto<Guid>,
        IReturn<ResponseInstancesByIdFieldMappingCollection>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Query filter typed int. An omitted value arrives as 0, whereas the string filters below
        /// arrive as null.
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

        [DataMember(Name = "ExternalEntityId")]
        [ApiMember(Name = "ExternalEntityId", Description = "The unique identifier of the external entity", ParameterType = "query", IsRequired = false)]
        public string ExternalEntityId { get; set; }
    }

    /// <summary>
    /// Shares its route with the GET request above and is chosen by the PUT verb. IReturnVoid means
    /// the caller gets no response body.
    /// </summary>
    [DataContract]
    [Api]
    [Route(
    "/integration/instances/{Id}/fieldmapping",
    "PUT",
    Summary = "Updates the fields of an field mapping",
    Notes = "The instance with the specified ID must exist. The authenticating user must have the Update privilege for the instance.")]
    public class InstancesByIdFieldMappingPutRequest :
        IRequestDto,
        IReturnVoid,
        IEntityIdSpecificDto<Guid>
    {
        /// <summary>
        /// Members without an ApiMember path or query setting are read from the request body. For
        /// PUT /integration/instances/{guid}/fieldmapping with {"InternalProjectId":5}, only Id
        /// comes from the URL.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "InternalEntityId")]
        [Description("The unique identifier of the internal entity")]
        public string InternalEntityId { get; set; }

        [DataMember(Name = "ExternalEntityId")]
        [Description("The unique identifier of the external entity")]
        public string ExternalEntityId { get; set; }

        /// <summary>
        /// Turns file synchronisation on or off for this mapping. It is a plain bool, so an omitted
        /// value means false.
        /// </summary>
        [DataMember(Name = "SynchFiles")]
        [Description("Specifies whether the files are synchronise")]
        public bool SynchFiles { get; set; }

        /// <summary>
        /// The limit of file size as an int. An omitted value reads as 0.
        /// </summary>
        [DataMember(Name = "FilesizeLimit")]
        [Description("The limit of file size")]
        public int FilesizeLimit { get; set; }

        /// <summary>
        /// The field mappings to store, each a FieldMappingEntity with its optional lookups.
        /// </summary>
        [DataMember(Name = "Mapping")]
        [Description("An array of mapping")]
        public List<FieldMappingEntity> Mapping { get; set; }

        /// <summary>
        /// Declared last but bound from the {Id} path segment, not from the body, so its position
        /// among the members does not matter.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// One field mapping as read back. It mirrors the PUT body and adds Name, Description and
    /// LastSyncTime.
    /// </summary>
    [DataContract]
    [Api]
    public class InstancesByIdFieldMappingResponse : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("The name of mapping")]
        public string Name { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of mapping")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable, so a mapping that has no sync time can report null.
        /// </summary>
        [DataMember(Name = "LastSyncTime")]
        public DateTimeOffset? LastSyncTime { get; set; }

        [DataMember(Name = "SynchFiles")]
        [Description("Specifies whether the files are synchronise")]
        public bool SynchFiles { get; set; }

        [DataMember(Name = "FilesizeLimit")]
        [Description("The limit of file size")]
        public int FilesizeLimit { get; set; }

        /// <summary>
        /// A string here, although the GET filter and the PUT body both type InternalProjectId as
        /// int. Clients must convert between the two forms.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public string InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "InternalEntityId")]
        [Description("The unique identifier of the internal entity")]
        public string InternalEntityId { get; set; }

        [DataMember(Name = "ExternalEntityId")]
        [Description("The unique identifier of the external entity")]
        public string ExternalEntityId { get; set; }

        [DataMember(Name = "Mapping")]
        [Description("An array of mapping")]
        public List<FieldMappingEntity> Mapping { get; set; }
    }

    /// <summary>
    /// Reply to InstancesByIdFieldMappingGetRequest. Metadata and Results are marked IsRequired,
    /// while HasErrors and Errors are optional.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseInstancesByIdFieldMappingCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of field mapping")]
        public List<InstancesByIdFieldMappingResponse> Results { get; set; }

        /// <summary>
        /// Set independently of Errors. Nothing here derives one from the other, so both must be
        /// filled together.
        /// </summary>
        [DataMember(Name = "HasErrors")]
        [Description("HasErrors")]
        public bool HasErrors { get; set; }

        [DataMember(Name = "Errors")]
        [Description("Errors")]
        public string[] Errors { get; set; }
    }
}
