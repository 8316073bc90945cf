using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// The choices a user made the last time items were linked (linked entity Type, Folder, the
	/// picked Titles, LinkAs and whether inactive items were shown). Saved as JSON in a preference so
	/// the link dialog can start from them again.
	/// </summary>
	public class LastSelectedLinkedItem : IEntity
	{
		public ValueCaption Type { get; set; }

		public ValueCaption Folder { get; set; }

		public ItemTitle[] Title { get; set; }

		public ValueCaption LinkAs { get; set; }

		public bool ShowInactive { get; set; }

		/// <summary>
		/// A stored value with the caption it was shown with.
		/// </summary>
		public class ValueCaption
		{
			public string Value { get; set; }

			public string Caption { get; set; }
		}

		/// <summary>
		/// A picked item: its Id and title.
		/// </summary>
		public class ItemTitle
		{
			public int Id { get; set; }

			public string Title { get; set; }
		}
	}
}
