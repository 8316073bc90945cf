/*
 * Maps a row of dbo.itgDbQueue for OrmLite: one queued item holding a required QueueKey, a Content
 * string and the time it was added.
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
	[Alias("itgDbQueue")]
	public class TableItgDbQueue : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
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
		public string QueueKey { get; set; }
		
		[Required]
		public string Content { get; set; }
		
		/// <summary>
		/// DateAdded has no Compute attribute, so OrmLite writes whatever the object holds; an
		/// unset value is default(DateTime).
		/// </summary>
		[Required]
		public DateTime DateAdded { get; set; }
		
		#endregion
		
	}
}
