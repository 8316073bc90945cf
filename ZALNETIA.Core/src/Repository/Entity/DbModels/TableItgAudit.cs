/*
 * Maps a row of dbo.itgAudits for OrmLite: one recorded change with old and new text values. It
 * ties the change to an entity through FKId and EntityCode within a project, and records who made
 * the change, when, and an optional format version.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ServiceStack;
using ServiceStack.Text;
using ServiceStack.ServiceInterface;
using ServiceStack.Configuration;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.ServiceInterface.Validation;
using ServiceStack.WebHost.Endpoints;


using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Attributes;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	[Schema("dbo")]
	[Alias("itgAudits")]
	public class TableItgAudit : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The column is named AuditId in the database, but code sees it as Id, as
		/// IHasId&lt;Guid&gt; requires.
		/// </summary>
		[Alias("AuditId")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public Guid FKId { get; set; }
		
		[Required]
		public string EntityCode { get; set; }
		
		/// <summary>
		/// ProjId is a required non-nullable int here, unlike the nullable ProjId in TableGrid.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }
		
		[Required]
		public string Title { get; set; }
		
		/// <summary>
		/// OldValue and NewValue are unmarked strings, so either may be null.
		/// </summary>
		public string OldValue { get; set; }
		
		public string NewValue { get; set; }
		
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
		
		/// <summary>
		/// Compute keeps this column out of OrmLite inserts and updates; its value only arrives
		/// when a row is read.
		/// </summary>
		[Compute]
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateCreated { get; set; }
		
		public int? FormatVersion { get; set; }
		
		#endregion
		
	}
}
