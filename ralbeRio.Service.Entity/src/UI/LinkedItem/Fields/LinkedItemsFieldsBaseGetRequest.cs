/*
 * Holds the inputs shared by every GET request for linked-item field settings. Subclasses add only
 * a route and an entity code tag, so both values bind to these properties.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields
{
    [DataContract]
    public class LinkedItemsFieldsBaseGetRequest : IRequestDto, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// Optional query value that stays null when the query string omits it.
        /// </summary>
        [DataMember(Name = "LinkedEntityCode")]
        [ApiMember(Name = "LinkedEntityCode", Description = "Linked EntityCode",
            ParameterType = "query")]
        public string LinkedEntityCode { get; set; }
    }
}
