/*
 * Describes the GET request for the combobox of items that can be linked to a test configuration,
 * returning a ComboboxResponse. Only ProjectId comes from the route; Filter and ShowInactive are
 * optional query values that shape the list.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// No {Id} in the route, so candidates depend only on the project and the query values.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/tobelinked/combobox",
        "GET", Summary = "Returns the list of available entities to be linked to test's configuration", Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project, to which the test's configuration belongs", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Null when no filter is given in the query.
        /// </summary>
        [DataMember(Name = DataMemberName.Filter), ApiMember(ParameterType = "query", Name = DataMemberName.Filter,
             Description = "The filter expression to apply to the returned list")]
        public string Filter { get; set; }

        /// <summary>
        /// Omitting it leaves the bool at false.
        /// </summary>
        [DataMember(Name = DataMemberName.ShowInactive), ApiMember(ParameterType = "query", Name = DataMemberName.ShowInactive, Description = "Specifies whether the test's configuration is enabled (active)")]
        public bool ShowInactive { get; set; }
    }
}
