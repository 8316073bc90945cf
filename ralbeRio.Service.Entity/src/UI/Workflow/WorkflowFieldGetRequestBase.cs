using ralbeRio.Service.Entity.UI.Workflow;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    public class WorkflowFieldGetRequestBase : IRequestDto, IProjectSpecificDto, IReturn<WorkflowFieldResponseCollection>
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
        [DataMember(Name = "Status", IsRequired = true)]
        [ApiMember(Name = "Status", Description = "The Status of the workflow", ParameterType = "query", IsRequired = true)]
        public string Status { get; set; }
        
        /// <summary>
        ///     Show all readonly fields
        /// </summary>
        [DataMember(Name = "ShowAll", IsRequired = false)]
        [ApiMember(Name = "ShowAll", Description = "Include readonly fields", ParameterType = "query", IsRequired = false)]
        public bool ShowAll { get; set; }
    }
}
