/*
 * A project component listed in ProjectFullDTO.Components, with its identity, description and
 * assignee-type flag.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	public class ProjectComponentDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public bool isAssigneeTypeValid { get; set; }
	}
}
