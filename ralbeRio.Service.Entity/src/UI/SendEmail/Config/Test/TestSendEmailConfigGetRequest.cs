/*
 * GET request that fetches the SendEmail screen config for tests. ServiceStack fills ProjectId
 * from the {ProjectId} path segment, and IReturn lets typed clients expect a
 * SendEmailConfigResponse.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SendEmail.Config.Test
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/sendemail/config", "GET", Summary = "Get config for SendEmail screen")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestSendEmailConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<SendEmailConfigResponse>
    {
        /// <summary>
        /// The only input. The request has no entity Id, so the config it asks for is keyed by
        /// project and entity code rather than by one record.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
