namespace evsaRio.Jira.DTO.JiraServer
{
    /// <summary>
    /// Issue type exchanged with the plugin.
    /// </summary>
    public class IssueTypeDTO : PluginDTOBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public bool Subtask { get; set; }
        public int AvatarId { get; set; }
    }
}
