namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Comment of an issue (REST). created and updated keep Jira's text form.
	/// </summary>
	public class CommentDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public UserDTO author { get; set; }
		public string body { get; set; }
		public UserDTO updateauthor { get; set; }
		public string created { get; set; }
		public string updated { get; set; }
	}
}
