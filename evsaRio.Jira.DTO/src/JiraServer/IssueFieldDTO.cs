namespace evsaRio.Jira.DTO.JiraServer
{
    using evsaRio.Models.Jira;

    /// <summary>
    /// Field definition as the plugin sends it. Schema and TypeInfo are the connector's own
    /// types, because the provider fills the epic and sprint choices into them before mapping.
    /// </summary>
    public class IssueFieldDTO : PluginDTOBase
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string NameKey { get; set; }
        public string ColumnCssClass { get; set; }
        public string ColumnHeadingKey { get; set; }
        public FieldSchema Schema { get; set; }
        public FieldTypeInfo TypeInfo { get; set; }
    }
}
