/*
 * Maps rows of dbo.View_DashboardPages to OrmLite objects. DashboardPageId is exposed as Id, and
 * an OwnerName text column comes alongside the page's own fields.
 */
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_DashboardPages")]
	public class ViewDashboardPage : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
		[Alias("DashboardPageId")][NotUpdatableField][Required][PrimaryKey]
		public int Id { get; set; }
		[Required]
		public string AppCode { get; set; }
		[Required]
		public int DeptId { get; set; }
		[Required]
		public string DashboardPageName { get; set; }
		public string DashboardPageCaption { get; set; }
		/// <summary>
		/// SortOrder is nullable, so pages without a sort value load as null, which keeps them
		/// apart from an explicit 0.
		/// </summary>
		public int? SortOrder { get; set; }
		[Required][DoNotCopyToRecordset][Compute]
		public DateTime DateCreated { get; set; }
		[Required]
		public int CreateUserId { get; set; }
		[Required][DoNotCopyToRecordset]
		public DateTime DateUpdated { get; set; }
		[Required][DoNotCopyToRecordset]
		public int UpdateUserId { get; set; }
		/// <summary>
		/// With no Alias, the lowercase property name is the column name. Renaming it to IsActive
		/// changes the column OrmLite emits. The flag is a string, not a bool, as is isPublic.
		/// </summary>
		[Required]
		public string isActive { get; set; }
		[Required]
		public string isPublic { get; set; }
		[DoNotCopyToRecordset]
		public int? ProjId { get; set; }
		public string SecurityEntity { get; set; }
		[Required]
		public int UserId { get; set; }
		[NotUpdatableField]
		public string OwnerName { get; set; }
	}
}
