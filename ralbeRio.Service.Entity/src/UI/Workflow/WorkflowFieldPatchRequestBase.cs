using ralbeRio.Service.Entity.Common;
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
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    public class WorkflowFieldPatchRequestBase : IRequestDto, IProjectSpecificDto, IReturn<WorkflowFieldResponseCollection>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// The Status of the workflow
        /// </summary>
        [DataMember(Name = "Status")]
        [Description("Status")]
        public string Status { get; set; }
        
        /// <summary>
        /// Include readonly fields
        /// </summary>
        [DataMember(Name = "ShowAll")]
        [Description("ShowAll")]
        public bool ShowAll { get; set; }
        
        /// <summary>
        ///     Items
        /// </summary>
        /// <value>Items</value>
        [DataMember(Name = "Items")]
        [Description("Items")]
        public WorkflowFieldPatchItem[] Items { get; set; }
    }
}
