using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// A bulletin text shown to the users of an application (GroupType "Application") or of a group.
	/// IsDisplayed is stored as "Y"/"N" and read back as a flag.
	/// </summary>
	public class Bulletin : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public string GroupType { get; set; }

		public int GroupId { get; set; }

		public string Description { get; set; }

		public bool IsDisplayed { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }
	}
}
