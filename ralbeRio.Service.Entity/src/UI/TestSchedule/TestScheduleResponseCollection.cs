/*
 * Returns a list of TestScheduleResponseSingle items with their CollectionResponseMetadata. Both
 * members are marked IsRequired, so data-contract deserialization fails if either is missing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    [DataContract]
	[Api]
    public class TestScheduleResponseCollection : IResponseDto
    {
		[DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestScheduleResponseSingle> Results { get; set; }
    }
    
}
