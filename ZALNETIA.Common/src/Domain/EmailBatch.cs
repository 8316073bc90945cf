/*
 * Describes one bulk e-mail send: the recipient filter, the message, its status, and when it was
 * submitted, scheduled and sent. Each recipient reached is recorded separately in an EmailBatchLog
 * row that points back here through EmailBatchId.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;
using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// EmailBatch is the model object representing a batch of e-mails sent to a group of recipients
	/// </summary>
	[OpenApiTag("Email Batch")]
	[DataContract]
	public class EmailBatch : IEntity, IIdentifiableEntity<int>
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		/// <summary>
		/// StatusCode is required, at most 16 characters long, and must match a StatusCode row.
		/// Deleting that row takes no action here. Query results show it as StatusCodeDesc,
		/// filtered through the entity-code status action.
		/// </summary>
		[ForeignKey(typeof(StatusCode), OnDelete="NO ACTION")] // required for automapping to services
		[StringLength(16), Required]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "StatusCodeDesc",	 filterAction: QueryAction.EntityCodeStatusCode)]
		public string StatusCode { get; set; }

		public DateTime DateSubmitted { get; set; }

		/// <summary>
		/// Nullable, so a batch can exist with no send date at all, unlike DateSubmitted.
		/// </summary>
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime? DateSent { get; set; }

		public string FormName { get; set; }

		public int NbrRecipients { get; set; }

		/// <summary>
		/// The filter is kept twice: once as entered and once as SQL text.
		/// </summary>
		public string SendToFilter { get; set; }

		public string SendToFilterSQL { get; set; }

		public string EmailSendFrom { get; set; }

		public string EmailSubject { get; set; }

		public string EmailSentTo { get; set; }

		public string EmailBody { get; set; }

		public int DeptId { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		public string EmailType { get; set; }

		public DateTime? ScheduledSendDate { get; set; }

		// External
		public string UserName { get; set; }

		#endregion
	}
}
