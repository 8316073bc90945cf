/*
 * Carries an issue status to and from the plugin; unlike the REST form, its category is a bare
 * integer id, not a nested object.
 */
namespace evsaRio.Jira.DTO.JiraServer
{
    /// <summary>
    /// Issue status exchanged with the plugin.
    /// </summary>
    public class StatusDTO : PluginDTOBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public string CompleteiconUrl { get; set; }
        public int StatusCategoryId { get; set; }
    }
}
