/*
 * Describes the POST body and path values for removing several links from one release in a single
 * call. ProjectId and Id are bound from the route placeholders, LinkIds lists the links to drop,
 * and IReturnVoid means no response DTO is declared.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    /// <summary>
    /// EntityCodeSpecificRequest marks this DTO as belonging to the release entity code; the
    /// requirement batch-delete request has the same members and differs only in route and code.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/{Id}/linkeditems/removebatch", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid, ISequentialDto
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = DataMemberName.Id, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.Id, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// It has no route placeholder and no ApiMember entry, so it is never taken from the path.
        /// </summary>
        [DataMember(Name = DataMemberName.LinkIds, IsRequired = true)]
        public int[] LinkIds { get; set; }

        /// <summary>
        /// Read from the query string; when the query leaves it out, the property keeps the bool
        /// default of false.
        /// </summary>
        [DataMember(Name = DataMemberName.IsSequentialRequest), ApiMember(ParameterType = "query", Name = DataMemberName.IsSequentialRequest)]
        public bool IsSequentialRequest { get; set; }
    }
}
