/*
 * Declares the GET request for recent tests at /ui/projects/{ProjectId}/tests/recent, tagged with
 * the Test entity code and returning a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.Test
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment; because it is an int, it reads 0 when unset.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
