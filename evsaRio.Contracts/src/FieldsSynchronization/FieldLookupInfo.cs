/*
 * Bundles a set of Jira lookup key/value pairs, a value that stands for an empty item, and an
 * expiration watcher. The constructor never resets the watcher, so a new instance reports expired
 * until some caller calls Reset on it.
 */
using System.Collections.Generic;

namespace evsaRio.Contracts.FieldsSynchronization
{
    public class FieldLookupInfo
    {
        private readonly object _emptyItemValue;

        public FieldLookupInfo(int cacheExpirationPeriod, IEnumerable<JiraLookupItem> jiraLookupItems, object emptyItemValue)
        {
            JiraLookupItems = jiraLookupItems;
            _emptyItemValue = emptyItemValue;
            // cacheExpirationPeriod is read as milliseconds, so 60000 gives a one-minute period.
            ExpirationWatcher = new Utils.ExpirationWatcher(System.TimeSpan.FromMilliseconds(cacheExpirationPeriod));
        }

        public IEnumerable<JiraLookupItem> JiraLookupItems { get; }
        public Utils.ExpirationWatcher ExpirationWatcher { get; }

        public object DefaultValue => _emptyItemValue;
    }

    /// <summary>
    /// A single settable pair of Key and Value strings.
    /// </summary>
    public class JiraLookupItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
