/*
 * Maps a row of dbo.itgConnects for OrmLite. The row links an internal project and entity code to
 * an external project and entity code under an instance, with filters on each side, a direction
 * and an active flag. It also records sync progress: the last sync time, a cut-off time, file sync
 * limits, the current mapping, and the id, date and type of the last incoming and outgoing syncs.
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
	[Alias("itgConnects")]
	public class TableItgConnect : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		/// <summary>
		/// InstanceId is a Guid of the same type as TableItgInstance.Id; InternalProjectId is an
		/// int.
		/// </summary>
		[Required]
		public Guid InstanceId { get; set; }
		
		[Required]
		public int InternalProjectId { get; set; }
		
		[Required]
		public string InternalEntityCode { get; set; }
		
		public string InternalFilter { get; set; }
		
		[Required]
		public string ExternalProject { get; set; }
		
		[Required]
		public string ExternalEntityCode { get; set; }
		
		public string ExternalFilter { get; set; }
		
		/// <summary>
		/// Direction is a plain int, and this class puts no range on it.
		/// </summary>
		[Required]
		public int Direction { get; set; }
		
		[Required]
		public bool IsActive { get; set; }
		
		/// <summary>
		/// LastSyncTime and SkipOlderThen use DateTimeOffset and keep the offset, while DateUpdated
		/// and the incoming and outgoing sync dates use DateTime.
		/// </summary>
		public DateTimeOffset? LastSyncTime { get; set; }
		
		public DateTimeOffset? SkipOlderThen { get; set; }
		
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateUpdated { get; set; }
		
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
		
		[Required]
		public bool SynchronizeFiles { get; set; }
		
		/// <summary>
		/// FileSizeLimit is a required int, and no unit or range is given here.
		/// </summary>
		[Required]
		public int FileSizeLimit { get; set; }
		
		public Guid? CurrentMappingId { get; set; }
		
		[Required]
		public bool InitialSynchronization { get; set; }
		
		/// <summary>
		/// Each incoming and outgoing id, date and type is nullable, so either side can have no
		/// sync recorded.
		/// </summary>
		public Guid? IncomingSyncId { get; set; }
		
		public DateTime? IncomingSyncDate { get; set; }
		
		public int? IncomingSyncType { get; set; }
		
		public Guid? OutgoingSyncId { get; set; }
		
		public DateTime? OutgoingSyncDate { get; set; }
		
		public int? OutgoingSyncType { get; set; }
		
		#endregion
		
	}
}
