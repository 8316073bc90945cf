/*
 * GET request returning, as a ResponseGridFieldCollection, the test schedule fields a filter may
 * use in a project. It is tagged with EntityCode.TestSchedule, and the route notes ask for an
 * existing project and Read on TestSchedules.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Filter
{
    [DataContract]
    [Api(Description = "Filter field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/filterfields", "GET",
        Summary = "Returns a list of fields of the test schedule for filter",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleFilterFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        #region API Specific Properties

        /// <summary>
        /// Bound from {ProjectId} in the route, so /ui/projects/9/testschedules/filterfields gives
        /// 9.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
