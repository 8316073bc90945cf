/*
 * Maps dbo.View_PersonVariables rows onto an OrmLite data class that holds one named variable per
 * user: its token name, friendly name and value, along with creator and audit columns and the
 * user's name.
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
	/// Defines the Data Class for the View_PersonVariables view
	/// </summary>
	[Schema("dbo")]
	[Alias("View_PersonVariables")]
	public class ViewPersonVariable: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
				
		/// <summary>
		/// The key column is UserVariableId, which Alias exposes as Id to meet IHasId&lt;int&gt;.
		/// </summary>
		[Alias("UserVariableId")]
		[NotUpdatableField]
		[PrimaryKeyAttribute]
		[Required]
		public int Id { get; set; }
				
		[Required]
		public int UserId { get; set; }
				
		[Required]
		public string VariableTokenName { get; set; }
				
		[Required]
		public string VariableFriendlyName { get; set; }
				
		/// <summary>
		/// VariableValue is the only one of the variable's own columns without Required, so a
		/// variable may exist with a null value.
		/// </summary>
		public string VariableValue { get; set; }
				
		/// <summary>
		/// CreateUserId, unlike UpdateUserId below, has no DoNotCopyToRecordset mark.
		/// </summary>
		[Required]
		public int CreateUserId { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
				
		[DoNotCopyToRecordset]
		[ComputeAttribute]
		[Required]
		public System.DateTime DateCreated { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public System.DateTime DateUpdated { get; set; }
				
		[NotUpdatableField]
		public string UserName { get; set; }
			}
#endregion
}
