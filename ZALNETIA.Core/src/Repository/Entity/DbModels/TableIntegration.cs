/*
 * Maps a row of dbo.Integrations for OrmLite: a titled integration of a given type with an active
 * flag, an optional department and user, connection addresses, login fields and a free-text
 * Settings value. It holds data only.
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
	[Alias("Integrations")]
	public class TableIntegration : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// The Guid key has no AutoIncrement, so the caller must assign Id before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		public string Title { get; set; }
		
		[Required]
		public Guid TypeId { get; set; }
		
		/// <summary>
		/// DeptId and UserId are both nullable, so a row may set either one, both or neither.
		/// </summary>
		public int? DeptId { get; set; }
		
		public int? UserId { get; set; }
		
		[Required]
		public bool IsActive { get; set; }
		
		public string URL { get; set; }
		
		public string Login { get; set; }
		
		public string Password { get; set; }
		
		public string Settings { get; set; }
		
		public string ExternalURL { get; set; }
		
		#endregion
		
	}
}
