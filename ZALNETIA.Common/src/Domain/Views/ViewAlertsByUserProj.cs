/*
 * Holds one alert row for a user in a project. It carries the dept's billing and subscription
 * data, the user's e-mail addresses and name, the IsEmail, IsFax and IsInbox flags, and the rule
 * behind the alert. Unlike the other view classes, it does not derive from
 * CustomSpecificDomainEntityBase.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Alerts of a user in a project, with the dept's subscription end (CCExpireDate) as a date.
	/// </summary>
	public class ViewAlertsByUserProj : IEntity, IIdentifiableEntity<int>
	{
		public string AppCode { get; set; }

		public string IsBillingExempt { get; set; }

		public string CCNbr { get; set; }

		public DateTime CCExpireDate { get; set; }

		/// <summary>
		/// DateSubBegin and DateSubEnd are nullable while CCExpireDate is not, so an unset
		/// CCExpireDate reads DateTime.MinValue.
		/// </summary>
		public DateTime? DateSubBegin { get; set; }

		public DateTime? DateSubEnd { get; set; }

		public int UserId { get; set; }

		public string Email { get; set; }

		public string Email2 { get; set; }

		public string FullName { get; set; }

		public int DeptId { get; set; }

		public int ProjectId { get; set; }

		public string Title { get; set; }

		public string IsEmail { get; set; }

		public string IsFax { get; set; }

		public string IsInbox { get; set; }

		public string EntityCode { get; set; }

		public string EventRule { get; set; }

		public int Id { get; set; }

		public string ColName { get; set; }

		public string OnUpdateValue { get; set; }

		public string AlertMessage { get; set; }

		public string ListTypeCode { get; set; }

		public string UserName { get; set; }
	}
}
