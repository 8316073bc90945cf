using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// EmailBatchLog records a recipient an e-mail batch was sent to
	/// </summary>
	[OpenApiTag("Email Batch Log")]
	[DataContract]
	public class EmailBatchLog : IEntity, IIdentifiableEntity<int>
	{
		#region Fields

		/// <summary>
		/// One row per recipient address, tied to its batch through EmailBatchId.
		/// </summary>
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public int EmailBatchId { get; set; }

		public string EmailSentTo { get; set; }

		public DateTime DateSent { get; set; }

		#endregion
	}
}
