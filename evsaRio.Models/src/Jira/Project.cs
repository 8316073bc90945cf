using System.Collections.Generic;

namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Tracker project with the ids of its issue types, components and versions.
    /// </summary>
    public class Project
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string LeadEmail { get; set; }
        public int AssigneeType { get; set; }
        public int AvatarId { get; set; }
        public IEnumerable<int> IssueTypes { get; set; }
        public IEnumerable<int> ComponentIds { get; set; }
        public IEnumerable<int> VersionIds { get; set; }
    }
}
