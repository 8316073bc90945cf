using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One level of a listing's grouping: the field Name to group by and an optional Value. Saved
	/// as JSON in the user's grouping preference.
	/// </summary>
	public class GroupingItem : IEntity
	{
		public string Name { get; set; }

		public string Value { get; set; }
	}
}
