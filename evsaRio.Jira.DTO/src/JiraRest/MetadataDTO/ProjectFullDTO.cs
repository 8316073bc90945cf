/*
 * Full project data returned by GetProjectRequest and nested in Metadata.Projects. It adds issue
 * types with field metadata, components, versions and the assignee type.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	using System.Collections.Generic;
	using System.Linq;

	public class ProjectFullDTO : ProjectBaseDTO
	{
		public List<IssueTypeWithFieldsDTO> IssueTypesList
		{
			get
			{
				// A new list over the same issue types, or null when IssueTypes is null.
				return IssueTypes?.Select(it => it)?.ToList();
			}
		}

		public List<IssueTypeWithFieldsDTO> IssueTypes { get; set; }

		public List<ProjectComponentDTO> Components { get; set; }

		public string AssigneeType { get; set; }

		public List<ProjectVersionDTO> Versions { get; set; }
	}
}
