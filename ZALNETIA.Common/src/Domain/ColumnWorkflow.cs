using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// How one column (ColName) of an entity behaves while a record is in the workflow state Status:
	/// required, optional, hidden or locked. EntityCode is stored as the form name; ProjectId 0 means
	/// no project.
	/// </summary>
	public class ColumnWorkflow : IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IProjectSpecificDomainEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public string EntityCode { get; set; }

		public int ProjectId { get; set; }

		public string Status { get; set; }

		public string ColName { get; set; }

		public WorkflowColumnType Type { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }
	}
}
