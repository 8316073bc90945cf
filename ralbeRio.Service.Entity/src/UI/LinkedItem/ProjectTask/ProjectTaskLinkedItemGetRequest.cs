/*
 * Describes a paged, filtered read of the links attached to one project task. ProjectId and Id
 * come from the route path, while Offset, Limit and Filter are optional query parameters.
 * IReturn<ResponseLinkedItemCollection> tells typed clients the response type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/linkeditems", "GET", Summary = "Returns the list of links of the specified project task", Notes = "The project with the specified ID must exist. The project task with the specified ID must exist. The authenticating user must have the Read privilege for the ProjectTasks that contains the link.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the project task whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so an omitted Offset arrives as null instead of 0, which lets the handler tell
        /// "not given" apart from "skip none".
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Works with Offset as a window: Offset=20 and Limit=10 ask for at most ten links after
        /// skipping the first twenty, that is, the 21st to the 30th.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Left null when the query string has no Filter value.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
