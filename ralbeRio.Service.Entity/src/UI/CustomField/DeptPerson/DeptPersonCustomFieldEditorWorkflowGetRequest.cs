/*
 * Declares the GET request for the person custom-field editor workflow, taking optional workflow
 * values from the query string and replying with WorkflowResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.DeptPerson {
    /// <summary>
    /// Unlike the defect, plan and task workflow requests, it implements the request interfaces
    /// directly instead of the workflow base class and declares its own query member.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/persons/customfields/editor/workflow", "GET",
        Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonCustomFieldEditorWorkflowGetRequest :
        IRequestDto,
        IReturn<WorkflowResponse> {
        /// <summary>
        /// Not marked required and has no initializer, so it stays null when the query string omits
        /// it.
        /// </summary>
        [DataMember(Name = "WorkflowValues"),
         ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }
    }
}
