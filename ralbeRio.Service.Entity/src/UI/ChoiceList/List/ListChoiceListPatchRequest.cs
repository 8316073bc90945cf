/*
 * Request DTO for updating list choice lists. It is scoped by both a project and a list manager,
 * and both values are taken from the URL.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.List
{
    /// <summary>
    /// Implements IListManagerIdDto and IProjectSpecificDto, so it carries two path ids on top of
    /// ChoiceListPatchRequestBase.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/choicelist", "PATCH", Summary = "Updates choice lists")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListChoiceListPatchRequest : ChoiceListPatchRequestBase, IListManagerIdDto, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from {ListManagerId}; the list manager whose lists change.
        /// </summary>
        [ApiMember(Name = "ListManagerId", Description = "ListManagerId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Bound from {ProjectId}; the owning project.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
