/*
 * Shared request for the editor workflow, carrying the project id from the path and a list of
 * workflow values from the query string. Subclasses add the route, and the reply type is
 * WorkflowResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    public class CustomFieldEditorWorkflowGetRequestBase : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional, unlike ProjectId, so it stays null when the query omits it.
        /// </summary>
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

    }
}
