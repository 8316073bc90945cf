/*
 * Saves an instance's mapping with PATCH to /integration/instances/{Id}/savemapping. The body
 * nests ProjectMapping, then ProjectSaveMappingEntity, then FieldMapping, FieldMappingItem and
 * FieldLookup, alongside a flat list of UserMapping pairs. No reply body is declared, and the
 * request is tagged with EntityCode.Integration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Route("/integration/instances/{Id}/savemapping", HttpMethods.Patch,
        Summary = "Updates the specified fields of mapping",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Update " +
                "privilege for the instance.")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Integration)]
    public class SaveMappingPatchRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturnVoid
    {
        /// <summary>
        /// Neither list is required, so a body can send only project mappings or only user
        /// mappings; an omitted list deserializes as null.
        /// </summary>
        [DataMember(Name = "ProjectMapping")]
        [Description("An array of project mapping")]
        public List<ProjectMapping> ProjectMapping { get; set; }

        [DataMember(Name = "UserMapping")]
        [Description("An array of user mapping")]
        public List<UserMapping> UserMapping { get; set; }
        
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }
    }
}
