/*
 * The project lead nested in ProjectBaseDTO.lead, with names, key and active flag.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	public class ProjectLeadDTO
	{
		public string self { get; set; }
		public string name { get; set; }
		public string key { get; set; }
		public string displayname { get; set; }
		public bool active { get; set; }
	}
}
