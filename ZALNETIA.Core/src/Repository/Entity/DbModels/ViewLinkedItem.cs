/*
 * Maps rows of dbo.View_LinkedItems, each holding an entity (EntityCode, FKId) and a linked one
 * (LinkedEntityCode, LinkedFKId) plus owner and assignee ids for each side. Every property carries
 * NotUpdatableField, and the class is tagged Cacheable with the key "TraceabilityLinks".
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_LinkedItems")]
	[Cacheable("TraceabilityLinks")]
    public class ViewLinkedItem:IDbEntity,IHasId<int>,IIdentifiableEntity<int>
    {
		/// <summary>
		/// Alias maps the view's LinkId column onto Id, so IHasId&lt;int&gt; and
		/// IIdentifiableEntity&lt;int&gt; see an Id while the SQL still reads LinkId; renaming
		/// either side breaks the mapping.
		/// </summary>
		[Alias("LinkId"), NotUpdatableField, Required, PrimaryKey]
        public int Id { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset, Required]
		public int ProjId { get; set; }

		[NotUpdatableField, Required]
		public string EntityCode { get; set; }

		[NotUpdatableField, Required]
		public int FKId { get; set; }

		[NotUpdatableField, Required]
		public string LinkedEntityCode { get; set; }

		[NotUpdatableField, Required]
		public int LinkedFKId { get; set; }

		[NotUpdatableField]
		public string LinkType { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset, Required]
		public DateTime DateUpdated { get; set; }

		[NotUpdatableField]
		public string UserName { get; set; }

		/// <summary>
		/// UpdateUserId is int? here, so a NULL reads back as null, while DateUpdated beside it is
		/// a Required non-nullable DateTime.
		/// </summary>
		[NotUpdatableField, DoNotCopyToRecordset]
		public int? UpdateUserId { get; set; }

		[NotUpdatableField]
		public string Status { get; set; }

		[NotUpdatableField]
		public string Title { get; set; }

		[NotUpdatableField]
		public string IsActive { get; set; }

		[NotUpdatableField]
		public int? OwnerUserId { get; set; }

		[NotUpdatableField]
		public int? LinkedOwnerUserId { get; set; }

		[NotUpdatableField]
		public int? AssigneeUserId { get; set; }

		[NotUpdatableField]
		public int? LinkedAssigneeUserId { get; set; }
    }
}
