using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a service call, which posts a new test schedule
    /// </summary>
    [Api("Test Schedule Service")]
    [Route("/api/v2/projects/{ProjectId}/testschedules", ApiVerb.Post, Summary = "Creates a new test schedule", Notes = "The authenticating user must have the <i>Add</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class RequestTestSchedulePostV2 : ICustomFieldsDto, IProjectSpecificDto, IRequestTestScheduleWrite,
        IReturn<ResponseTestScheduleSingle>, IRequestDto
    {
        /// <summary>
        /// The ID of the project you need to add a test schedule to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project you need to add a test schedule to", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the test host used to run tests on schedule
        /// </summary>
        [Description("The ID of the test host used to run tests on schedule")]
        public int? HostId { get; set; }
        /// <summary>
        /// The automation agent used to run tests for this schedule
        /// </summary>
        [Description("The automation agent used to run tests for this schedule")]
        public string Agents { get; set; }
        /// <summary>
        /// The days when the test schedule is active, comma separated (Mon, Tue, Wed, Thu, Fri, Sat, Sun)
        /// </summary>
        [Description(
            "The days when the test schedule is active, comma separated (Mon, Tue, Wed, Thu, Fri, Sat, Sun)")]
        public string DaysRun { get; set; }
        /// <summary>
        /// The date when the test schedule becomes active
        /// </summary>
        [Description("The date when the test schedule becomes active")]
        public DateTime? DateBegin { get; set; }
        /// <summary>
        /// The date when the test schedule becomes inactive
        /// </summary>
        [Description("The date when the test schedule becomes inactive")]
        public DateTime? DateEnd { get; set; }
        /// <summary>
        /// The time when the test run starts according to the test schedule (e.g., '12:00 AM')
        /// </summary>
        [Description("The time when the test run starts according to the test schedule (e.g., '12:00 AM')")]
        public string TimeRun { get; set; }
        /// <summary>
        /// Defines whether the test schedule is currently active
        /// </summary>
        [Description("Defines whether the test schedule is currently active")]
        public bool IsActive { get; set; }
        /// <summary>
        /// The name of the test schedule
        /// </summary>
        [Description("The name of the test schedule")]
        public string Title { get; set; }
        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
        /// <summary>
        /// An array of Test IDs that should be run on the test host
        /// </summary>
        [Description("An array of Test IDs that should be run on the test host")]
        public int[] TestsIdsToRun { get; set; }

        /// <summary>
        /// An array of Test Set IDs that should be run on the test host
        /// </summary>
        [Description("An array of Test Set IDs that should be run on the test host")]
        public int[] TestSetsIdsToRun { get; set; }
    }
}
