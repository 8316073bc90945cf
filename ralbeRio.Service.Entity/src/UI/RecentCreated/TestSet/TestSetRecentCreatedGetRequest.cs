/*
 * Declares the GET request for recently created test sets at
 * /ui/projects/{ProjectId}/testsets/recentcreated, tagged with the TestSet entity code and
 * returning the UI.Recent response collection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.TestSet
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Marked required in both the data contract and the API metadata, and read from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
