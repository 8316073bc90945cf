/*
 * Carries a POST request that removes several attachments from one list entry by their IDs and
 * returns no body, as IReturnVoid marks. ProjectId, ListManagerId and Id come from path segments,
 * IsSequentialRequest from the query string, and FileIds from the body.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.File.List
{
    /// <summary>
    /// The route is POST and ends in the literal segment bulkdelete. Only that last segment tells
    /// it apart from the bulkadd route on the same verb.
    /// </summary>
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/files/bulkdelete", "POST", Summary = "Removes collection of the attachments", Notes = "The project with the specified ID must exist. The entity with the specified ID must exist. The authenticating user must have the Add privilege for the Lists.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListFileBulkDeleteRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the entity belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// An omitted array deserializes as null, and duplicate IDs are passed on as sent.
        /// </summary>
        [DataMember(Name = "FileIds", IsRequired = true)]
        public int[] FileIds { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
