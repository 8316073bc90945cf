/*
 * GET request that lists target fields as combobox entries for the custom-field editor. It needs
 * both the path's project id and a TargetScreen query value, and it carries its own route and the
 * EntityCode.CustomField tag.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/customfields/editfields/targetfield/combobox", "GET", Summary = "Returns list of target fields")]
    [EntityCodeSpecificRequest(EntityCode.CustomField)]
    [DataContract]
    public class CustomFieldTargetFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Marked required for the API metadata and the data contract; a client that omits it
        /// leaves the string null.
        /// </summary>
        [DataMember(Name = "TargetScreen", IsRequired = true)]
        [ApiMember(Name = "TargetScreen", Description = "Name of TargetScreen", ParameterType = "query", IsRequired = true)]
        public string TargetScreen { get; set; }
    }
}
