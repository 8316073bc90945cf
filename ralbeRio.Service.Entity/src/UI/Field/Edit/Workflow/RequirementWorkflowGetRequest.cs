/*
 * Describes the GET request that fetches requirement workflow data for one project. The reply is a
 * WorkflowResponse of editable fields and transitions, and the route uses the functionalspecs
 * segment. Only ProjectId comes from the path. WorkflowValues, Editable and Type arrive as query
 * parameters, none marked required, so each may be absent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.Edit.Workflow
{
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/workflow", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        /// Required project ID taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The list of values to be used for autopopulate
        /// </summary>
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(ParameterType = "query", Name = "WorkflowValues")]
        public List<string> WorkflowValues { get; set; }

        /// <summary>
        /// Optional query flag; if it is omitted it keeps the bool default of false.
        /// </summary>
        [DataMember(Name = "Editable")]
        [ApiMember(ParameterType = "query", Name = "Editable")]
        public bool Editable { get; set; }

        /// <summary>
        /// Optional query string; it stays null when not supplied.
        /// </summary>
        [DataMember(Name = "Type")]
        [ApiMember(ParameterType = "query", Name = "Type")]
        public string Type { get; set; }
    }
}
