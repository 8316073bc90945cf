/*
 * GET request for the list-behavior combobox of the list manager in one project. It is tagged with
 * EntityCode.ListManager and returns a ComboboxResponse.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/listmanager/editfields/listbehaviors/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
    public class ListManagerBehaviorFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Taken from the {ProjectId} path segment of the route, and it is the request's only
        /// input.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
