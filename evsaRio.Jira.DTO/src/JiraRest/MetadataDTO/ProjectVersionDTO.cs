/*
 * A project version in ProjectFullDTO.Versions, with release and archive flags and the numeric
 * projectId.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	public class ProjectVersionDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public bool archived { get; set; }
		public bool released { get; set; }
		public int projectId { get; set; }
	}
}
