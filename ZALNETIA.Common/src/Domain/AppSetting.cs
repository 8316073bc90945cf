/*
 * Data-only setting record keyed by an int Id and an app code. It holds a named value plus display
 * data such as parent names, icons, sort order, column width and type, and a drop-down SQL string.
 * Its created, updated and update-user fields come from the audit interfaces it implements.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using System;

namespace ZALNETIA.Common.Domain
{
	public class AppSetting :
		IEntity,
		IIdentifiableEntity<int>,
		IAppCodeSpecificEntity,
		IHasDateCreated,
		IHasDateUpdated,
		IHasUpdateUser
	{
		/// <summary>
		/// Id is the only property here marked NonAuditable.
		/// </summary>
		[NonAuditable]
		public int Id { get; set; }

		public string AppCode { get; set; }

		public string ParentName { get; set; }

		public string SettingName { get; set; }

		public string FriendlyName { get; set; }

		public string Value { get; set; }

		/// <summary>
		/// Held as a string rather than a bool, as IsExpanded is.
		/// </summary>
		public string IsDisplayed { get; set; }

		public string SettingTypeCode { get; set; }

		public int? ColWidth { get; set; }

		public int? ColDataType { get; set; }

		public string DropDownSQL { get; set; }

		public string SecurityEntity { get; set; }

		public int SortOrder { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public string Icon { get; set; }

		public string TargetFrame { get; set; }

		public string ParentFriendlyName { get; set; }

		public string IconExpanded { get; set; }

		public string IsExpanded { get; set; }

		public int UpdateUserId { get; set; }

		public string UserName { get; set; }
	}
}
