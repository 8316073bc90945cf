/*
 * Project summary returned as a list by GetProjectsRequest and extended by ProjectFullDTO with
 * issue types, components and versions.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	using System.Collections.Generic;

	public class ProjectBaseDTO
	{
		public string id { get; set; }
		public string self { get; set; }
		public string key { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		/// <summary>
		/// Nested lead details, held as a ProjectLeadDTO.
		/// </summary>
		public ProjectLeadDTO lead { get; set; }
		public Dictionary<string, string> avatarUrls { get; set; }
	}
}
