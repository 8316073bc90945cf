/*
 * Maps single values of a lookup field in both directions using a fixed list of QAC/Jira value
 * pairs. Each lookup scans the pairs in order and compares case-insensitively. When no pair
 * matches, it throws ArgumentException rather than returning a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evsaRio.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;

namespace evsaRio.FieldMappings
{
    public class LookupFieldMapping : FieldMappingBase
    {
        private readonly List<LookupPair> _lookupMappings;
        
        public LookupFieldMapping(string qacName, string jiraName, IEnumerable<LookupPair> lookupMappings) : base(ConvertableFieldType.Lookup, qacName, jiraName)
        {
            // The pairs are copied into a private list, so later changes to the passed sequence do
            // not affect this mapping.
            _lookupMappings = new List<LookupPair>();
            _lookupMappings.AddRange(lookupMappings);
        }
        
        public string LookupJiraValueForQacValue(string sourceString)
        {
            // The first matching pair wins: with pairs ("High","Highest") and ("HIGH","Major"),
            // input "high" yields "Highest".
            var mapping = _lookupMappings.FirstOrDefault(m =>
                m.QacValue.Equals(sourceString, StringComparison.InvariantCultureIgnoreCase));
            if (mapping == null)
                throw new ArgumentException(
                    $"No appropriate value found to map value '{sourceString}' of QAC lookup field '{QacName}' to Jira lookup field '{JiraName}'");
            
            return mapping.JiraValue;
        }

        /// <summary>
        /// Returns object, but the value is always the string QacValue of the matched pair.
        /// </summary>
        public object LookupQacValueForJiraValue(string sourceString)
        {
            var mapping = _lookupMappings.FirstOrDefault(m =>
                m.JiraValue.Equals(sourceString, StringComparison.InvariantCultureIgnoreCase));
            if (mapping == null)
                throw new ArgumentException(
                    $"No appropriate value found to map value '{sourceString}' in Jira lookup field '{JiraName}' to QAC lookup field '{QacName}'");
            
            return mapping.QacValue;
        }
    }

    public class LookupPair
    {
        public string QacValue { get; }
        public string JiraValue { get; }
        
        public LookupPair(string qacValue, string jiraValue)
        {
            QacValue = qacValue;
            JiraValue = jiraValue;
        }
    }
}
