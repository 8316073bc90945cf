using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunResult
{
	/// <summary>
	/// The list wrapper returned by TestRunResultGetRequest. It holds one entry per step result.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class ResponseTestRunResultCollection : IResponseDto
	{
		/// <summary>
		/// An object containing collection information
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list of test run results
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of test run results")]
        public List<TestRunResultResponse> Results { get; set; }
    }
}
