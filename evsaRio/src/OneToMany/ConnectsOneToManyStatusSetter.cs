/*
 * Marks connects that share one external integration as Primary or Secondary. ProcessConnects
 * groups the given connects by integration, skips integrations with fewer than two connects, and
 * for each remaining one gets the issue types of the connects' external projects, either from a
 * per-instance cache or fresh from a Jira data provider. It then sorts the connects by external
 * project and issue type name, makes the first one Primary and every other one Secondary. Cache
 * entries expire after CacheExpirationTime milliseconds and are rebuilt when they expire or lack a
 * project that is now needed.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Contracts.OneToMany;
using evsaRio.Contracts.Utils;
using evsaRio.Jira.Contracts;
using ServiceStack.Net30.Collections.Concurrent;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evsaRio.OneToMany
{
    public class ConnectsOneToManyStatusSetter : IConnectsOneToManyStatusSetter
    {
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Keyed by project id, integration id and entity code; each value holds the loaded issue
        /// types, the external projects they came from and its own expiry timer.
        /// </summary>
        private readonly ConcurrentDictionary<string, InstanceIssueTypesInfo> _issueTypeInfosCache = new ConcurrentDictionary<string, InstanceIssueTypesInfo>();

        public ConnectsOneToManyStatusSetter(IJiraDataProviderFactory jiraDataProviderFactory, ILogManager logManager)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _logger = logManager.GetLogger("One-To-Many Status Setter");
            CacheExpirationTime = 300000; //5 minutes
        }

        /// <summary>
        /// Lifetime of a cache entry in milliseconds; it is read only when an entry is built, so a
        /// change applies to entries loaded afterwards.
        /// </summary>
        public int CacheExpirationTime { get; set; }

        public void ProcessConnects(int projectId, EntityCode entityCode, IEnumerable<Connect> connects)
        {
            var relatedConnects = connects.ToArray();

            // IntegrationComparer puts integrations with the same Id into one group even when they
            // are different objects.
            foreach (var instance in relatedConnects.Select(c => c.Integration).Distinct(new IntegrationComparer()))
            {
                var instancesConnects = relatedConnects.Where(c => c.IntegrationId == instance.Id).ToArray();

                // A single connect on an integration gets no status here; its OneToManyStatus is
                // left as it was.
                if (instancesConnects.Length < 2)
                {
                    continue;
                }

                var issueTypeInfosCacheKey = MakeCacheKey(projectId, instance.Id, entityCode);

                var externalProjects = instancesConnects.Select(c => c.ExternalProject).Distinct().ToArray();

                InstanceIssueTypesInfo instanceIssueTypesInfo;
                // On a miss the out value is null, so the expiry and project checks only run for an
                // entry that exists.
                if (!_issueTypeInfosCache.TryGetValue(issueTypeInfosCacheKey, out instanceIssueTypesInfo) || instanceIssueTypesInfo.ExpirationWatcher.IsExpired
                    || externalProjects.Any(p => !instanceIssueTypesInfo.ExternalProjects.Contains(p)))
                {
                    if (instanceIssueTypesInfo == null)
                    {
                        _logger.Trace("Loading new IssueTypeInfosCache for '{0}'", issueTypeInfosCacheKey);
                    }
                    else
                    {
                        _logger.Trace("Updating IssueTypeInfosCache for '{0}'", issueTypeInfosCacheKey);
                    }

                    // The external projects seen in this batch are loaded together with those of the
                    // existing entry, so a cached entry covers every project it was asked for.
                    var projectsToLoad = instanceIssueTypesInfo == null
                        ? externalProjects
                        : externalProjects.Union(instanceIssueTypesInfo.ExternalProjects).ToArray();

                    instanceIssueTypesInfo = LoadInstanceIssueTypesInfo(instance, projectsToLoad);

                    // The freshly loaded entry replaces any older one for the key.
                    _issueTypeInfosCache.AddOrUpdate(issueTypeInfosCacheKey, instanceIssueTypesInfo, (guid, info) => instanceIssueTypesInfo);

                    var cacheItemsCount = _issueTypeInfosCache.Count;
                    if (cacheItemsCount > 1000)
                    {
                        _logger.Debug("IssueTypeInfosCache.Count is {0}", cacheItemsCount);
                    }
                }
                else
                {
                    _logger.Trace("Used cached IssueTypeInfosCache for '{0}'", issueTypeInfosCacheKey);
                }

                // Inner join: a connect whose ExternalIssueType is not among the loaded issue type
                // ids is left out and keeps its current status. Example: connects (project B, type
                // named Bug) and (project A, type named Task) sort as A/Task then B/Bug, so A/Task
                // becomes Primary.
                var orderedConnects = instancesConnects
                        .Join(instanceIssueTypesInfo.IssueTypeInfos, c => c.ExternalIssueType, i => i.IssueType, (c, i) => new { Connect = c, IssueName = i.IssueName })
                        .OrderBy(c => c.Connect.ExternalProject)
                        .ThenBy(c => c.IssueName).ToArray();

                // At most one connect per integration, the first in this order, is Primary; there
                // is not one Primary per external project.
                for (int i = 0; i < orderedConnects.Length; i++)
                {
                    if (i == 0)
                    {
                        orderedConnects[i].Connect.OneToManyStatus = ConnectOneToManyStatus.Primary;
                    }
                    else
                    {
                        orderedConnects[i].Connect.OneToManyStatus = ConnectOneToManyStatus.Secondary;
                    }
                }
            }
        }

        /// <summary>
        /// Example: project 12, an integration id and an entity code give "12_{id}_{entityCode}".
        /// </summary>
        private string MakeCacheKey(int projectId, Guid id, EntityCode entityCode)
        {
            return string.Format("{0}_{1}_{2}", projectId, id, entityCode);
        }

        /// <summary>
        /// Asks the instance's provider for the issue types of each project and keeps one entry per
        /// issue type id; when two projects return the same id, the name from the earlier project
        /// in externalProjects is kept. The projects are then recorded and the timer restarted, so
        /// the entry counts as fresh from this point.
        /// </summary>
        internal InstanceIssueTypesInfo LoadInstanceIssueTypesInfo(Integration instance, string[] externalProjects)
        {
            var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(instance);

            var instanceIssueTypesInfo = new InstanceIssueTypesInfo(CacheExpirationTime);

            foreach (var externalProject in externalProjects)
            {
                foreach (var issueTypeInfo in jiraDataProvider.GetIssueTypes(externalProject).Select(t => new IssueTypeInfo() { IssueType = t.Id.ToString(), IssueName = t.Name }))
                {
                    if (!instanceIssueTypesInfo.IssueTypeInfos.Any(i => i.IssueType == issueTypeInfo.IssueType))
                    {
                        instanceIssueTypesInfo.IssueTypeInfos.Add(issueTypeInfo);
                    }
                }
            }

            instanceIssueTypesInfo.ExternalProjects.UnionWith(externalProjects);

            instanceIssueTypesInfo.ExpirationWatcher.Reset();

            return instanceIssueTypesInfo;
        }

        internal class IssueTypeInfo
        {
            internal string IssueType { get; set; }
            internal string IssueName { get; set; }
        }

        internal class InstanceIssueTypesInfo
        {
            internal InstanceIssueTypesInfo(int cacheExpirationPeriod)
            {
                IssueTypeInfos = new List<IssueTypeInfo>();
                ExternalProjects = new HashSet<string>();
                ExpirationWatcher = new ExpirationWatcher(TimeSpan.FromMilliseconds(cacheExpirationPeriod));
            }

            internal List<IssueTypeInfo> IssueTypeInfos { get; }
            internal HashSet<string> ExternalProjects { get; }
            internal ExpirationWatcher ExpirationWatcher { get; }
        }

        internal class IntegrationComparer : System.Collections.Generic.IEqualityComparer<Integration>
        {
            public bool Equals(Integration x, Integration y)
            {
                // Equality is by Id only; two null integrations count as equal.
                return x?.Id == y?.Id;
            }

            public int GetHashCode(Integration instance)
            {
                return instance.Id.GetHashCode();
            }
        }
    }
}
