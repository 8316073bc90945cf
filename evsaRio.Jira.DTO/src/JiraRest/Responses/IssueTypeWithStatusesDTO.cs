namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Issue type of a project with the statuses its workflow uses.
	/// </summary>
	public class IssueTypeWithStatusesDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public bool subtask { get; set; }
		public List<StatusDTO> Statuses { get; set; }
	}
}
