using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule
{
    /// <summary>
    /// DTO for retrieving list of available entities to be linked to test's shedule.
    /// </summary>
    
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testschedules/tobelinked/combobox", "GET", Summary = "Returns the list of available entities to be linked to test's shedules", Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSchedule)]
    public class TestSheduleToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// The ID of the project, to which the test's shedules belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the test's shedules belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The filter expression to apply to the returned list
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the returned list", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Specifies whether the test's shedules is enabled (active)
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Specifies whether the test's shedules is enabled (active)", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
