/*
 * GET request for the SendEmail screen config of test hosts. It is tagged with
 * EntityCode.TestHost, and the {ProjectId} segment of the route binds to the ProjectId property
 * below.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.TestHost
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
    {
        /// <summary>
        /// The only value the request carries. With no record Id, one answer serves every test host
        /// in the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
