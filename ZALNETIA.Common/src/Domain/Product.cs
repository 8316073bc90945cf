using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// The price list entry of an application (AppCode): the pricing plan and subscription prices a
	/// new department subscription starts with.
	/// </summary>
	public class Product : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public string ProductType { get; set; }

		public string PricingPlan { get; set; }

		public decimal SubscriptionPrice { get; set; }

		public decimal? SubscriptionPriceOwner { get; set; }

		public decimal? SubscriptionPricePartner { get; set; }

		public string BillingFreq { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }
	}
}
