/*
 * One board entry in BoardsDTO.Values: id, self link, name and type.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
	using System;

	public class BoardDTO
	{
		public int Id { get; set; }
		public Uri Self { get; set; }
		public string Name { get; set; }
		public string Type { get; set; }
	}
}
