/*
 * GET request that lists target screens as combobox entries for the custom-field editor, keyed
 * only by project id. The target-field request uses a TargetScreen query value that names one
 * screen; both requests carry EntityCode.CustomField and return ComboboxResponse.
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
    [Route("/ui/projects/{ProjectId}/customfields/editfields/targetscreen/combobox", "GET", Summary = "Returns list of target screens")]
    [EntityCodeSpecificRequest(EntityCode.CustomField)]
    [DataContract]
    public class CustomFieldTargetScreenGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
