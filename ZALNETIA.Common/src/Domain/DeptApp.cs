/*
 * Holds the subscription and billing row of a department, keyed by its own Id and tied to the
 * parent Dept through DeptId. Dept writes its Id into DeptId whenever this object is read or
 * attached through Dept.DeptApp. A DeptId set here directly is therefore overwritten by the
 * parent's Id on those paths. Several fields name companion columns, such as PayerUserName,
 * BillingCycle and PricingPlanName, that the query layer shows beside them.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// DeptApp holds the subscription and billing settings of a Dept
	/// </summary>
	[OpenApiTag("Departments")]
	[DataContract]
	public class DeptApp : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		/// <summary>
		/// Link to the parent department, shown as a named link that uses the parent's DeptName
		/// rather than the bare number.
		/// </summary>
		[LinkStructure(structureStyle: LinkStyles.NamedObjectLink, objectLinkPropertyName: "DeptName")]
		public int DeptId { get; set; }

		public string AppCode { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "PayerUserName")]
		public int PayerUserId { get; set; }

		public string CCNbr { get; set; }

		public string CCTypeCode { get; set; }

		public DateTime CCExpireDate { get; set; }

		public string CCName { get; set; }

		public string MgrName { get; set; }

		public string MgrPhone { get; set; }

		/// <summary>
		/// Filtering on the subscription start is explicit only, and query results pair it with the
		/// BillingCycle column.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Explicit, associatedSourceColumns: "BillingCycle")]
		public DateTime? DateSubBegin { get; set; }

		public DateTime? DateSubEnd { get; set; }

		public DateTime? DateLastBill { get; set; }

		public decimal? LastBillAmt { get; set; }

		public decimal? TotalBillAmt { get; set; }

		public string MarketingCode { get; set; }

		public string FileAttachmentPath { get; set; }

		public string SubCanceledBy { get; set; }

		public bool IsBillingError { get; set; }

		public bool IsBillingExempt { get; set; }

		public int? AffiliateId { get; set; }

		/// <summary>
		/// Stored as a string code; query results show the matching PricingPlanName beside it.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "PricingPlanName")]
		public string PricingPlan { get; set; }

		public int LicenseNbrUsers { get; set; }

		public decimal SubscriptionPrice { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		//External
		public string UserName { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public string ProductType { get; set; }

		public string PromotionCode { get; set; }

		public int? ClientId { get; set; }

		public string DbConnectionString { get; set; }

		public string IPAddress { get; set; }

		public string LicenseNbrUsersSign { get; set; }

		public string GlobalID { get; set; }
		#endregion
	}
}
