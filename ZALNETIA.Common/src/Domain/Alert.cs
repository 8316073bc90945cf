/*
 * Data-only alert record that implements many entity interfaces, so code written against those
 * interfaces can reach its project, department, app code, entity code, user and audit fields.
 * Besides those keys it carries a title, a description, rule text, a column name with an update
 * value, the alert message, a list type code, group data and delivery flags.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using System;

namespace ZALNETIA.Common.Domain
{
	public class Alert :
		IEntity,
		IProjectSpecificDomainEntity,
		IIdentifiableEntity<int>,
		IHasUpdateUser,
		IHasDateCreated,
		IHasDateUpdated,
		IAppCodeSpecificEntity,
		IHasUserId,
		IEntityCodeSpecificEntity,
		IDeptSpecificDomainEntity
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public string AppCode { get; set; }

		public int UserId { get; set; }

		public string EntityCode { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string EventRule { get; set; }

		public string ColName { get; set; }

		public string OnUpdateValue { get; set; }

		public string AlertMessage { get; set; }

		public string ListTypeCode { get; set; }

		public int DeptId { get; set; }

		public int UpdateUserId { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// Email, inbox and fax are separate flags, and nothing in this type requires any of them
		/// to be set.
		/// </summary>
		public bool IsEmail { get; set; }

		public bool IsInbox { get; set; }

		public bool IsFax { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public string GroupType { get; set; }

		public int GroupId { get; set; }

		public string EntityName { get; set; }

		public bool IsEmailForAllProjects { get; set; }
	}
}
