using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Description of one field (grid column) of an entity screen, stored in the Grids table.
	/// EntityCode is the form name, Name the column name and FieldType the name of a FieldTypes
	/// member; IntFieldType is its number (the report data type when one is set). The Is* flags are
	/// stored as "Y"/"N".
	/// </summary>
	public class Metadata : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IEntityCodeSpecificEntity, IHasDateCreated, IHasUserId
	{
		public int Id { get; set; }

		public int UserId { get; set; }

		/// <summary>
		/// Form name, i.e. the entity code the field belongs to.
		/// </summary>
		public string EntityCode { get; set; }

		public string GridName { get; set; }

		public string QuickEditSection { get; set; }

		public short ColNbr { get; set; }

		public short ColNbrQuickEdit { get; set; }

		/// <summary>
		/// Column name of the field.
		/// </summary>
		public string Name { get; set; }

		public string Caption { get; set; }

		public int ColWidth { get; set; }

		/// <summary>
		/// Name of a FieldTypes member.
		/// </summary>
		public string FieldType { get; set; }

		/// <summary>
		/// FieldTypes value as a number.
		/// </summary>
		public int IntFieldType { get; set; }

		public bool IsColLocked { get; set; }

		public bool IsColVisible { get; set; }

		public bool IsColVisibleQuickEdit { get; set; }

		public bool IsRequired { get; set; }

		public string DropDownSQL { get; set; }

		public int RowHeight { get; set; }

		public DateTime DateCreated { get; set; }

		public string DefaultValue { get; set; }

		public string Formula { get; set; }

		public string ListTypeCode { get; set; }

		public int ProjectId { get; set; }

		public decimal? MinValue { get; set; }

		public decimal? MaxValue { get; set; }

		public bool IsFieldBasedChoiceList { get; set; }

		public int? BasedOnGridId { get; set; }

		public bool IsDetailedLinkVisible { get; set; }

		public string DBConnection { get; set; }

		public string ColDescription { get; set; }

		public bool AllowGrouping { get; set; }

		public int? DisplayWidthPx { get; set; }

		public bool IsInternalUseOnly { get; set; }

		public int? RptColWidth { get; set; }

		public int? RptColDataType { get; set; }

		public string SubFormName { get; set; }

		// Not stored
		/// <summary>
		/// Values the field accepts, filled from its drop-down query on request.
		/// </summary>
		public AllowedValue[] AllowedValues { get; set; }

		/// <summary>
		/// Width saved by the user for this field.
		/// </summary>
		public int UserColWidth { get; set; }

		/// <summary>
		/// Id of the list whose field this is, for list fields.
		/// </summary>
		public int? ListManagerId { get; set; }

		/// <summary>
		/// Stored column name of a list field exposed under another name.
		/// </summary>
		public string ListColName { get; set; }
	}
}
