namespace evsaRio.Jira.DTO.JiraRest
{
	using System.Collections.Generic;

	/// <summary>
	/// Issue as the REST API returns it. Jira sends the field values inside Fields; the typed
	/// properties below are filled from there by field name (ignoring case), and custom field
	/// values go to CustomFieldValues under their numeric id.
	/// </summary>
	public class IssueDTO
	{
		public string Id { get; set; }
		public string Key { get; set; }
		public string Self { get; set; }
		public Dictionary<string, object> Fields { get; set; }
		public Dictionary<long, object> CustomFieldValues { get; set; }

		public string Summary { get; set; }
		public string Description { get; set; }
		public string Environment { get; set; }
		public ProjectDTO Project { get; set; }
		public IssueTypeDTO IssueType { get; set; }
		public StatusDTO Status { get; set; }
		public PriorityDTO Priority { get; set; }
		public ResolutionDTO Resolution { get; set; }
		public UserDTO Assignee { get; set; }
		public UserDTO Reporter { get; set; }
		public UserDTO Creator { get; set; }
		public string Created { get; set; }
		public string Updated { get; set; }
		public string LastViewed { get; set; }
		public string ResolutionDate { get; set; }
		public string DueDate { get; set; }
		public List<VersionDTO> Versions { get; set; }
		public List<VersionDTO> FixVersions { get; set; }
		public List<ComponentDTO> Components { get; set; }
		public List<LinkDTO> IssueLinks { get; set; }
		public List<AttachmentDTO> Attachment { get; set; }
		public List<string> Labels { get; set; }
		public VotesDTO Votes { get; set; }
		public WatchesDTO Watches { get; set; }
		public ProgressDTO Progress { get; set; }
		public ProgressDTO AggregateProgress { get; set; }
		public long? TimeOriginalEstimate { get; set; }
		public long? TimeEstimate { get; set; }
		public long? TimeSpent { get; set; }
		public long? AggregateTimeOriginalEstimate { get; set; }
		public long? AggregateTimeEstimate { get; set; }
		public long? AggregateTimeSpent { get; set; }
		public double? WorkRatio { get; set; }
	}
}
