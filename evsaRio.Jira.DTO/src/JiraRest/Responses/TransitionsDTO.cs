namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Transitions available on an issue.
	/// </summary>
	public class TransitionsDTO
	{
		public List<TransitionDTO> transitions { get; set; }
	}
}
