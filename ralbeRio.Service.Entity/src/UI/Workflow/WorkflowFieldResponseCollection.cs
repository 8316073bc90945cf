using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc />
    [DataContract]
    [Api]
    public class WorkflowFieldResponseCollection : IResponseDto
    {
        /// <value>Pagination Information</value>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of workflow fields
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of workflow fields")]
        public List<WorkflowFieldResponseSingle> Results { get; set; }
    }
}
