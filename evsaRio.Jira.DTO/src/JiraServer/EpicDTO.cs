/*
 * One epic in EpicsDTO.Values, with id, self link, name, summary and done flag.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
	using System;

	public class EpicDTO
	{
		public string Id { get; set; }
		public Uri Self { get; set; }
		public string Name { get; set; }
		public string Summary { get; set; }
		public bool Done { get; set; }
	}
}
