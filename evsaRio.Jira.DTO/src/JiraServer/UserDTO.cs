namespace evsaRio.Jira.DTO.JiraServer
{
    /// <summary>
    /// User exchanged with the plugin; the e-mail is the key the connector matches users by.
    /// </summary>
    public class UserDTO : PluginDTOBase
    {
        public string AccountId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
    }
}
