using System.Text.RegularExpressions;

namespace evsaRio.Jira.JiraCloud
{
    /// <summary>
    /// Reads the sprint id out of the legacy text form of a sprint field value, a JSON array of
    /// strings such as "com.atlassian.greenhopper.service.sprint.Sprint@1f2e[id=12,rapidViewId=3,state=ACTIVE,name=Sprint 1,...]".
    /// </summary>
    public static class JiraCloudSprintInfoParser
    {
        private static readonly Regex SprintIdRegex = new Regex(@"\[id=(\d+)[,\]]", RegexOptions.Compiled);

        /// <summary>
        /// The id of the first sprint in the value, or null when the value carries none.
        /// </summary>
        public static string ExtractSprintId(string sprintInfo)
        {
            if (string.IsNullOrEmpty(sprintInfo))
            {
                return null;
            }
            var match = SprintIdRegex.Match(sprintInfo);
            return match.Success ? match.Groups[1].Value : null;
        }
    }
}
