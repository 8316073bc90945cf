namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Name, version and build of the tracker-side counterpart.
    /// </summary>
    public class PluginVersion
    {
        public int Build { get; set; }
        public string Version { get; set; }
        public string Plugin { get; set; }
    }
}
