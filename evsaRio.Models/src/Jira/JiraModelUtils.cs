namespace evsaRio.Models.Jira
{
    /// <summary>
    /// Recognises the agile custom fields by their schema type key.
    /// </summary>
    public static class JiraModelUtils
    {
        public const string EpicLinkCustomType = "com.pyxis.greenhopper.jira:gh-epic-link";
        public const string SprintCustomType = "com.pyxis.greenhopper.jira:gh-sprint";

        public static bool IsEpic(string schemaCustom)
        {
            return schemaCustom == EpicLinkCustomType;
        }

        public static bool IsSprint(string schemaCustom)
        {
            return schemaCustom == SprintCustomType;
        }
    }
}
