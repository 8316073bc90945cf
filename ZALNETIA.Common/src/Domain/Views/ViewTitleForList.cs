using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// The title settings of a list type (ListTypeCode) in a department, as read from the titles view,
	/// which adds the list's Title and GroupId.
	/// </summary>
	public class ViewTitleForList : IEntity, IIdentifiableEntity<int>, IDeptSpecificDomainEntity, IHasTitle, IHasDateUpdated, IHasUpdateUser
	{
		public int Id { get; set; }

		public string ListTypeCode { get; set; }

		public int DeptId { get; set; }

		public string Value1 { get; set; }

		public string Value2 { get; set; }

		public string Value3 { get; set; }

		public string Value4 { get; set; }

		public string Value5 { get; set; }

		public string Value6 { get; set; }

		public string Value7 { get; set; }

		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }

		public string Title { get; set; }

		public int GroupId { get; set; }
	}
}
