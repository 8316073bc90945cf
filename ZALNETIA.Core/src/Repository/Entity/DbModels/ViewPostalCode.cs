/*
 * Maps dbo.View_PostalCodes rows onto an OrmLite data class that holds a city, state, postal code
 * and country, together with audit columns and a user name.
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
	/// Defines the Data Class for the View_PostalCodes view
	/// </summary>
	[Schema("dbo")]
	[Alias("View_PostalCodes")]
	public class ViewPostalCode: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
	{
				
		/// <summary>
		/// The key column is PostalCodeId, which Alias exposes as Id to meet IHasId&lt;int&gt; and
		/// IIdentifiableEntity&lt;int&gt;.
		/// </summary>
		[Alias("PostalCodeId")]
		[NotUpdatableField]
		[PrimaryKeyAttribute]
		[Required]
		public int Id { get; set; }
				
		[Required]
		public string City { get; set; }
				
		[Required]
		public string State { get; set; }
				
		/// <summary>
		/// PostalCode is text rather than a number, so codes keep leading zeros and any letters.
		/// </summary>
		[Required]
		public string PostalCode { get; set; }
				
		[Required]
		public string Country { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public int UpdateUserId { get; set; }
				
		/// <summary>
		/// Compute keeps DateCreated out of OrmLite-generated INSERT and UPDATE statements, so its
		/// value comes from the database.
		/// </summary>
		[DoNotCopyToRecordset]
		[ComputeAttribute]
		[Required]
		public System.DateTime DateCreated { get; set; }
				
		[DoNotCopyToRecordset]
		[Required]
		public System.DateTime DateUpdated { get; set; }
				
		/// <summary>
		/// UserName is the only column without Required, so it may be null.
		/// </summary>
		[NotUpdatableField]
		public string UserName { get; set; }
			}
#endregion
}
