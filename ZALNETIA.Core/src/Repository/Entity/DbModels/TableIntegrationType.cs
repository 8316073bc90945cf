/*
 * Maps a row of dbo.IntegrationTypes for OrmLite: a titled kind of integration with a description,
 * privacy and SaaS flags, a service URL and a Settings string. Its Guid Id is the same type as
 * TableIntegration.TypeId.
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
	[Alias("IntegrationTypes")]
	public class TableIntegrationType : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
	{

		#region Properties
		
		/// <summary>
		/// No AutoIncrement on the Guid key, so the caller supplies Id before insert.
		/// </summary>
		[Alias("Id")]
		[PrimaryKey]
		[NotUpdatableField]
		[Required]
		public Guid Id { get; set; }
		
		[Required]
		public string Title { get; set; }
		
		public string Description { get; set; }
		
		/// <summary>
		/// IsPrivate and IsSaaS are non-nullable bools, so an object built without setting them
		/// carries false.
		/// </summary>
		[Required]
		public bool IsPrivate { get; set; }
		
		[Required]
		public bool IsSaaS { get; set; }
		
		public string ServiceURL { get; set; }
		
		public string Settings { get; set; }
		
		#endregion
		
	}
}
