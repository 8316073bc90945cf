using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One earlier password of the user UserId, kept so that a new password can be checked against
	/// the last ones. Password holds the stored (hashed) value.
	/// </summary>
	public class PasswordHistory : IEntity, IIdentifiableEntity<int>, IHasUserId, IHasDateCreated
	{
		public int Id { get; set; }

		public int UserId { get; set; }

		public string Password { get; set; }

		public DateTime DateCreated { get; set; }

		public int UpdateUserId { get; set; }
	}
}
