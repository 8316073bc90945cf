using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One login session of a user in a dept: login and logout times, machine, session id and last
	/// activity. IsLockedOut is the Y/N flag as a boolean.
	/// </summary>
	public class PersonLogin : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public int? UserId { get; set; }

		public int? DeptId { get; set; }

		public DateTime? DateLogin { get; set; }

		public DateTime? DateLogout { get; set; }

		public string Machine { get; set; }

		public bool IsLockedOut { get; set; }

		public int? NbrConcurrentUsersLoggedIn { get; set; }

		public string LoggedOutBy { get; set; }

		public string SessionId { get; set; }

		public DateTimeOffset? LastUserActivity { get; set; }

		public int? SessionIdleTimeout { get; set; }

		public bool AutoRestore { get; set; }
	}
}
