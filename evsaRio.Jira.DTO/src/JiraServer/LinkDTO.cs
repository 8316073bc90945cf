namespace evsaRio.Jira.DTO.JiraServer
{
    /// <summary>
    /// Web link on an issue exchanged with the plugin.
    /// </summary>
    public class LinkDTO : PluginDTOBase
    {
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string IconUrl { get; set; }
    }
}
