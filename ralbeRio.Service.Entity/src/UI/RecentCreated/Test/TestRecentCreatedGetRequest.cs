/*
 * Declares the GET request for recently created tests at
 * /ui/projects/{ProjectId}/tests/recentcreated, tagged with the Test entity code and returning the
 * shared UI.Recent response collection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.Test
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required in the data contract.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
