using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IRequestPost" />
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    public class WorkflowPostRequestBase : IReturn<WorkflowResponseSingle>, IRequestPost, IProjectSpecificDto
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Status
        /// </summary>
        /// <value>Status</value>
        [DataMember(Name = "Status")]
        [Description("Status")]
        public string Status { get; set; }

        /// <summary>
        ///     Transitions
        /// </summary>
        [DataMember(Name = "Transitions")]
        [Description("Transitions")]
        public string[] Transitions { get; set; }
        
        /// <summary>
        ///     AutoAssignee
        /// </summary>
        [DataMember(Name = "AutoAssignee")]
        [Description("AutoAssignee")]
        public int? AutoAssignee { get; set; }

        /// <summary>
        ///     AutoStatus
        /// </summary>
        [DataMember(Name = "AutoStatus")]
        [Description("AutoStatus")]
        public string AutoStatus { get; set; }
    }
}
