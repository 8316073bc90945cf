/*
 * Holds everything the initial page needs to build itself for one user in one project. That covers
 * who the user is, which department and project are current, branding and header styling, date and
 * time-zone settings, a notification socket address and the tab tree. Tabs nest
 * InitialPageConfigTab objects, and each of those nests InitialPageConfigTabItem entries, so the
 * whole navigation comes back in one response.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.InitialPage
{
	[DataContract]
	[Api]
	public class InitialPageConfigResponse : IResponseDto
	{
		[DataMember(Name = "UserName")]
		[Description("Name of current user")]
		public string UserName { get; set; }

		[DataMember(Name = "UserId")]
		[Description("ID of current user")]
		public int UserId { get; set; }

		[DataMember(Name = "HelpLink")]
		[Description("Link to help page")]
		public string HelpLink { get; set; }

		[DataMember(Name = "EditionName")]
		[Description("Name of QAC Edition")]
		public string EditionName { get; set; }

		[DataMember(Name = "AppCode")]
		[Description("AppCode of QAC instance")]
		public string AppCode { get; set; }

		[DataMember(Name = "DeptId")]
		[Description("ID of current department")]
		public int DeptId { get; set; }

		[DataMember(Name = "ProjId")]
		[Description("ID of current project")]
		public int ProjId { get; set; }

		[DataMember(Name = "ProjName")]
		[Description("Name of current project")]
		public string ProjName { get; set; }

		[DataMember(Name = "HeaderBackgroundCSS")]
		[Description("CSS name for header background")]
		public string HeaderBackgroundCSS { get; set; }

		[DataMember(Name = "HeaderImageCSS")]
		[Description("CSS name for header image")]
		public string HeaderImageCSS { get; set; }

		[DataMember(Name = "LogoLink")]
		[Description("Link for QAC logotype")]
		public string LogoLink { get; set; }

		[DataMember(Name = "LogoImage")]
		[Description("Image for QAC logotype")]
		public string LogoImage { get; set; }

		[DataMember(Name = "CompanyName")]
		[Description("Name of the company")]
		public string CompanyName { get; set; }

		/// <summary>
		/// Nullable, so the field can be left null instead of being forced to true or false.
		/// </summary>
		[DataMember(Name = "SecurityAdmin")]
		[Description("Does current user have security admin privilages")]
		public bool? SecurityAdmin { get; set; }

		/// <summary>
		/// Plain int, so a width that is never set goes out as 0.
		/// </summary>
		[DataMember(Name = "LeftFrameWidth")]
		[Description("Width of left frame")]
		public int LeftFrameWidth { get; set; }

		[DataMember(Name = "DateFormat")]
		[Description("Date format for current user")]
		public string DateFormat { get; set; }

		/// <summary>
		/// A float rather than an int, so offsets that are not whole units can be carried.
		/// </summary>
		[DataMember(Name = "TimeZoneOffset")]
		[Description("Time zone offset for current user")]
		public float TimeZoneOffset { get; set; }

		[DataMember(Name = "ServerTimeOffset")]
		[Description("Time zone offset for server")]
		public float ServerTimeOffset { get; set; }

		[DataMember(Name = "NotificationSocketURL")]
		[Description("Notification socket URL")]
		public string NotificationSocketURL { get; set; }

		/// <summary>
		/// Serialized as an array in list order, and each tab carries its own list of items.
		/// </summary>
		[DataMember(Name = "Tabs")]
		[Description("An array of Tabs")]
		public List<InitialPageConfigTab> Tabs { get; set; }

	}
}
