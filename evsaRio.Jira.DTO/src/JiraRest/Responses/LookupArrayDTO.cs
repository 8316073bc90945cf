namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Value of a multi-select field: its chosen options.
	/// </summary>
	public class LookupArrayDTO : List<LookupDTO>
	{
	}
}
