using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IEntityIdSpecificDto" />
    /// <inheritdoc />
    [Api]
    [DataContract]
    public class WorkflowResponseSingle : IEntityIdSpecificDto<int>, IResponseDto
    {
        /// <summary>
        ///     Id
        /// </summary>
        /// <value>Id</value>
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }
        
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
        /// <value>Transitions</value>
        [DataMember(Name = "Transitions")]
        [Description("Transitions")]
        public string Transitions { get; set; }
        
        /// <summary>
        ///     AutoAssignee
        /// </summary>
        /// <value>AutoAssignee</value>
        [DataMember(Name = "AutoAssignee")]
        [Description("AutoAssignee")]
        public string AutoAssignee { get; set; }

        /// <summary>
        ///     AutoStatus
        /// </summary>
        /// <value>AutoStatus</value>
        [DataMember(Name = "AutoStatus")]
        [Description("AutoStatus")]
        public string AutoStatus { get; set; }
    }
}
