/*
 * Request DTO that ServiceStack binds to a POST on the batch route, adding several links to one
 * defect in a single call. ProjectId and Id come from the path. The links to create arrive as an
 * array of LinkedItemPostBody in the body. IsSequentialRequest is an optional query flag.
 * IReturnVoid declares an empty response.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Defect
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.UI.LinkedItem.Common;

    using ServiceStack.ServiceHost;

    using ZALNETIA.Common.Constants;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/{Id}/linkeditems/batch", "POST" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemPostArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember( Name = "ProjectId", IsRequired = true )]
        [ApiMember( Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true )]
        public int ProjectId { get; set; }

        [DataMember( Name = "Id", IsRequired = true )]
        [ApiMember( Name = "Id", Description = "The ID of the defect whose links you want to get", ParameterType = "path", IsRequired = true )]
        public int Id { get; set; }

        [DataMember( Name = "IsSequentialRequest" )]
        [ApiMember( Name = "IsSequentialRequest", ParameterType = "query" )]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Unlike LinkIds on the removal request, this array is not marked IsRequired. Each entry
        /// uses the shared LinkedItemPostBody shape from the Common namespace.
        /// </summary>
        [DataMember( Name = "Items" )]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
