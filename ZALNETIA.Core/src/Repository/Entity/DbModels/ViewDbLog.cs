/*
 * Maps rows of dbo.View_DbLogs, log entries with a severity code, error number and description, to
 * OrmLite objects keyed by an int Id column. UserName and ProjName are carried alongside.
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
	[Alias("View_DbLogs")]
	public class ViewDbLog : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
		[Required]
		public int UserId { get; set; }
		[Required]
		public string AppCode { get; set; }
		[Required][DoNotCopyToRecordset]
		public int ProjId { get; set; }
		[Required]
		public string SeverityCode { get; set; }
		public string ErrSource { get; set; }
		[Required]
		public int ErrNumber { get; set; }
		public string Description { get; set; }
		[Required][DoNotCopyToRecordset][Compute]
		public DateTime DateCreated { get; set; }
		/// <summary>
		/// The Alias repeats the property name, so the key column here is Id, unlike the other
		/// views in this set that alias Id to a longer column name.
		/// </summary>
		[Alias("Id")][NotUpdatableField][Required][PrimaryKey]
		public int Id { get; set; }
		public string Version { get; set; }
		[NotUpdatableField]
		public string UserName { get; set; }
		[NotUpdatableField]
		public string ProjName { get; set; }
	}
}
