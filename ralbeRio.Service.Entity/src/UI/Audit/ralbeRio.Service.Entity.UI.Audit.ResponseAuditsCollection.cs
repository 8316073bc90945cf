using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	///     Audits response collection object
	/// </summary>
	[DataContract]
	[Api]
	public class ResponseAuditCollection : IResponseDto
	{
		/// <summary>
		///     Collection metadata (total count and offset)
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		///     Array of changes
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of changes")]
        public List<AuditResponse> Results { get; set; }
	}
}
