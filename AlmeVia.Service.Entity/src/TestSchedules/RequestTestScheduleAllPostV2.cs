using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a service call, which returns the lis of test schedules
    /// </summary>
    [Route("/api/v2/projects/{ProjectId}/testschedules/search", ApiVerb.Post, Summary = "Returns the list of test schedules in a project", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>. This method fully equivalent to GET method, but this one allows you to send large filter string.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class RequestTestScheduleAllPostV2 : IRequestAll, IProjectSpecificDto, IReturn<ResponseTestScheduleCollection>, IRequestDto
    {
        /// <summary>
        /// The project the test schedule belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains test schedule", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// The offset to begin the list from
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test schedules to skip before counting the returned test schedules", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        /// <summary>
        /// The maximum number of items to return in the list
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of test schedules to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
        /// <summary>
        /// The filter of the list.
        /// </summary>
        [Description("Filters description")]
        public string Filter { get; set; }
    }
}
