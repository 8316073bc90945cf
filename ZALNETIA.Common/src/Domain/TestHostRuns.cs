using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// TestHostRuns holds the number of runs of a test host
	/// </summary>
	[OpenApiTag("Flags")]
	[DataContract]
	public class TestHostRuns : IEntity
	{
		/// <summary>
		/// Id of the test host; a null NbrRuns means no count was given.
		/// </summary>
		public int Id { get; set; }
		public int? NbrRuns { get; set; }
	}
}
