/*
 * Maps a row of dbo.itgLogs for OrmLite: one log message with a level and optional details,
 * optionally tied to a connect and a linked item, and stamped by the database when created.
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
	[Alias("itgLogs")]
	public class TableItgLog : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key has no AutoIncrement, so the caller sets it.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		/// <summary>
		/// ConnectId and LinkedItemId are both nullable, so an entry may relate to either, both or
		/// neither.
		/// </summary>
		public Guid? ConnectId { get; set; }
		
		public Guid? LinkedItemId { get; set; }
		
		/// <summary>
		/// LogLevel is a plain int, and no range is set here.
		/// </summary>
		[Required]
		public int LogLevel { get; set; }
		
		[Required]
		public string Message { get; set; }
		
		/// <summary>
		/// Compute leaves this column out of inserts and updates; it is a DateTimeOffset, unlike
		/// the DateTime DateCreated columns elsewhere.
		/// </summary>
		[Compute]
		[DoNotCopyToRecordset]
		[Required]
		public DateTimeOffset DateCreated { get; set; }
		
		public string Details { get; set; }
		
		#endregion
		
	}
}
