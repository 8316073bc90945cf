/*
 * Row model for companies: an auto-increment Id key, a name and an optional ProjId. It also holds
 * creation and update stamps with the updating user's id, and a UserName that the query attribute
 * on UpdateUserId names as its associated column.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Company is the model object representing the Companies table; departments belong to a
	/// company.
	/// </summary>
	[OpenApiTag("Companies")]
	public class Company : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[SortableIndex(1000)]
		public int Id { get; set; }

		[SortableIndex(9000)]
		public string CompanyName { get; set; }

		/// <summary>
		/// Nullable, so a company may have no ProjId.
		/// </summary>
		public int? ProjId { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		// External
		public string UserName { get; set; }
	}
}
