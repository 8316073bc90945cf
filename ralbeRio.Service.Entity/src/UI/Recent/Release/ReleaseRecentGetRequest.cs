/*
 * Declares the GET request for recent releases at /ui/projects/{ProjectId}/releases/recent, tagged
 * with the Release entity code and returning a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.Release
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// The only input; it is bound from the {ProjectId} segment of the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
