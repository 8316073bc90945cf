/*
 * Maps rows of the dbo.View_CustomFields view to OrmLite objects, one per custom field definition,
 * and exposes the integer key as Id for the IHasId and IIdentifiableEntity contracts.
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
	[Alias("View_CustomFields")]
	public class ViewCustomField : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
		/// <summary>
		/// OrmLite reads and writes the FieldId column through this property, so a lookup by Id
		/// becomes a filter on FieldId.
		/// </summary>
		[Alias("FieldId")][NotUpdatableField][Required][PrimaryKey]
		public int Id { get; set; }
		[Required]
		public int GroupId { get; set; }
		[Required]
		public string EntityCode { get; set; }
		[Required]
		public short CustomFieldNbr { get; set; }
		[Required]
		public string FieldName { get; set; }
		[Required]
		public string FieldType { get; set; }
		[Required]
		public int FieldSize { get; set; }
		public string FieldRule { get; set; }
		/// <summary>
		/// IsRequired is a string, not a bool, so the flag comes through exactly as the view stores
		/// it and callers compare text.
		/// </summary>
		[Required]
		public string IsRequired { get; set; }
		public string LookupName { get; set; }
		[Required][DoNotCopyToRecordset]
		public int UpdateUserId { get; set; }
		/// <summary>
		/// [Compute] makes OrmLite leave this column out of INSERT and UPDATE statements and only
		/// read it back.
		/// </summary>
		[Required][DoNotCopyToRecordset][Compute]
		public DateTime DateCreated { get; set; }
		[Required][DoNotCopyToRecordset]
		public DateTime DateUpdated { get; set; }
		public string IsInternalUseOnly { get; set; }
		[NotUpdatableField]
		public string UserName { get; set; }
	}
}
