/*
 * GET request for the event-rule combobox of email alerts within one project. It is tagged with
 * EntityCode.EmailAlert and returns a ComboboxResponse; the project ID in the path is its sole
 * parameter.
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
    [Route("/ui/projects/{ProjectId}/emailalerts/editfields/eventrule/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.EmailAlert)]
    public class EmailAlertEventRuleFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Read from the {ProjectId} placeholder of the route, so
        /// /ui/projects/5/emailalerts/editfields/eventrule/combobox gives 5.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
