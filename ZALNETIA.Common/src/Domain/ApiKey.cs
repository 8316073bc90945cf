/*
 * Entity identified by a Guid and tied to a department and a user, with an offset-aware expiration
 * time.
 */
using ZALNETIA.Common.Contracts;
using System;

namespace ZALNETIA.Common.Domain
{
	public class ApiKey : IEntity, IIdentifiableEntity<Guid>
	{
		public Guid Id { get; set; }

		public int DeptId { get; set; }

		public int UserId { get; set; }

		public DateTimeOffset ExpirationDate { get; set; }
	}
}
