using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// SpEntityLastUpdate records when an entity type of a project was last updated
	/// </summary>
	[OpenApiTag("Flags")]
	[DataContract]
	public class SpEntityLastUpdate : IEntity
	{
		/// <summary>
		/// Keyed by ProjId and EntityCode, with no separate id.
		/// </summary>
		public int ProjId { get; set; }

		public string EntityCode { get; set; }

		public DateTimeOffset DateUpdated { get; set; }
	}
}
