/*
 * Loads the editions XML file under the given root path on every lookup and turns the first
 * Edition element whose Name attribute matches into an Edition object. Each child element of that
 * edition becomes a preference keyed by "Edition-" plus its local name, except
 * ApplicationServerURL, which keeps its bare name. MaxUsersCount and TrialDuration also fill typed
 * properties. List-style children are flattened into bracketed strings with the StrJoin helper.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Repository
{
    public class EditionRepository : IEditionRepository
    {
        private readonly string _editionsPath;

        public EditionRepository(string rootPath)
        {
            _editionsPath = Path.Combine(rootPath, @"Data\Editions.xml");
        }

        public Edition GetEditionByName(string name)
        {
            var doc = XDocument.Load(_editionsPath);

            var rootElement = doc.Root;
            if (rootElement == null)
            {
                throw new FileNotFoundException($"No Editions.xml file at path {_editionsPath}");
            }

            // The name comparison is ordinal and case-sensitive, and only the first matching
            // Edition is used.
            var editionElement = rootElement.Elements("Edition").FirstOrDefault(xe => xe.Attribute("Name").Value == name);
            
            if (editionElement == null)
            {
                throw new System.ArgumentException($"No edition with name {name}");
            }

            var edition = new Edition() { Preferences = new Dictionary<string, string>() };
            var ePref = "Edition-";

            // Title is added first, so a child element named Title is skipped by the duplicate-key
            // check below.
            edition.Preferences.Add(ePref + "Title", name);

            foreach (var element in editionElement.Elements())
            {
                // This match ignores case, but the element still falls through to the switch and
                // is also stored as a preference.
                if (string.Equals(element.Name.LocalName, "MaxUsersCount", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    int _tempMaxCount = 999999;
                    // On failure TryParse sets the value to 0, so unparsable text such as "abc"
                    // and an explicit 0 both end up as 999999, while "25" stays 25.
                    int.TryParse(element.Value, out _tempMaxCount);
                    if (_tempMaxCount == 0) _tempMaxCount = 999999;
                    edition.MaxUsersCount = _tempMaxCount;
                }

                if (string.Equals(element.Name.LocalName, "TrialDuration", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    int _tempMaxCount = 999999;
                    int.TryParse(element.Value, out _tempMaxCount);
                    if (_tempMaxCount == 0) _tempMaxCount = 999999;
                    edition.TrialDuration = _tempMaxCount;
                }

                var prefName = ePref + element.Name.LocalName;
                var prefValue = "";
                switch(element.Name.LocalName){
                    case "RestrictEntities":
                    // For example, children A and B produce "[A][B]".
                    prefValue = element.Elements().Select(elem => $"[{elem.Value}]").StrJoin("");
                    break;
                    case "RestrictExtensions":
                    prefValue = element.Elements().Select(elem => $"[{elem.Value}]").StrJoin("");
                    break;
                    case "ApplicationServerURL":
                    prefName = element.Name.LocalName;
                    prefValue = element.Value;
                    break;
                    default:
                    prefValue = element.Value;
                    break;
                }
                // When keys repeat, the first occurrence wins and later ones are ignored.
                if (!edition.Preferences.ContainsKey(prefName))
                {
                    edition.Preferences.Add(prefName,prefValue);
                }
            }

            return edition;
        }
    }

    internal static class EnumStringExtension
    {
        /// <summary>
        /// Called with an empty separator to concatenate the items.
        /// </summary>
        public static string StrJoin(this IEnumerable<string> stringEnumerable, string separator)
        {
            return string.Join(separator, stringEnumerable);
        }
    }
}
