/*
 * Holds an issue status in the program's model. Its properties match the plugin StatusDTO one to
 * one, with the category kept as an integer id.
 */
namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Issue status.
    /// </summary>
    public class Status
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public string CompleteiconUrl { get; set; }
        public int StatusCategoryId { get; set; }
    }
}
