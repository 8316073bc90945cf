namespace evsaRio.Jira.DTO.JiraServer
{
    /// <summary>
    /// Project exchanged with the plugin, with the ids of its issue types, components and versions.
    /// </summary>
    public class ProjectDTO : PluginDTOBase
    {
        public string Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string LeadEmail { get; set; }
        public int AssigneeType { get; set; }
        public int AvatarId { get; set; }
        public int[] IssueTypes { get; set; }
        public int[] ComponentIds { get; set; }
        public int[] VersionIds { get; set; }
    }
}
