/*
 * GET request for the SendEmail config of test sets. The route uses the "testsets" segment, the
 * tag is EntityCode.TestSet, and typed clients receive a SendEmailConfigResponse.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.SendEmail.Config;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.TestSet
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
    {
        /// <summary>
        /// Bound from {ProjectId} in the path. It is the sole parameter, since this config is
        /// requested per project, not per test set.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
