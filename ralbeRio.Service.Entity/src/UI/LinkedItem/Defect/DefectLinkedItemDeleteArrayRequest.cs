/*
 * Request DTO that ServiceStack binds to a POST on the removebatch route, so several links on one
 * defect can be removed in one call. ProjectId and Id come from the route segments. LinkIds comes
 * from the body, and IsSequentialRequest comes from the query string. IReturnVoid declares that
 * the call returns no response body. The EntityCodeSpecificRequest attribute marks the request as
 * defect-specific.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Defect
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    using ZALNETIA.Common.Constants;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/{Id}/linkeditems/removebatch", "POST" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember( Name = "ProjectId", IsRequired = true )]
        [ApiMember( Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true )]
        public int ProjectId { get; set; }

        [DataMember( Name = "Id", IsRequired = true )]
        [ApiMember( Name = "Id", Description = "The ID of the defect whose links you want to get", ParameterType = "path", IsRequired = true )]
        public int Id { get; set; }

        /// <summary>
        /// The links to remove go in this array rather than in the path, because the batch route
        /// carries only the project and defect IDs.
        /// </summary>
        [DataMember( Name = "LinkIds", IsRequired = true )]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// This flag is optional, unlike the other members, and is false when the query string
        /// leaves it out.
        /// </summary>
        [DataMember( Name = "IsSequentialRequest" )]
        [ApiMember( Name = "IsSequentialRequest", ParameterType = "query" )]
        public bool IsSequentialRequest { get; set; }
    }
}
