/*
 * Basic issue type data returned by GetIssueTypeRequest and extended with field metadata by
 * IssueTypeWithFieldsDTO.
 */
namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
	public class IssueTypeBaseDTO
	{
		public string id { get; set; }
		public string self { get; set; }
		public string description { get; set; }
		public string iconurl { get; set; }
		public string name { get; set; }
		public bool subtask { get; set; }
		public int avatarid { get; set; }
	}
}
