/*
 * Describes one entry inside a tab. It holds the entry's identifier, title and logo, a direct
 * link, separate addresses for the left and main frames, and whether it is the default entry.
 */
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.InitialPage
{
	[DataContract]
	[Api]
	public class InitialPageConfigTabItem
	{
		[DataMember(Name = "Href")]
		[Description("Direct link to Tab's item")]
		public string Href { get; set; }

		[DataMember(Name = "Id")]
		[Description("ID of Tab's item")]
		public string Id { get; set; }

		[DataMember(Name = "Title")]
		[Description("Title of Tab's item")]
		public string Title { get; set; }

		[DataMember(Name = "Logo")]
		[Description("URL to logotype of Tab's item")]
		public string Logo { get; set; }

		/// <summary>
		/// Left and Main are two separate addresses, one per frame, so one item sets both frames at
		/// once.
		/// </summary>
		[DataMember(Name = "Left")]
		[Description("URL for left frame of Tab's item")]
		public string Left { get; set; }

		[DataMember(Name = "Main")]
		[Description("URL for main frame of Tab's item")]
		public string Main { get; set; }
		
		/// <summary>
		/// Nullable, like the tab's own Active flag.
		/// </summary>
		[DataMember(Name = "Active")]
		[Description("Is it default Tab's item?")]
		public bool? Active { get; set; }
	}
}
