/*
 * Maps a row of dbo.itgFieldLookups for OrmLite: one pair of internal and external field values
 * that belongs to the field mapping named by FieldMappingId.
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
	[Alias("itgFieldLookups")]
	public class TableItgFieldLookup : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key is not generated by the database, so the caller sets it.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		/// <summary>
		/// FieldMappingId is a Guid of the same type as TableItgFieldMapping.Id.
		/// </summary>
		[Required]
		public Guid FieldMappingId { get; set; }
		
		/// <summary>
		/// Both values are required strings, so each pair must fill both sides.
		/// </summary>
		[Required]
		public string InternalFieldValue { get; set; }
		
		[Required]
		public string ExternalFieldValue { get; set; }
		
		#endregion
		
	}
}
