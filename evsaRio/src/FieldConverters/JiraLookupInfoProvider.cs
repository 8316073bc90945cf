/*
 * Caches, per connection and Jira field, the field's allowed options as key/value items together
 * with the value to use when a QAC lookup is empty. A lookup reuses the cached entry unless it is
 * missing, expired, or lacks the key or value being asked for. In those cases the field
 * definitions are read again through a Jira data provider and the entry is replaced. Entries are
 * only added or replaced here, never removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;

namespace evsaRio.FieldConverters
{
    /// <inheritdoc cref="IJiraLookupInfoProvider" />
    public class JiraLookupInfoProvider : IJiraLookupInfoProvider
    {
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Keyed by MakeCacheKey, it holds one FieldLookupInfo per connection and field and allows
        /// concurrent reads and updates.
        /// </summary>
        private readonly ServiceStack.Net30.Collections.Concurrent.ConcurrentDictionary<string, FieldLookupInfo> _fieldLookupInfosCache
            = new ServiceStack.Net30.Collections.Concurrent.ConcurrentDictionary<string, FieldLookupInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="JiraLookupInfoProvider" /> class.
        /// </summary>
        /// <param name="jiraDataProviderFactory">The Jira data provider factory.</param>
        /// <param name="logManager">The log manager.</param>
        public JiraLookupInfoProvider(IJiraDataProviderFactory jiraDataProviderFactory, ILogManager logManager)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _logger = logManager.GetLogger("Jira Lookup Info Provider");
            // This default is passed to each FieldLookupInfo created afterward; changing
            // CacheExpirationTime affects only entries built later.
            CacheExpirationTime = 300000;
        }

        /// <summary>
        /// Gets or sets the cache expiration time.
        /// </summary>
        /// <value>
        /// The cache expiration time.
        /// </value>
        public int CacheExpirationTime { get; set; }

        /// <inheritdoc />
        public FieldLookupInfo GetLookupInfo(Connect connect, string fieldName, string key, string value)
        {
            FieldLookupInfo fieldLookupInfo;
            var cacheKey = MakeCacheKey(connect.Id, fieldName);
            // Rebuilds when there is no entry, when it has expired, or when a non-empty key or
            // value is absent from the cached items. Short-circuit evaluation keeps the item
            // checks from running on a null entry. For example, with cached keys 1 and 2, asking
            // for key 3 reloads the field, while a null key skips that check.
            if (!_fieldLookupInfosCache.TryGetValue(cacheKey, out fieldLookupInfo) || fieldLookupInfo.ExpirationWatcher.IsExpired ||
                !string.IsNullOrEmpty(key) && fieldLookupInfo.JiraLookupItems.All(ti => ti.Key != key)
                || !string.IsNullOrEmpty(value) && fieldLookupInfo.JiraLookupItems.All(ti => ti.Value != value))
            {
                // A failed TryGetValue leaves fieldLookupInfo null, which tells a first load apart
                // from a refresh.
                if (fieldLookupInfo == null)
                    _logger.Trace("Loading new FieldLookupInfoCache for '{0}'", cacheKey);
                else
                    _logger.Trace("Updating FieldLookupInfoCache for '{0}'", cacheKey);

                var provider = _jiraDataProviderFactory.CreateProvider(connect);
                // The field is matched by Id against fieldName within the connection's external
                // project and issue type.
                var issueField = provider.GetIssueFields(connect.ExternalProject, connect.ExternalIssueType).FirstOrDefault(f => f.Id == fieldName);
                IList<JiraLookupItem> converterInfo;
                // Stays string.Empty unless one of the field-type checks below sets it to null.
                object defaultValue = string.Empty;

                // A field missing from the issue type is still cached, with no items.
                if (issueField == null)
                {
                    _logger.Debug("The field '{0}' was not found in issue type {1}", fieldName, connect.ExternalIssueType);
                    converterInfo = new JiraLookupItem[0];
                }
                else
                {
                    // Commas are stripped from option names, so "Red, Blue" is stored as "Red
                    // Blue" and cannot clash with the ", " separator the array converters split
                    // and join on.
                    converterInfo = issueField.TypeInfo?.AllowedValues?.Select(v =>
                        new JiraLookupItem { Key = v.Id, Value = v.Name.Replace(",", string.Empty) }).ToList();

                    // Sprint field has JsonStringArray type
                    if (provider.Integration.IntegrationType.ToLower() == "jiraserver" && JiraModelUtils.IsSprint(issueField.Schema.Custom))
                    {
                        defaultValue = null;
                    }
                    // The integration type is lower-cased before comparing, so any casing matches;
                    // a Jira Cloud cascading select also gets a null default.
                    if (provider.Integration.IntegrationType.ToLower() == "jiracloud" && issueField.Schema.Custom.EndsWith("cascadingselect"))
                    {
                        defaultValue = null;
                    }

                    // A null from the null-conditional chain means no allowed-values info, and an
                    // empty array is cached in place of null.
                    if (converterInfo == null)
                    {
                        _logger.Debug("No Jira allowed values info for the field '{0}' of issue type {1}.", fieldName, connect.ExternalIssueType);
                        converterInfo = new JiraLookupItem[0];
                    }
                }

                // Add or update cache info item
                fieldLookupInfo = new FieldLookupInfo(CacheExpirationTime, converterInfo, defaultValue);
                // The new entry replaces any existing one for the key, whether that entry had
                // expired or was missing the requested item.
                _fieldLookupInfosCache.AddOrUpdate(cacheKey, fieldLookupInfo, (guid, info) => fieldLookupInfo);
                var count = _fieldLookupInfosCache.Count;
                // A large cache size is only logged; no entries are evicted.
                if (count > 1000)
                    _logger.Debug("FieldLookupInfoCache.Count is {0}", count);
                // Starts the expiration period from this load.
                fieldLookupInfo.ExpirationWatcher.Reset();
            }
            else
                _logger.Trace("Used cached FieldLookupInfoCache for '{0}'", cacheKey);

            return fieldLookupInfo;
        }

        private string MakeCacheKey(Guid connectId, string fieldName)
        {
            // The key is the connection Id followed by "_" and the field name, so the same field
            // on another connection gets its own entry.
            return $"{connectId}_{fieldName}";
        }
    }
}
