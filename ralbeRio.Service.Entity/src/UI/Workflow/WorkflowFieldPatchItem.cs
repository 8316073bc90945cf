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
    /// <inheritdoc />
    [DataContract]
    public class WorkflowFieldPatchItem
    {
        /// <summary>
        ///     Name
        /// </summary>
        /// <value>Name</value>
        [DataMember(Name = "Name")]
        [Description("Name")]
        public string Name { get; set; }

        /// <summary>
        ///     TypeId
        /// </summary>
        /// <value>TypeId</value>
        [DataMember(Name = "TypeId")]
        [Description("TypeId")]
        public WorkflowColumnType? TypeId { get; set; }
    }
}
