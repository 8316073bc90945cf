/*
 * Maps a row of dbo.itgLinkedItems for OrmLite. The row links an internal int id to an external
 * string id under a ConnectId, with an optional sub-entity code and the time of the last sync.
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
	[Alias("itgLinkedItems")]
	public class TableItgLinkedItem : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The caller supplies the Guid key before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public Guid ConnectId { get; set; }
		
		/// <summary>
		/// InternalId is an int while ExternalId is a string, so external ids need not be numeric.
		/// </summary>
		[Required]
		public int InternalId { get; set; }
		
		[Required]
		public string ExternalId { get; set; }
		
		public string SubEntityCode { get; set; }
		
		/// <summary>
		/// LastSyncTime is required and non-nullable here, unlike the nullable LastSyncTime in
		/// TableItgConnect.
		/// </summary>
		[Required]
		public DateTimeOffset LastSyncTime { get; set; }
		
		#endregion
		
	}
}
