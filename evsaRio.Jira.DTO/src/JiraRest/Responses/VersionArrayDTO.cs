namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Value of a multi-version field: its chosen versions.
	/// </summary>
	public class VersionArrayDTO : List<VersionDTO>
	{
	}
}
