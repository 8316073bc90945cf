namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Category of a status (to do, in progress, done).
	/// </summary>
	public class StatusCategoryDTO
	{
		public string self { get; set; }
		public int id { get; set; }
		public string key { get; set; }
		public string colorName { get; set; }
		public string name { get; set; }
	}
}
