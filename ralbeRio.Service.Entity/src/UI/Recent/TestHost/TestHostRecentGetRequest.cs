/*
 * Declares the GET request for recent test hosts, tagged with the TestHost entity code and typed
 * through IReturn to yield a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.TestHost
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// The sole input, read from the {ProjectId} segment of
        /// /ui/projects/{ProjectId}/testhosts/recent.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
