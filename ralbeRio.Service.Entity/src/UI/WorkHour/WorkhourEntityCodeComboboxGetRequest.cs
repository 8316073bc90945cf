/*
 * Describes a GET that returns combobox entries of entity codes for work hours in a project, typed
 * as a ComboboxResponse.
 */
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.WorkHour
{
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours/entitycodes/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkhourEntityCodeComboboxGetRequest : IRequestDto, IProjectSpecificDto,
        IReturn<Common.ComboboxResponse>        
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Unlike ProjectId, this is an optional query parameter, so a call may leave it out, as in
        /// /ui/projects/5/workhours/entitycodes/combobox.
        /// </summary>
        [DataMember(Name = "CurrentValue")]
        [ApiMember(Name = "CurrentValue", ParameterType = "query")]
        public string CurrentValue { get; set; }
    }
}
