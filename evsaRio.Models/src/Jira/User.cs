namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Tracker user. Cloud users may hide their e-mail; AccountId identifies them there.
    /// </summary>
    public class User
    {
        public int Id { get; set; }
        public string AccountId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
    }
}
