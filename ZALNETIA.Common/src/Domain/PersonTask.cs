using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A user's reminder for a project task: when to remind (DateReminder, also in server time) and
	/// whether the reminder was sent (IsNotified).
	/// </summary>
	public class PersonTask : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasUserId, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public int UserId { get; set; }

		public int TaskId { get; set; }

		public DateTime DateReminder { get; set; }

		public DateTime DateReminderServerTime { get; set; }

		public int ReminderUnits { get; set; }

		public string ReminderDuration { get; set; }

		public bool IsNotified { get; set; }

		public int UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public string UserName { get; set; }

		public string Person { get; set; }

		public string ReminderFreq { get; set; }
	}
}
