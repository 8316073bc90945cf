namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Issue type; Subtask marks the types that live under a parent issue.
    /// </summary>
    public class IssueType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public bool Subtask { get; set; }
        public int AvatarId { get; set; }
    }
}
