/*
 * Builds alert email subjects and bodies from department-level preference templates.
 * GetPreferences loads every candidate template row for a department, form and optional template
 * type in a single query. GetSubjectTemplate and GetBodyTemplate then pick the most specific
 * non-empty value from that same collection. GetSubject and GetBody fill the chosen template's
 * placeholder tokens case-insensitively. In the body, token values are HTML-encoded, except the
 * link, history and details fields, which are inserted as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using System.Text.RegularExpressions;

namespace BatchJobs.SendEmailBatches
{
    /// <summary>
    /// Callers are expected to call GetPreferences once, pass its result to both template getters,
    /// and then pass each template to its matching fill method.
    /// </summary>
    public interface ICustomAlertTemplateManager
    {
        IEnumerable<Preference> GetPreferences(int deptId, string templateType, string formName);
        string GetSubjectTemplate(IEnumerable<Preference> preferences, string templateType, string formName);
        string GetBodyTemplate(IEnumerable<Preference> preferences, string templateType, string formName);
        string GetSubject(string subjectTemplate, TemplateTokens tokens);
        string GetBody(string bodyTemplate, string subject, TemplateTokens tokens);
    }

    public class CustomAlertTemplateManager : ICustomAlertTemplateManager
    {
        /// <summary>
        /// Preference codes are built as this prefix plus "-", the optional template type and the
        /// form name, for example EmailAlertHTML-Overdue-Tasks.
        /// </summary>
        private const string BodyPreferenceName = "EmailAlertHTML";
        private const string SubjectPreferenceName = "EmailAlertSubject";

        private readonly IPreferenceRepository _preferenceRepository;

        public TemplateTokens CustomTemplateTokens { get; set; }
        
        public CustomAlertTemplateManager(IPreferenceRepository preferenceRepository)
        {
            _preferenceRepository = preferenceRepository;
        }

        public IEnumerable<Preference> GetPreferences(int deptId, string templateType, string formName)
        {
            // Collects every code that GetTemplateValue may look up, so one repository call serves
            // both the subject and the body.
            var codes = new List<string>();

            // Both sibling forms' codes are loaded because GetTemplateValue falls back from Bugs
            // to Defects and from Defects to Bugs.
            if (formName == "Bugs" || formName == "Defects")
            {
                //if form is bug or defect, need to search special preferences
                codes.AddRange(new[]
                {
                    $"{BodyPreferenceName}-Bugs", $"{BodyPreferenceName}-Defects",
                    $"{SubjectPreferenceName}-Bugs", $"{SubjectPreferenceName}-Defects",
                });
            }
            else
            {
                codes.AddRange(new[]
                {
                    $"{BodyPreferenceName}-{formName}", $"{SubjectPreferenceName}-{formName}"
                });
            }

            // With templateType "Overdue" and formName "Tasks", this adds
            // EmailAlertHTML-Overdue-Tasks, EmailAlertSubject-Overdue-Tasks,
            // EmailAlertHTML-Overdue and EmailAlertSubject-Overdue.
            if (!string.IsNullOrEmpty(templateType))
            {
                codes.AddRange(new[]
                {
                    $"{BodyPreferenceName}-{templateType}-{formName}",
                    $"{SubjectPreferenceName}-{templateType}-{formName}",
                    $"{BodyPreferenceName}-{templateType}", $"{SubjectPreferenceName}-{templateType}"
                });

            }



            // Only department-wide rows, those with ProjectId 0, are matched.
            return _preferenceRepository.GetCollectionNoLock(x => x.DeptId == deptId && x.ProjectId == 0 && codes.Contains(x.Code)).OrderBy(x => x.Code);
        }

        public string GetSubjectTemplate(IEnumerable<Preference> preferences, string templateType, string formName)
        {
            return GetTemplateValue(preferences, SubjectPreferenceName, templateType, formName);
        }

        public string GetBodyTemplate(IEnumerable<Preference> preferences, string templateType, string formName)
        {
            return GetTemplateValue(preferences, BodyPreferenceName, templateType, formName);
        }

        public string GetSubject(string subjectTemplate, TemplateTokens tokens)
        {
            return ReplaceCommonTokens(subjectTemplate, tokens);
        }

        public string GetBody(string bodyTemplate, string subject, TemplateTokens tokens)
        {
            // Common tokens are replaced first, using an encoded copy of the tokens. The link,
            // history and details values are then inserted without encoding, and {Subject}
            // receives the HTML-encoded subject.
            return Regex.Replace(Regex.Replace(Regex.Replace(Regex.Replace(ReplaceCommonTokens(bodyTemplate, WithHtmlEncodedSpecialFields(tokens)),
                    "{TakeMeThereURL}", tokens.TakeMeThereURL ?? string.Empty, RegexOptions.IgnoreCase),
                "{MostRecentHistory}", tokens.MostRecentHistory ?? string.Empty, RegexOptions.IgnoreCase),
                "{Details}", tokens.Details ?? string.Empty, RegexOptions.IgnoreCase),
                "{Subject}", subject == null ? string.Empty : WebUtility.HtmlEncode(subject), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Returns a new object rather than changing the caller's tokens, so the same tokens can
        /// still be used unencoded for the subject. The Id and ProjectId values are copied as they
        /// are.
        /// </summary>
        private static TemplateTokens WithHtmlEncodedSpecialFields(TemplateTokens tokens)
        {
            return new TemplateTokens
            {
                Id = tokens.Id,
                Title = tokens.Title == null ? null : WebUtility.HtmlEncode(tokens.Title),
                ProjectId = tokens.ProjectId,
                ProjectName = tokens.ProjectName == null ? null : WebUtility.HtmlEncode(tokens.ProjectName),
                AppCode = tokens.AppCode == null ? null : WebUtility.HtmlEncode(tokens.AppCode),
                AppName = tokens.AppName == null ? null : WebUtility.HtmlEncode(tokens.AppName),
                TakeMeThereURL = tokens.TakeMeThereURL,
                MostRecentHistory = tokens.MostRecentHistory,
                Details = tokens.Details,
                SpecialFields = tokens.SpecialFields?.ToDictionary(x => x.Key,
                    x => x.Value == null ? null : WebUtility.HtmlEncode(x.Value))
            };
        }

        /// <summary>
        /// Lookup order: type plus form, then type only, then form only, then the sibling Bugs or
        /// Defects form. Rows whose value is empty count as missing. For "Overdue" and "Tasks" with
        /// only EmailAlertHTML-Tasks present, the body resolves to that row's value.
        /// </summary>
        private string GetTemplateValue(IEnumerable<Preference> preferences, string preferenceName, string templateType, string formName)
        {
            string result = null;

            if (!string.IsNullOrEmpty(templateType))
            {
                result = preferences
                    .Where(x => x.Code == $"{preferenceName}-{templateType}-{formName}")
                    .Select(x => x.Value).FirstOrDefault();

                if (string.IsNullOrEmpty(result))
                {
                    result = preferences
                        .Where(x => x.Code == $"{preferenceName}-{templateType}")
                        .Select(x => x.Value).FirstOrDefault();
                }
            }

            //Common Template
            if (string.IsNullOrEmpty(result))
            {
                result = preferences.Where(x => x.Code == $"{preferenceName}-{formName}").Select(x => x.Value).FirstOrDefault();
            }

            //Bugs and Defects share their common template
            if (string.IsNullOrEmpty(result) && (formName == "Bugs" || formName == "Defects"))
            {
                result = preferences.Where(x => x.Code == $"{preferenceName}-{(formName == "Bugs" ? "Defects" : "Bugs")}").Select(x => x.Value).FirstOrDefault();
            }

            // Returns null rather than an empty string when nothing matched.
            return string.IsNullOrEmpty(result) ? null : result;
        }

        private string ReplaceCommonTokens(string template, TemplateTokens tokens)
        {
            // A null ProjectId becomes an empty replacement, so {ProjId} and {ProjectId} disappear
            // from the template.
            string projectIdValue = tokens.ProjectId.HasValue ? tokens.ProjectId.ToString() : null;

            template = Regex.Replace(template, "{Id}", tokens.Id?.ToString() ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{Title}", tokens.Title ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{AppCode}", tokens.AppCode ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{AppName}", tokens.AppName ?? string.Empty, RegexOptions.IgnoreCase);
            // {ProjId} and {ProjectId} both take the same value, and so do {ProjName} and
            // {ProjectName}.
            template = Regex.Replace(template, "{ProjId}", projectIdValue ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{ProjectId}", projectIdValue ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{ProjName}", tokens.ProjectName ?? string.Empty, RegexOptions.IgnoreCase);
            template = Regex.Replace(template, "{ProjectName}", tokens.ProjectName ?? string.Empty, RegexOptions.IgnoreCase);

            // Special fields are applied after the built-in tokens, so a key equal to a built-in
            // name finds that token already replaced.
            template = ReplaceSpecialFields(template, tokens.SpecialFields);

            return template;
        }

        private string ReplaceSpecialFields(string template, Dictionary<string, string> specialFields)
        {
            foreach (var specialField in specialFields)
            {
                // The key is placed in the regex pattern between braces, and the match ignores
                // case like the built-in tokens.
                template = Regex.Replace(template, "{" + specialField.Key + "}", specialField.Value ?? string.Empty,
                    RegexOptions.IgnoreCase);
            }

            return template;
        }
    }
}
