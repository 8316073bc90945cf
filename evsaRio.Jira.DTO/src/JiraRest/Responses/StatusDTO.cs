/*
 * Carries an issue status in the REST response shape, with its category nested as a
 * StatusCategoryDTO object rather than an id.
 */
namespace evsaRio.Jira.DTO.JiraRest
{
	/// <summary>
	/// Issue status (REST).
	/// </summary>
	public class StatusDTO
	{
		public string self { get; set; }
		public string id { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public string iconUrl { get; set; }
		public StatusCategoryDTO statuscategory { get; set; }
	}
}
