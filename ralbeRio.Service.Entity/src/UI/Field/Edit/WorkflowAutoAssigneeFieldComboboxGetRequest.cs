/*
 * GET request for the auto-assignee combobox of a workflow, tagged with EntityCode.Workflow. It is
 * scoped by the project ID in the path, plus an entity code and an optional list manager ID in the
 * query.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/workflows/editfields/autoassignee/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Workflow)]
    public class WorkflowAutoAssigneeFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Typed as EntityCode, so the query text has to convert to that type during binding,
        /// unlike the string used by the email alert column-name request.
        /// </summary>
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", Description = "EntityCode", ParameterType = "query", IsRequired = true)]
        public EntityCode EntityCode { get; set; }

        /// <summary>
        /// Explicitly optional; an omitted value binds as 0 because the property is a plain int.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [ApiMember(Name = "ListManagerId", ParameterType = "query", IsRequired = false)]
        public int ListManagerId { get; set; }
    }
}
