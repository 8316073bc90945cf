using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Preference is the model object representing the Preferences table: the setting Code with its
	/// Value for an application, and optionally for a dept, project and user (the setting level).
	/// </summary>
	public class Preference : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public int UserId { get; set; }

		public int ProjectId { get; set; }

		public string Code { get; set; }

		public string Value { get; set; }

		public int UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int? DeptId { get; set; }

		public string UserName { get; set; }
	}
}
