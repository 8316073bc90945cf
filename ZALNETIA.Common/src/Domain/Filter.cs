using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Display profiles exist only for the four entity types shown.
	/// </summary>
	[DisplayProfile((int) EntityTypeEnum.Bug, (byte) EntityCodeProfilesEnum.FiltersEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.Email, (byte) EntityCodeProfilesEnum.FiltersEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.TestCase, (byte) EntityCodeProfilesEnum.FiltersEntityCode)]
	[DisplayProfile((int) EntityTypeEnum.TestSet, (byte) EntityCodeProfilesEnum.FiltersEntityCode)]
	[OpenApiTag("Filters")]
	[DataContract]
	public class Filter : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[SortableIndex(1000)]
		public int Id { get; set; }

		/// <summary>
		/// whose filters these are
		/// </summary>
		[SortableIndex(2000)]
		public string EntityCode { get; set; }

		/// <summary>
		/// for top down 
		/// </summary>
		[ForeignKey(typeof(Dept), OnDelete="NO ACTION")] // required for automapping to services
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "DeptName", filterAction: QueryAction.MultiTenantOrMaster)]
		public int DeptId { get; set; }

		/// <summary>
		/// Public to dept or if owner is administrator
		/// </summary>
		[SortableIndex(3000)]
		public bool IsPublic { get; set; }

		/// <summary>
		/// visible description of filter for this user
		/// </summary>
		[SortableIndex(9000)]
		public string Title { get; set; }

		[SortableIndex(9001)]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }

		/// <summary>
		/// Nullable, so a filter may have no recorded creator.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int? CreateUserId { get; set; }

		public DateTime DateCreated { get; set; }
		public DateTime DateUpdated { get; set; }

		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		/// <summary>
		/// DataSource and FilterType are kept as text, separate from the AccessType enum.
		/// </summary>
		public string DataSource { get; set; }

		public string FilterType { get; set; }

		/// <summary>
		/// The level of access shared by this filter.
		/// </summary>
		[DotNetField(valueKind: DotNetFieldValueKindEnum.Enumerated, dataType: typeof(Common.Constants.FilterType))]
		public Common.Constants.FilterType AccessType { get; set; }

		/// <summary>
		/// Filter condition stored ahead of time for use in queries.
		/// </summary>
		public string PreProcessedWhere { get; set; }

		#endregion

		//external access for the wizard
		[Ignore]
		public List<FilterItem> FilterItems { get; set; }
	}
}
