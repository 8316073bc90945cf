using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Estimated against actual hours of one work item (Area, Item) of a release (Id is the release
	/// id), as read from the release statistics view.
	/// </summary>
	public class ViewWorkHoursStatsByRelease : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public string Area { get; set; }

		public string Item { get; set; }

		public decimal? EstHrs { get; set; }

		public decimal? ActHrs { get; set; }

		public decimal? Variance { get; set; }

		public decimal PctVariance { get; set; }
	}
}
