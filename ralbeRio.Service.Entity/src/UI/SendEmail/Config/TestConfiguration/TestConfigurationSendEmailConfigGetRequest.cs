/*
 * Describes the GET request for the settings of the test-configuration send-email screen.
 * ServiceStack binds the {ProjectId} path segment to ProjectId, which is the only value this
 * request carries.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.TestConfiguration
{

    /// <summary>
    /// Unlike TestConfigurationRunHistoryGetRequest, this request takes no Id path segment, so it
    /// is scoped to the whole project. It is tagged with EntityCode.TestConfiguration and returns
    /// SendEmailConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestConfiguration)]
    public class TestConfigurationSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
			Description = "The ID of the project", 
			ParameterType = "path", 
			IsRequired = true)]
        public int ProjectId { get; set; }

    }

}
