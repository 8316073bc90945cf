/*
 * Maps the dbo.itgMappings table for OrmLite as one Guid-keyed row tied to a connection by
 * ConnectId, with its audit columns marked DoNotCopyToRecordset.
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
	/// <summary>
	/// Table dbo.itgMappings. It groups field mappings under one connection with a required Name.
	/// </summary>
	[Schema("dbo")]
	[Alias("itgMappings")]
	public class TableItgMapping : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The key is not AutoIncrement, so the caller must assign this Guid before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public Guid ConnectId { get; set; }
		
		[Required]
		public string Name { get; set; }
		
		/// <summary>
		/// Optional, unlike Name, so a mapping may be saved with no description.
		/// </summary>
		public string Description { get; set; }
		
		/// <summary>
		/// DateUpdated and UpdateUserId must be supplied on every save.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateUpdated { get; set; }
		
		/// <summary>
		/// A non-nullable int here, whereas UpdateUserId in itgInstances is nullable and may be
		/// left unset.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
		
		#endregion
		
	}
}
