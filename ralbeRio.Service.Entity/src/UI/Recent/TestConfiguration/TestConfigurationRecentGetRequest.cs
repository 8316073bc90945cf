/*
 * Declares the GET request for recent test configurations at
 * /ui/projects/{ProjectId}/testconfigurations/recent, tagged with the TestConfiguration entity
 * code and returning a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.TestConfiguration
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Marked required in both the data contract and the API metadata, and bound from the path
        /// segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
