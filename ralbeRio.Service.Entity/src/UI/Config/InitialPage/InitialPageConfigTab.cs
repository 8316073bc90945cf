/*
 * Describes one top-level tab in the initial page's navigation. It holds the tab's title,
 * identifier, link, style class, active flag and the items shown under it.
 */
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.InitialPage
{
	[DataContract]
	[Api]
	public class InitialPageConfigTab
	{
		[DataMember(Name = "Title")]
		[Description("Title of Tab")]
		public string Title { get; set; }

		[DataMember(Name = "Id")]
		[Description("ID of Tab")]
		public string Id { get; set; }

		[DataMember(Name = "Href")]
		[Description("Href of Tab")]
		public string Href { get; set; }

		[DataMember(Name = "Cls")]
		[Description("Cls")]
		public string Cls { get; set; }

		/// <summary>
		/// Nullable, so a tab can carry no active flag at all, in addition to true or false.
		/// </summary>
		[DataMember(Name = "Active")]
		[Description("Is tab active?")]
		public bool? Active { get; set; }

		[DataMember(Name = "Items")]
		[Description("An array of Tab's items")]
		public List<InitialPageConfigTabItem> Items { get; set; }
	}
}
