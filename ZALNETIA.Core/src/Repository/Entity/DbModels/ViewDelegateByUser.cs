/*
 * Maps rows of dbo.View_DelegateByUsers to OrmLite objects. Each row links a UserId to a
 * DelegateUserId with CanRead and CanUpdate flags, plus UserName, DelegateUserName and
 * UpdateUserName text columns. No key or IHasId is declared, and every property is marked
 * NotUpdatableField.
 */
using System;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("View_DelegateByUsers")]
	public class ViewDelegateByUser : IDbEntity
	{
		[NotUpdatableField][Required]
		public int DelegateId { get; set; }
		[NotUpdatableField][DoNotCopyToRecordset][Required]
		public int ProjId { get; set; }
		[NotUpdatableField][Required]
		public int UserId { get; set; }
		[NotUpdatableField][Required]
		public int DelegateUserId { get; set; }
		/// <summary>
		/// CanRead and CanUpdate are strings rather than bools, so their text comes through as the
		/// view stores it.
		/// </summary>
		[NotUpdatableField][Required]
		public string CanRead { get; set; }
		[NotUpdatableField][Required]
		public string CanUpdate { get; set; }
		/// <summary>
		/// Unlike the other views here, DateCreated is nullable while still marked [Compute], which
		/// OrmLite skips on INSERT and UPDATE.
		/// </summary>
		[NotUpdatableField][DoNotCopyToRecordset][Compute]
		public DateTime? DateCreated { get; set; }
		[NotUpdatableField][DoNotCopyToRecordset]
		public DateTime? DateUpdated { get; set; }
		[NotUpdatableField][DoNotCopyToRecordset][Required]
		public int UpdateUserId { get; set; }
		[NotUpdatableField]
		public string EntityCode { get; set; }
		[NotUpdatableField]
		public string TypeCode { get; set; }
		[NotUpdatableField]
		public string UserName { get; set; }
		[NotUpdatableField]
		public string DelegateUserName { get; set; }
		[NotUpdatableField]
		public string UpdateUserName { get; set; }
		[NotUpdatableField][Required]
		public int DeptId { get; set; }
		[NotUpdatableField]
		public string IsActive { get; set; }
	}
}
