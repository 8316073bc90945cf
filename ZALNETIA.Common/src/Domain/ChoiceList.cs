using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// The values of one lookup (validation type) of an entity. Name is the lookup code, Caption the
	/// text shown for it, Values the codes in display order; Sort means the values are kept in
	/// alphabetical order instead of a stored sort order.
	/// </summary>
	public class ChoiceList : IEntity
	{
		public string Name { get; set; }

		public string Caption { get; set; }

		public string[] Values { get; set; }

		public bool Sort { get; set; }
	}
}
