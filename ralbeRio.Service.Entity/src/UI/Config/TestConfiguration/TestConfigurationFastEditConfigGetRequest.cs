/*
 * GET request for the fast-edit configuration of test configurations in a project. It has the same
 * shape as the Test, TestHost and TestSchedule fast-edit requests but is tagged
 * EntityCode.TestConfiguration, and its reply is a ListingConfigResponse.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestConfiguration
{
    /// <summary>
    /// TestConfigurationFastEditConfigGetRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        #region Members

        /// <summary>
        /// A required path value and the request's only field.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
