/*
 * Maps a row of dbo.itgWorkflowNodes for OrmLite. Each row records one transition: a start node
 * with its name and status, an arc with its name, and an end node with its name and status,
 * optionally under a ConnectId. It holds data only.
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
	[Alias("itgWorkflowNodes")]
	public class TableItgWorkflowNode : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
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
		
		/// <summary>
		/// ConnectId is nullable, so a transition row may stand without a connect.
		/// </summary>
		public Guid? ConnectId { get; set; }
		
		/// <summary>
		/// Node, arc and status ids are unmarked strings rather than Guids, so any id format fits
		/// and any of them may be null.
		/// </summary>
		public string StartNodeId { get; set; }
		
		public string StartNodeName { get; set; }
		
		public string StartStatusId { get; set; }
		
		public string ArcId { get; set; }
		
		public string ArcName { get; set; }
		
		public string EndNodeId { get; set; }
		
		public string EndNodeName { get; set; }
		
		public string EndStatusId { get; set; }
		
		#endregion
		
	}
}
