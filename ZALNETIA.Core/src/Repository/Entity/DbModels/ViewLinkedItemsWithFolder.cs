/*
 * Maps rows of dbo.View_LinkedItemsWithFolders: the link columns LinkId, EntityCode, FKId,
 * LinkedEntityCode and LinkedFKId plus Status, Title, FolderName and IsActive, every one carrying
 * NotUpdatableField.
 */
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_LinkedItemsWithFolders")]
    public class ViewLinkedItemsWithFolder:IDbEntity
    {
		/// <summary>
		/// Unlike ViewLinkedItem, LinkId keeps its own name with no PrimaryKey and no IHasId, so
		/// OrmLite's fallback key is this first property.
		/// </summary>
		[NotUpdatableField, Required]
		public int LinkId { get; set; }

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
		public string Status { get; set; }

		[NotUpdatableField]
		public string Title { get; set; }

		[NotUpdatableField]
		public string FolderName { get; set; }

		[NotUpdatableField]
		public string IsActive { get; set; }
    }
}
