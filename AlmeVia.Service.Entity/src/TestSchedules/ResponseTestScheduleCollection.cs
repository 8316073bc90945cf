using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a response, which contains a list of test schedules
    /// </summary>
    public class ResponseTestScheduleCollection : CollectionResponseBase<ResponseTestScheduleSingle>
    {
        /// <summary>
        /// Metadata about the list of test schedules
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the test schedule list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }


        /// <summary>
        /// List of test schedules returned in the response body
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of test schedules", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestScheduleSingle[] Results { get; set; }
    }
}
