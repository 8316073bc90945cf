/*
 * Maps a row of dbo.itgAddOnConnects for OrmLite. The row pairs an AddOnId with a ConnectId and
 * adds a required Url, an active flag, and optional title, filter, field list and link template
 * strings. It holds data only.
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
	[Alias("itgAddOnConnects")]
	public class TableItgAddOnConnect : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key is not generated by the database, so the caller assigns Id before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		/// <summary>
		/// AddOnId and ConnectId are plain Guids with no foreign-key attribute, so OrmLite does not
		/// enforce a link to any other table.
		/// </summary>
		[Required]
		public Guid AddOnId { get; set; }
		
		[Required]
		public Guid ConnectId { get; set; }
		
		public string Title { get; set; }
		
		/// <summary>
		/// Url is the one required string; Title, Filter, Fields and LinkTemplate may stay null.
		/// </summary>
		[Required]
		public string Url { get; set; }
		
		public string Filter { get; set; }
		
		public string Fields { get; set; }
		
		[Required]
		public bool Active { get; set; }
		
		public string LinkTemplate { get; set; }
		
		#endregion
		
	}
}
