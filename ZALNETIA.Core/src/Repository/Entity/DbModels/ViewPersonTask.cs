/*
 * Maps dbo.View_PersonTasks rows onto an OrmLite data class that holds a task reminder for a user:
 * the reminder times, units and duration, a notified flag, audit columns and the names joined from
 * other data.
 */
#region Using directives

using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Contracts;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Core.Repository.Entity.Attributes;
using zenteRix.Models;
using ZALNETIA.Core.Repository.Entity.Interfaces;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
#region user classes
	
	/// <summary>
	/// Defines the Data Class for the View_PersonTasks view
	/// </summary>
	[Schema("dbo")]
	[Alias("View_PersonTasks")]
	public class ViewPersonTask: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
				
		/// <summary>
		/// The key column is PersonTaskId, which Alias exposes as Id to meet IHasId&lt;int&gt;.
		/// </summary>
		[Alias("PersonTaskId")]
		[NotUpdatableField]
		[PrimaryKeyAttribute]
		[Required]
		public int Id { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }
				
		[Required]
		public int UserId { get; set; }
				
		[Required]
		public int TaskId { get; set; }
				
		/// <summary>
		/// Both reminder times are required plain DateTime values with no offset of their own, so
		/// which clock each one holds is decided by the view, not by this type.
		/// </summary>
		[Required]
		public System.DateTime DateReminder { get; set; }
				
		[Required]
		public System.DateTime DateReminderServerTime { get; set; }
				
		[Required]
		public int ReminderUnits { get; set; }
				
		[Required]
		public string ReminderDuration { get; set; }
				
		/// <summary>
		/// IsNotified is text rather than a bool and has no Required mark, so it may be null.
		/// </summary>
		public string IsNotified { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
				
		/// <summary>
		/// Compute keeps DateCreated out of OrmLite-generated INSERT and UPDATE statements. Like
		/// the other audit columns, it is also marked DoNotCopyToRecordset.
		/// </summary>
		[DoNotCopyToRecordset]
		[ComputeAttribute]
		[Required]
		public System.DateTime DateCreated { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public System.DateTime DateUpdated { get; set; }
				
		/// <summary>
		/// The last three columns carry NotUpdatableField and have no Required mark, unlike the
		/// task's own columns above them.
		/// </summary>
		[NotUpdatableField]
		public string UserName { get; set; }
				
		[NotUpdatableField]
		public string Person { get; set; }
				
		[NotUpdatableField]
		public string ReminderFreq { get; set; }
			}
#endregion
}
