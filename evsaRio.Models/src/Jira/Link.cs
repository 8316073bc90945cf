namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Web link on an issue (title, address and optional icon).
    /// </summary>
    public class Link
    {
        public int Id { get; set; }
        public string IssueKey { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string IconUrl { get; set; }
    }
}
