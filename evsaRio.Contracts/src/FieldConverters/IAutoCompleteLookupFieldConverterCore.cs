/*
 * Two string conversions for auto-complete lookup fields, one from QAC to Jira and one back. Each
 * receives the mapping item, the connect, the Jira lookup key/value pairs and the source string.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Contracts.FieldsSynchronization;

namespace evsaRio.Contracts.FieldConverters
{
    public interface IAutoCompleteLookupFieldConverterCore
    {
        string ConvertAutoCompleteLookupValueFromQacToJira(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString);
        string ConvertAutoCompleteLookupValueFromJiraToQac(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString);    
    }
}
