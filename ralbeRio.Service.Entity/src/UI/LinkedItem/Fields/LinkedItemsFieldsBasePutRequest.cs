/*
 * Holds the body shared by every PUT request that saves linked-item field settings. Each subclass
 * adds only its route and entity code tag, so the project ID, entity code and field list all bind
 * to these properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

using ralbeRio.Service.Entity.UI.Field.Grid;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields
{
    [DataContract]
    public class LinkedItemsFieldsBasePutRequest : IRequestDto, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "LinkedEntityCode")]
        [ApiMember(Name = "LinkedEntityCode", Description = "Linked EntityCode",
            ParameterType = "query")]
        public string LinkedEntityCode { get; set; }
        /// <summary>
        /// Not marked required, so a body that omits Fields leaves this null rather than an empty
        /// list.
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }
    }
}
