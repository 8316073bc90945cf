/*
 * Builds TemplateTokens for an alert by scraping an already-rendered alert email body with regular
 * expressions and by looking values up in repositories. GetTokens works in a fixed order. It takes
 * Id and Title from the bold heading "<words> <number> - <title>" and the application code and
 * name from settings. It looks for a project Id only when an Id was found and for a project name
 * only when a project Id was found. It then cuts out the link, history and details HTML fragments.
 * For forms registered as custom quick forms, it adds every column of the record's row as a
 * special field.
 */
using System.Collections.Generic;
using System.Linq;
using BatchJobs.Common.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using System.Text.RegularExpressions;

namespace BatchJobs.SendEmailBatches
{
    public interface ITemplateTokensGenerator
    {
        TemplateTokens GetTokens(string body, string formName);
    }
    /// <summary>
    /// A null property means the value was not found; the template manager turns it into an empty
    /// string.
    /// </summary>
    public class TemplateTokens
    {
        public int? Id { get; set; }
        public string Title { get; set; }
        public int? ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string AppCode { get; set; }
        public string AppName { get; set; }
        public string TakeMeThereURL { get; set; }
        public string MostRecentHistory { get; set; }
        public string Details { get; set; }
        public Dictionary<string, string> SpecialFields { get; set; }
    }

    public class TemplateTokensGenerator : ITemplateTokensGenerator
    {
        private readonly IGlobalSettingsProvider _globalSettingsPrivider;
        private readonly IAppNameLoader _appNameLoader;
        private readonly IProjectRepository _projectRepository;
        private readonly IAuditNewRepository _auditNewRepository;
        private readonly IQuickFormRepository _quickFormRepository;
        private readonly ICustomSQLRepository _customSQLRepository;

        public TemplateTokensGenerator(IGlobalSettingsProvider globalSettingsPrivider, IAppNameLoader appNameLoader,
            IProjectRepository projectRepository, IAuditNewRepository auditNewRepository, 
            IQuickFormRepository quickFormRepository, ICustomSQLRepository customSQLRepository)
        {
            _globalSettingsPrivider = globalSettingsPrivider;
            _appNameLoader = appNameLoader;
            _projectRepository = projectRepository;
            _auditNewRepository = auditNewRepository;
            _quickFormRepository = quickFormRepository;
            _customSQLRepository = customSQLRepository;
        }

        public TemplateTokens GetTokens(string body, string formName)
        {
            var tokens = new TemplateTokens();

            tokens.Id = GetId(body);
            tokens.Title = GetTitle(body);

            tokens.AppCode = _globalSettingsPrivider.AppCode;
            tokens.AppName = _appNameLoader.GetAppName(tokens.AppCode);

            // The audit fallback in GetProjectId needs the record Id, so no project is looked up
            // without one.
            if (tokens.Id.HasValue)
            {
                tokens.ProjectId = GetProjectId(body, tokens.Id.Value, formName);
            }

            if (tokens.ProjectId.HasValue)
            {
                // If the project is not found, ProjectName stays null.
                tokens.ProjectName = _projectRepository.Get(tokens.ProjectId.Value)?.ProjName;
            }

            tokens.TakeMeThereURL = GetTakeMeThereURL(body, formName);
            tokens.MostRecentHistory = GetMostRecentHistory(body);
            tokens.Details = GetDetails(body);

            tokens.SpecialFields = GetSpecialObjectFields(formName, tokens.Id);

            return tokens;
        }

        private Dictionary<string, string> GetSpecialObjectFields(string formName, int? id)
        {
            var specialFields = new Dictionary<string, string>();

            // Without a form name or an Id, the result is an empty dictionary, never null.
            if (!string.IsNullOrEmpty(formName) && id.HasValue)
            {
                // Defects records are looked up under the Bugs quick form.
                if (formName == "Defects")
                {
                    formName = "Bugs";
                }

                //Search form in table of custom forms
                var quickForm = _quickFormRepository.GetCollection(x => x.FormName == formName)
                    .FirstOrDefault();

                //If form is custom get necessary fields from DB
                if (quickForm != null)
                {
                    // Each column of the returned row is added under its column name, with values
                    // converted to strings and null values kept as null.
                    _customSQLRepository.RunSqlAndDoActionForRows($"SELECT * FROM {quickForm.TableName} WHERE {quickForm.PKName} = {id}", (row, columns) =>
                    {
                        if (row != null && row.Any())
                        {
                            foreach (var keyValuePair in row)
                            {
                                specialFields.Add(keyValuePair.Key, keyValuePair.Value?.ToString());
                            }
                        }
                    });
                }
            }


            return specialFields;
        }

        private string GetTakeMeThereURL(string body, string formName)
        {
            MatchCollection matches;

            string takeMeThereMatch = null;

            // For Contacts, the link label joins the values after the first two bold "Company
            // Name" / "Contact Person" labels. For example, "<b>Company
            // Name:</b>Alpha<br>...<b>Contact Person:</b>Beta<br>" gives "Alpha - Beta". Fewer
            // than two matches leave the label null.
            if (formName == "Contacts")
            {
                Regex adjustedTakeMeThereRegex = new Regex("<b>.*?(?:Company\\s*Name|Contact\\s*Person).*?<\\/b>(.*?)<br>");
                matches = adjustedTakeMeThereRegex.Matches(body);

                if (matches.Count > 1)
                {
                    takeMeThereMatch = matches[0].Groups[1].Value + " - " + matches[1].Groups[1].Value;
                }
            }
            else
            {
                // Other forms use the whole bold heading, for example "<b>Task 42 - Fix login</b>"
                // gives "Task 42 - Fix login".
                takeMeThereMatch = GetFirstGroupValue(body, @"<b>([\w\s]+\s+\d+\s+\-\s+.*?)<\/b>");
            }

        
            // Finds an anchor whose content starts with an h4 "Take Me There". Group 1 is the
            // opening <a href=...> tag and group 3 is the closing </a>.
            Regex takeMeThereLinkwRegex = new Regex("(<a href=[\"'][^\"']*[\"']>)\\s*<h4>\\s*(Take Me There).*?(</a>)");
            MatchCollection matchesTakeMeThereLink = takeMeThereLinkwRegex.Matches(body);

            string tokenOpenTag = null, tokenCloseTag = null;

            if (matchesTakeMeThereLink.Count > 0)
            {
                tokenOpenTag = matchesTakeMeThereLink[0].Groups[1].Value;
                tokenCloseTag = matchesTakeMeThereLink[0].Groups[3].Value;
            }


            // Concatenating nulls yields empty text. Without a link, only the label is returned,
            // and with neither, an empty string is returned.
            return tokenOpenTag + takeMeThereMatch + tokenCloseTag;
        }

        private string GetMostRecentHistory(string body)
        {
            string mostRecentHistory = null;

            // The history table header is the table start plus a row of exactly five bold font
            // cells; only the first such match is used.
            Regex tableHeaderRegex = new Regex(@"<table[^>]*>\s*<tr>\s*(?:<td[^>]*>\s*<b>\s*<font[^>]*>(?s:.)*?</font>\s*</b>\s*</td>\s*){5}</tr>");
            MatchCollection matches = tableHeaderRegex.Matches(body);

            if (matches.Count > 0)
            {
                mostRecentHistory = matches[0].Value;
            }

            // Every row of five red-font cells is treated as a recent history row and appended in
            // body order.
            Regex tableHistoryRegex = new Regex(@"<tr>\s*(?:<td[^>]*>\s*<font color=[""']#ff0000[""']>(?s:.)*?</font>\s*</td>\s*){5}</tr>");
            matches = tableHistoryRegex.Matches(body);

            foreach (Match historyRow in matches)
            {
                mostRecentHistory += historyRow.Value;
            }

            // The table is closed only when something was captured, so the result stays null when
            // there is no history.
            if (!string.IsNullOrEmpty(mostRecentHistory))
            {
                mostRecentHistory += "</table>";
            }

            return mostRecentHistory;
        }

        private string GetDetails(string body)
        {
            string details = null;

            // Takes the first table whose first row has two font cells, such as a label and a
            // value, up to the nearest closing </table>.
            string pattern = @"(<table[^>]*>\s*<tr>\s*<td[^>]*>\s*<font[^>]*>(?s:.)*?</font>\s*</td>\s*<td[^>]*>\s*<font[^>]*>(?s:.)*?</font>\s*</td>\s*</tr>(?s:.)*?</table>)";
            details = GetFirstGroupValue(body, pattern);

            return details;
        }

        private string GetTitle(string body)
        {
            // Example: "<b>Task 42 - Fix login</b>" gives "Fix login".
            return GetFirstGroupValue(body, @"<b>[\w\s]+\s+\d+\s+\-\s+(.*?)<\/b>");
        }

        /// <summary>
        /// Tries the heading number first ("&lt;b&gt;Task 42 - Fix login&lt;/b&gt;" gives 42). It
        /// then tries an Id= parameter before ProjId= in a link, then an id= after ProjId= and
        /// Entity=. Text that does not parse as an integer gives null.
        /// </summary>
        private int? GetId(string body)
        {
            string id = GetFirstGroupValue(body, @"<b>[\w\s]+\s+(\d+)\s+\-\s+.*?<\/b>");

            if (string.IsNullOrWhiteSpace(id))
            {
                id = GetFirstGroupValue(body, @"FormName=[^&]*.*Id=([^&]*).*ProjId=\d+");

                if (string.IsNullOrWhiteSpace(id))
                {
                    id = GetFirstGroupValue(body, @"[Pp]rojId=\d+.*[Ee]ntity=[^&]*[^>]*[Ii]d=(\d+)");
                }
            }

            int idResult;

            return int.TryParse(id, out idResult) ? (int?)idResult : null;
        }
        /// <summary>
        /// Uses the same two link shapes as GetId, reading the ProjId number instead. As a last
        /// resort it reads the first audit record whose foreign key is the Id and whose entity code
        /// is the form name.
        /// </summary>
        private int? GetProjectId(string body, int id, string formName)
        {
            string projectId = GetFirstGroupValue(body, @"FormName=[^&]*.*Id=[^&]*.*ProjId=(\d+)");

            if (string.IsNullOrWhiteSpace(projectId))
            {
                projectId = GetFirstGroupValue(body, @"[Pp]rojId=(\d+).*[Ee]ntity=[^&]*[^>]*[Ii]d=\d+");

                if (string.IsNullOrWhiteSpace(projectId))
                {
                    projectId = _auditNewRepository.GetCollection(x => x.FKId == id && x.EntityCode == formName)?.FirstOrDefault()?.ProjectId.ToString();
                }
            }

            int projectIdResult;

            return int.TryParse(projectId, out projectIdResult) ? (int?)projectIdResult : null;
        }

        /// <summary>
        /// Returns group 1 of the first match, or null when nothing matches. The pattern is built
        /// anew on every call.
        /// </summary>
        private string GetFirstGroupValue(string body, string pattern)
        {
            Regex titleRegex = new Regex(pattern);
            MatchCollection matches = titleRegex.Matches(body);

            return matches.Count > 0 ? matches[0]?.Groups[1]?.Value : null;
        }
    }
}
