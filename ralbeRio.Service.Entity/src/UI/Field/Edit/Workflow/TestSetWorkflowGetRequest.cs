/*
 * Describes the GET request for test set workflow data in one project, returning a
 * WorkflowResponse. The project ID is taken from the path. The autopopulate values, the Editable
 * flag and the Type string are optional query parameters that may be missing. The request is
 * tagged with the TestSet entity code.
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
    [Route("/ui/projects/{ProjectId}/testsets/workflow", "GET")]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        /// Required project ID from the route.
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
        /// Query flag; an omitted value leaves it at false.
        /// </summary>
        [DataMember(Name = "Editable")]
        [ApiMember(ParameterType = "query", Name = "Editable")]
        public bool Editable { get; set; }

        /// <summary>
        /// Query string that remains null if not given.
        /// </summary>
        [DataMember(Name = "Type")]
        [ApiMember(ParameterType = "query", Name = "Type")]
        public string Type { get; set; }
    }
}
