/*
 * Maps a row of dbo.itgFieldMappings for OrmLite. The row pairs an internal field name with an
 * external one under a MappingId, with a field type, an applied flag, a direction, an update
 * direction and a database-computed creation date.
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
	[Alias("itgFieldMappings")]
	public class TableItgFieldMapping : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The caller assigns the Guid key before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public Guid MappingId { get; set; }
		
		[Required]
		public string InternalFieldName { get; set; }
		
		[Required]
		public string ExternalFieldName { get; set; }
		
		[Required]
		public int FieldType { get; set; }
		
		/// <summary>
		/// Compute leaves DateCreated out of inserts and updates, so the database supplies it.
		/// </summary>
		[Compute]
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateCreated { get; set; }
		
		/// <summary>
		/// IsApplyed has no Alias, so the column name is exactly IsApplyed, and renaming the
		/// property changes the SQL.
		/// </summary>
		[Required]
		public bool IsApplyed { get; set; }
		
		/// <summary>
		/// Direction and UpdateDirection are separate required ints with no range set here.
		/// </summary>
		[Required]
		public int Direction { get; set; }
		
		[Required]
		public int UpdateDirection { get; set; }
		
		#endregion
		
	}
}
