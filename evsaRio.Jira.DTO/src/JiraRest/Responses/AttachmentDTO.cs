namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Attachment of an issue (REST). created keeps Jira's text form.
	/// </summary>
	public class AttachmentDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string filename { get; set; }
		public UserDTO author { get; set; }
		public string created { get; set; }
		public long size { get; set; }
		public string content { get; set; }
		public string thumbnail { get; set; }
	}
}
