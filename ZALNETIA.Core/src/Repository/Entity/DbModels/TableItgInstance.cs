/*
 * Maps a row of dbo.itgInstances for OrmLite. The row describes a connection target owned by a
 * department: its type, name, description, REST URL, login fields, secret, active flag and last
 * update.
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
	[Alias("itgInstances")]
	public class TableItgInstance : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key is not generated by the database, so the caller assigns it.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public int DeptId { get; set; }
		
		public string Type { get; set; }
		
		public string Name { get; set; }
		
		public string Description { get; set; }
		
		/// <summary>
		/// With no Alias, the column name is exactly RESTURL.
		/// </summary>
		public string RESTURL { get; set; }
		
		public string Login { get; set; }
		
		public string Password { get; set; }
		
		/// <summary>
		/// DateUpdated has no Compute attribute, so OrmLite writes the object's value on each
		/// insert or update.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public DateTime DateUpdated { get; set; }
		
		/// <summary>
		/// UpdateUserId is nullable here, unlike the required UpdateUserId in TableItgConnect.
		/// </summary>
		[DoNotCopyToRecordset]
		public int? UpdateUserId { get; set; }
		
		[Required]
		public bool IsActive { get; set; }
		
		public string Secret { get; set; }
		
		#endregion
		
	}
}
