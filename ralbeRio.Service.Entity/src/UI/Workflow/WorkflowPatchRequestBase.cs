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
    /// <inheritdoc cref="IRequestPatch" />
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    /// <inheritdoc cref="IRequestById" />
    public class WorkflowPatchRequestBase : IReturn<WorkflowResponseSingle>, IRequestPatch<int>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Id
        /// </summary>
        /// <value>Id</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the workflow you want to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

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
