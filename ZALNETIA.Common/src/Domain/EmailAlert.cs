using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A user's e-mail alert subscription: the event rule of an entity code (and column) in a
	/// project that sends the user an e-mail.
	/// </summary>
	public class EmailAlert : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IEntityCodeSpecificEntity, IHasUserId
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public int UserId { get; set; }

		public string EntityCode { get; set; }

		public string EventRule { get; set; }

		public string ColName { get; set; }

		public string OnUpdateValue { get; set; }

		public string AlertMessage { get; set; }

		public string ListTypeCode { get; set; }

		public int? DeptId { get; set; }

		public int? ProjectId { get; set; }

		public string Email { get; set; }

		public string UserName { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public bool SendEmail { get; set; }
	}
}
