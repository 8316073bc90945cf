/*
 * Maps rows of dbo.View_itgLogs, keyed by a Guid Id through IHasId<Guid>; the log fields
 * ConnectId, LinkedItemId, LogLevel, Message and Details lack NotUpdatableField, while the
 * internal and external project, entity and id columns carry it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_itgLogs")]
    public class ViewItgLog:IDbEntity,IHasId<Guid>,IIdentifiableEntity<Guid>
    {
		/// <summary>
		/// Alias("Id") repeats the property name, so the column is Id either way; PrimaryKey makes
		/// it the key OrmLite uses for by-id calls.
		/// </summary>
		[Alias("Id"), NotUpdatableField, Required, PrimaryKey]
        public Guid Id { get; set; }

		public Guid? ConnectId { get; set; }

		public Guid? LinkedItemId { get; set; }

		[Required]
		public int LogLevel { get; set; }

		[Required]
		public string Message { get; set; }

		/// <summary>
		/// DateCreated is a DateTimeOffset, so the stored offset survives the read, and Compute
		/// keeps it out of INSERT and UPDATE statements.
		/// </summary>
		[Compute, DoNotCopyToRecordset, Required]
		public DateTimeOffset DateCreated { get; set; }

		public string Details { get; set; }

		[NotUpdatableField]
		public int? InternalProjectId { get; set; }

		[NotUpdatableField]
		public string InternalEntityCode { get; set; }

		[NotUpdatableField]
		public string ExternalProject { get; set; }

		[NotUpdatableField]
		public string ExternalEntityCode { get; set; }

		[NotUpdatableField]
		public int? InternalId { get; set; }

		[NotUpdatableField]
		public string ExternalId { get; set; }

		[NotUpdatableField]
		public string SubEntityCode { get; set; }
    }
}
