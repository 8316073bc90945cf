/*
 * Maps a row of dbo.itgUserMappings for OrmLite: one pairing of an internal user email with an
 * external user email for the instance named by InstanceId.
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
	[Alias("itgUserMappings")]
	public class TableItgUserMapping : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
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
		
		/// <summary>
		/// InstanceId is a Guid of the same type as TableItgInstance.Id.
		/// </summary>
		[Required]
		public Guid InstanceId { get; set; }
		
		/// <summary>
		/// Both emails are required strings, and no format check is made here.
		/// </summary>
		[Required]
		public string InternalUserEmail { get; set; }
		
		[Required]
		public string ExternalUserEmail { get; set; }
		
		#endregion
		
	}
}
