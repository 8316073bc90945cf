/*
 * Maps rows of the dbo.View_PersonSecurityGroups view onto a plain OrmLite data class that has one
 * property per column and no behaviour of its own. Schema and Alias on the class select the view.
 * The attributes on each property mark columns as key, computed, required, kept out of updates or
 * kept out of recordset copies, for the mapping and repository code that reads them.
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
	/// Defines the Data Class for the View_PersonSecurityGroups view
	/// </summary>
	[Schema("dbo")]
	[Alias("View_PersonSecurityGroups")]
	public class ViewPersonSecurityGroup : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
		
		[NotUpdatableField]
		[Required]
		public string AppCode { get; set; }
				
		[NotUpdatableField]
		[Required]
		public int DeptId { get; set; }
				
		/// <summary>
		/// ProjId is marked DoNotCopyToRecordset but, unlike the project name and code around it,
		/// has no NotUpdatableField mark.
		/// </summary>
		[DoNotCopyToRecordset]
		[Required]
		public int ProjId { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string ProjName { get; set; }
				
		/// <summary>
		/// UserId has no NotUpdatableField mark, and neither does SecurityGroupId below; most other
		/// columns taken from the view carry that mark.
		/// </summary>
		[Required]
		public int UserId { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string SecurityUserName { get; set; }
						
		/// <summary>
		/// Alias binds Id to the PersonSecurityGroupId column, so one int key meets both
		/// IHasId&lt;int&gt; and IIdentifiableEntity&lt;int&gt; while the view keeps its own column
		/// name.
		/// </summary>
		[Alias("PersonSecurityGroupId")]
		[NotUpdatableField]
		[PrimaryKeyAttribute]
		public int Id { get; set; }
								
		public System.Nullable<int> SecurityGroupId { get; set; }
						
		/// <summary>
		/// DateCreated is nullable here, so readers must allow for a missing value. Compute keeps
		/// it out of OrmLite-generated INSERT and UPDATE statements, which leaves its value to the
		/// database.
		/// </summary>
		[DoNotCopyToRecordset]
		[ComputeAttribute]
		public System.Nullable<System.DateTime> DateCreated { get; set; }
				
		[DoNotCopyToRecordset]
		public System.Nullable<System.DateTime> DateUpdated { get; set; }
				
		[DoNotCopyToRecordset]
		public System.Nullable<int> UpdateUserId { get; set; }
				
		[NotUpdatableField]
		public string GroupName { get; set; }
				
		[NotUpdatableField]
		public string UserName { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string Email { get; set; }
				
		[NotUpdatableField]
		public string WorkPhone { get; set; }
				
		[NotUpdatableField]
		public string IsActive { get; set; }
				
		[NotUpdatableField]
		[Required]
		public string IsProjectActive { get; set; }
			}
#endregion
}
