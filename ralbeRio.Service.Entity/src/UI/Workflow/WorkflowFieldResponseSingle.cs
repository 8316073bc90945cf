using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc />
    [Api]
    [DataContract]
    public class WorkflowFieldResponseSingle : IResponseDto
    { 
        /// <summary>
        ///     Name
        /// </summary>
        /// <value>Name</value>
        [DataMember(Name = "Name")]
        [Description("Name")]
        public string Name { get; set; }
        
        /// <summary>
        ///     Caption
        /// </summary>
        /// <value>Caption</value>
        [DataMember(Name = "Caption")]
        [Description("Caption")]
        public string Caption { get; set; }
        
        /// <summary>
        ///     Type
        /// </summary>
        /// <value>Type</value>
        [DataMember(Name = "Type")]
        [Description("Type")]
        public string Type { get; set; }
        
        /// <summary>
        ///     TypeId
        /// </summary>
        /// <value>TypeId</value>
        [DataMember(Name = "TypeId")]
        [Description("TypeId")]
        public int TypeId { get; set; }
        
        /// <summary>
        ///     DefaultType
        /// </summary>
        /// <value>DefaultType</value>
        [DataMember(Name = "DefaultType")]
        [Description("DefaultType")]
        public string DefaultType { get; set; }
        
        /// <summary>
        ///     TypeEditable
        /// </summary>
        /// <value>TypeEditable</value>
        [DataMember(Name = "TypeEditable")]
        [Description("TypeEditable")]
        public bool TypeEditable { get; set; }
    }
}
