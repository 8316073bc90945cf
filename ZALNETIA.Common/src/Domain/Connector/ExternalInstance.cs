using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Connector
{
	/// <summary>
	/// An instance of an outside system (e.g. an issue tracker site) of a dept, reached at Url with
	/// Username, Password and Secret.
	/// </summary>
	public class ExternalInstance : IEntity, IIdentifiableEntity<Guid>, IDeptSpecificDomainEntity, IHasIsActive
	{
		public Guid Id { get; set; }

		public int DeptId { get; set; }

		public string Type { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Url { get; set; }

		public string Username { get; set; }

		public string Password { get; set; }

		public DateTime DateUpdated { get; set; }

		public int? UpdateUserId { get; set; }

		public bool IsActive { get; set; }

		public string Secret { get; set; }
	}
}
