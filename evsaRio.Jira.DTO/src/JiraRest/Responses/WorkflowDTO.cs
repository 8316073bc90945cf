namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Workflow of a project: each source status with the transitions that leave it.
	/// </summary>
	public class WorkflowDTO
	{
		public string name { get; set; }
		public string displayName { get; set; }
		public string description { get; set; }
		public List<WorkflowSourceDTO> sources { get; set; }

		/// <summary>
		/// A status of the workflow and the transitions that start from it.
		/// </summary>
		public class WorkflowSourceDTO
		{
			public StatusDTO fromStatus { get; set; }
			public List<WorkflowTargetDTO> targets { get; set; }
		}

		/// <summary>
		/// A transition to another status.
		/// </summary>
		public class WorkflowTargetDTO
		{
			public StatusDTO toStatus { get; set; }
			public string transitionName { get; set; }
		}
	}
}
