/*
 * Maps rows of dbo.View_InvitationsByUsers through OrmLite; every property carries
 * NotUpdatableField, ProjId, DateCreated, DateUpdated and UpdateUserId also carry
 * DoNotCopyToRecordset, and DateCreated is marked Compute so OrmLite only reads it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_InvitationsByUsers")]
    public class ViewInvitationsByUser:IDbEntity
    {
		/// <summary>
		/// With no PrimaryKey attribute and no Id property, OrmLite's fallback key is this first
		/// property, InvitationId, so keep it first.
		/// </summary>
		[NotUpdatableField, Required]
		public int InvitationId { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset, Required]
		public int ProjId { get; set; }

		[NotUpdatableField, Required]
		public int UserId { get; set; }

		[NotUpdatableField, Required]
		public int TaskId { get; set; }

		/// <summary>
		/// IsInvited is a Required string flag rather than a bool, so it holds the view's text as
		/// is.
		/// </summary>
		[NotUpdatableField, Required]
		public string IsInvited { get; set; }

		[Compute, NotUpdatableField, DoNotCopyToRecordset, Required]
		public DateTime DateCreated { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset, Required]
		public DateTime DateUpdated { get; set; }

		[NotUpdatableField, DoNotCopyToRecordset, Required]
		public int UpdateUserId { get; set; }

		[NotUpdatableField]
		public string UserName { get; set; }

		[NotUpdatableField]
		public string InvitationUserName { get; set; }

		[NotUpdatableField, Required]
		public int DeptId { get; set; }
    }
}
