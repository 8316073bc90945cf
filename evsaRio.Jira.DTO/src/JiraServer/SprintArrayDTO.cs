/*
 * A list of SprintDTO items, so a JSON array can deserialize straight into it.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
    using System.Collections.Generic;
    using ServiceStack;
    using ServiceStack.Text;

    public class SprintArrayDTO : List<SprintDTO>
	{

	}
}
