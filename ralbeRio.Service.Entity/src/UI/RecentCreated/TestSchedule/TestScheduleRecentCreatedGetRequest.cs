/*
 * Declares the GET request for recently created test schedules at
 * /ui/projects/{ProjectId}/testschedules/recentcreated, tagged with the TestSchedule entity code
 * and returning the UI.Recent response collection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.RecentCreated.TestSchedule
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/recentcreated", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleRecentCreatedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<UI.Recent.ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment and exposed through IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
