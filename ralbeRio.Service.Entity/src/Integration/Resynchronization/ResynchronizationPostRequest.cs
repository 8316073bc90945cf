/*
 * Triggers a resynchronization of one project mapping with POST to
 * /integration/instances/{Id}/resynchronize. The instance Id comes from the path, while the
 * internal and external project and entity identifiers and the synchronization type come from the
 * query string. Together the four identifiers pick out one mapping, matching the pairs that
 * ProjectMapping and ProjectSaveMappingEntity save. The request returns no body and is tagged with
 * EntityCode.Integration through EntityCodeSpecificRequest.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Resynchronization
{
    [DataContract]
    [Route("/integration/instances/{Id}/resynchronize", HttpMethods.Post,
        Summary = "Resynchronize project mapping",
        Notes = "The project mapping with the specified InternalProjectId, ExternalProjectId, InternalEntityId and " +
                "ExternalEntityId must exist.")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Integration)]
    public class ResynchronizationPostRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturnVoid
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }

        [DataMember(Name = "InternalProjectId", IsRequired = true)]
        [ApiMember(
            Name = "InternalProjectId",
            Description = "The numeric identifier of the internal project",
            ParameterType = RouteParameterType.Query,
            IsRequired = true)]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId", IsRequired = true)]
        [ApiMember(
            Name = "ExternalProjectId",
            Description = "The string key of the external project",
            ParameterType = RouteParameterType.Query,
            IsRequired = true)]
        public string ExternalProjectId { get; set; }

        /// <summary>
        /// The types differ from ProjectSaveMappingEntity, which holds both entity ids as strings.
        /// Here InternalEntityId stays a string while ExternalEntityId is an int, so the external
        /// entity id must be numeric for query binding to succeed.
        /// </summary>
        [DataMember(Name = "InternalEntityId", IsRequired = true)]
        [ApiMember(
            Name = "InternalEntityId",
            Description = "The string identifier of the internal entity type",
            ParameterType = RouteParameterType.Query,
            IsRequired = true)]
        public string InternalEntityId { get; set; }

        [DataMember(Name = "ExternalEntityId", IsRequired = true)]
        [ApiMember(
            Name = "ExternalEntityId",
            Description = "The numeric identifier of the external entity type",
            ParameterType = RouteParameterType.Query,
            IsRequired = true)]
        public int ExternalEntityId { get; set; }

        /// <summary>
        /// Type is a string holding one of the codes 1, 2 or 3 listed in its description: either
        /// create links for items not yet synchronized, or pick which side is the source for linked
        /// items. Nothing in this type checks the value.
        /// </summary>
        [DataMember(Name = "Type", IsRequired = true)]
        [ApiMember(
            Name = "Type",
            Description = "Type of the synchronization (1 - Create links for non-synchronized items, " +
                          "2 - Use QAComplete as source to synchronize linked items, 3 - Use Jira as source to " +
                          "synchronize linked items)",
            ParameterType = RouteParameterType.Query,
            IsRequired = true)]
        public string Type { get; set; }
    }
}
