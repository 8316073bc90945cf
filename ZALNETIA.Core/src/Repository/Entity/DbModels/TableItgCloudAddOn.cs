/*
 * Maps a row of dbo.itgCloudAddOns for OrmLite. The row stores registration data for an add-on:
 * keys, a shared secret, server and plugin versions, a base URL, product and event types, a
 * description and an OAuth client id. It holds data only.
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
	[Alias("itgCloudAddOns")]
	public class TableItgCloudAddOn : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key has no AutoIncrement, so the caller sets Id before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		/// <summary>
		/// Every column other than Id is an unmarked string, so a row may be stored with any of
		/// them null.
		/// </summary>
		public string Key { get; set; }
		
		public string ClientKey { get; set; }
		
		public string SharedSecret { get; set; }
		
		public string ServerVersion { get; set; }
		
		public string PluginsVersion { get; set; }
		
		public string BaseUrl { get; set; }
		
		public string ProductType { get; set; }
		
		public string Description { get; set; }
		
		public string EventType { get; set; }
		
		public string OAuthClientId { get; set; }
		
		#endregion
		
	}
}
