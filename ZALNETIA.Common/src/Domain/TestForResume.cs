using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// TestForResume identifies a test run that can be resumed
	/// </summary>
	[OpenApiTag("Tests")]
	[DataContract]
	public class TestForResume : IEntity
	{
		/// <summary>
		/// RunByUserId may be null when no runner is recorded.
		/// </summary>
		public int TestId { get; set; }
		public int? RunByUserId { get; set; }
	}
}
