using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    public class WorkflowEditorWorkflowGetRequestBase : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     WorkflowValues
        /// </summary>
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }
    }
}
