/*
 * Reads, writes and removes one application's settings at several scoping levels in the preference
 * store, keeping read values in a per-level cache. Every store call goes through
 * WithPreferenceManager, which opens a fresh scope, stamps it with the application code and
 * applies a row filter that CreateExpression builds from the ids GetLevelScope picks for the
 * level. AppCode must be set before any read or write, and changing AppCode or an id clears the
 * cached levels that depend on it. The cache raises LayerPrefetchNeeded the first time a level is
 * read, and Prefetch answers by loading that level's configured codes in one query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Lorbevel.Settings.Caching;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace Lorbevel.Settings
{
    /// <summary>
    /// Settings of one application (AppCode) as seen by one user, project and department, kept in
    /// the Preferences store. Each level stands for the same columns as in the core preference
    /// manager: User = the user; Project = the project in the department; Department = the
    /// department; UserDept = the user in the department; the other levels = the application as a
    /// whole. Values read are cached per level until they are changed through this instance.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SettingsManager : ISettingsManager
    {
        private const string ApplicationName = "QAC LORBEVEL.Net SettingsManager";

        /// <summary>
        /// Source of the short-lived scopes and of the preference manager and global settings
        /// resolved inside each one.
        /// </summary>
        private readonly IScopeSupportProvider _scopeSupportProvider;
        /// <summary>
        /// Supplies the codes to prefetch for each level.
        /// </summary>
        private readonly SettingsManagerFactory _factory;
        /// <summary>
        /// Maps level to code to value; a null value means the store has no row for that code, and
        /// it still counts as a cache hit.
        /// </summary>
        private readonly SettingsCache _cache;
        /// <summary>
        /// These ids are read each time a filter or a new row is built, so a change only affects
        /// later calls.
        /// </summary>
        private string _appCode;
        private int _userId;
        private int _projectId;
        private int _departmentId;

        internal SettingsManager(IScopeSupportProvider scopeSupportProvider, SettingsManagerFactory factory, string connectionString)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _factory = factory;
            ConnectionString = connectionString;
            _cache = new SettingsCache();
            // Subscribed before any read, so the first read of any level can trigger its prefetch.
            _cache.LayerPrefetchNeeded += Prefetch;
        }

        /// <summary>
        /// The connection string given to the factory.
        /// </summary>
        internal string ConnectionString { get; private set; }

        public string AppCode
        {
            get { return _appCode; }
            set
            {
                // Cached values belong to the previous application.
                _appCode = value;
                _cache.InvalidateCache();
            }
        }

        public int UserId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                // Every assignment, even of an unchanged id, drops these levels, so their next
                // read goes back to the store.
                _cache.InvalidateLevels(SettingLevel.User, SettingLevel.UserDept, SettingLevel.DeptUser);
            }
        }

        public int ProjectId
        {
            get { return _projectId; }
            set
            {
                _projectId = value;
                // Only the Project level filters on the project id.
                _cache.InvalidateLevels(SettingLevel.Project);
            }
        }

        public int DepartmentId
        {
            get { return _departmentId; }
            set
            {
                _departmentId = value;
                // The department is part of the Project filter as well, so that level is dropped
                // here too.
                _cache.InvalidateLevels(SettingLevel.Project, SettingLevel.Department, SettingLevel.UserDept, SettingLevel.DeptUser);
            }
        }

        public string GetSetting(SettingLevel level, string code, bool doNotUseCache = false)
        {
            if (code == null)
            {
                throw new ArgumentNullException(nameof(code));
            }

            // The cache is checked first, and the store is only queried on a miss.
            var cachedLevel = GetCachedLevel(level);
            string value;
            if (!cachedLevel.TryGetValue(code, out value))
            {
                // On a miss, all rows of the level are fetched, and the first case-insensitive
                // match wins when several rows share a code.
                var preference = Load(level, preferences => preferences.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.CurrentCultureIgnoreCase)));
                value = preference != null ? preference.Value : null;
                // A missing setting is cached too, so asking again does not query again.
                _cache.AddOrUpdate(level, code, value);
            }

            // Callers never see null: a missing row or a null value both come back as an empty
            // string.
            return value ?? string.Empty;
        }

        public Scripting.Dictionary GetMultipleSettings(SettingLevel level, ref string[] codes, bool doNotUseCache = false)
        {
            var result = new Scripting.Dictionary();
            // A null array yields an empty dictionary and touches neither cache nor store.
            if (codes == null)
            {
                return result;
            }

            var cachedLevel = GetCachedLevel(level);
            // Example: codes {"A", "a", "B", null} with an empty cache give missing = {"A", "B"},
            // because nulls are dropped and case-insensitive duplicates collapse to their first
            // occurrence.
            var missing = codes.Where(c => c != null && !cachedLevel.ContainsKey(c)).Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
            if (missing.Any())
            {
                // One store query covers every missing code, and codes with no row are then cached
                // as null.
                var found = Load(level, preferences => preferences.Where(p => missing.Contains(p.Code, StringComparer.CurrentCultureIgnoreCase)).ToList());
                foreach (var code in missing)
                {
                    var preference = found.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.CurrentCultureIgnoreCase));
                    _cache.AddOrUpdate(level, code, preference != null ? preference.Value : null);
                }
            }

            foreach (var code in codes.Where(c => c != null))
            {
                string value;
                // The level is fetched again so that the values just added are found.
                GetCachedLevel(level).TryGetValue(code, out value);
                // Every non-null requested code gets an entry, which is empty when the store has
                // no value.
                result[code] = value ?? string.Empty;
            }

            return result;
        }

        public void SetSetting(SettingLevel level, string code, string value)
        {
            if (code == null)
            {
                throw new ArgumentNullException(nameof(code));
            }

            WithPreferenceManager(level, (preferenceManager, expression) =>
            {
                // The preference store saves a changed setting through Add: its procedure updates
                // the row of the same level and code, or inserts one.
                var now = DateTime.Now;
                var scope = GetLevelScope(level);
                // The row's ids come from GetLevelScope, while UpdateUserId is always this
                // manager's user, even for levels that store user 0.
                preferenceManager.Add(new Preference
                {
                    AppCode = _appCode,
                    UserId = scope.UserId,
                    ProjectId = scope.ProjectId,
                    DeptId = scope.DeptId,
                    Code = code,
                    Value = value,
                    UpdateUserId = _userId,
                    DateCreated = now,
                    DateUpdated = now
                });
                return true;
            });

            // Runs only after the store write has returned, so a throwing Add leaves the cache
            // unchanged.
            _cache.AddOrUpdate(level, code, value);
        }

        public void RemoveSetting(SettingLevel level, string code)
        {
            if (code == null)
            {
                throw new ArgumentNullException(nameof(code));
            }

            // Every row of the level whose code matches ignoring case is removed, including
            // duplicates, and the cached entry is dropped afterwards.
            RemoveWhere(level, p => string.Equals(p.Code, code, StringComparison.CurrentCultureIgnoreCase));
            _cache.InvalidateSetting(level, code);
        }

        public void RemoveSettingsByPrefix(SettingLevel level, string mask)
        {
            if (mask == null)
            {
                throw new ArgumentNullException(nameof(mask));
            }

            // An empty mask matches every row with a non-null code, so the whole level is cleared.
            RemoveWhere(level, p => p.Code != null && p.Code.StartsWith(mask, StringComparison.InvariantCultureIgnoreCase));
            _cache.InvalidateSettingsByMask(level, mask);
        }

        public Scripting.Dictionary GetSettingsByPrefix(SettingLevel level, string prefix)
        {
            if (prefix == null)
            {
                throw new ArgumentNullException(nameof(prefix));
            }

            // Rows come back ordered by code, which decides which of several case-variant codes
            // reaches the result first.
            var found = Load(level, preferences => preferences
                .Where(p => p.Code != null && p.Code.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
                .OrderBy(p => p.Code)
                .ToList());

            // TextCompare makes keys case-insensitive, so codes that differ only in case share one
            // entry.
            var result = new Scripting.Dictionary { CompareMode = Scripting.CompareMethod.TextCompare };
            foreach (var preference in found)
            {
                // Only the first row for a code fills its entry, and later rows for the same key
                // are skipped.
                if (result[preference.Code] == null)
                {
                    result[preference.Code] = preference.Value ?? string.Empty;
                }
                // Every row found is also written to the cache, so later GetSetting calls for
                // these codes need no query.
                _cache.AddOrUpdate(level, preference.Code, preference.Value);
            }

            return result;
        }

        /// <summary>
        /// Fills a level that is read for the first time with the factory's prefetch codes of
        /// that level.
        /// </summary>
        private void Prefetch(object sender, CacheLevelNotFoundEventArgs e)
        {
            var codes = _factory.GetPrefetches(e.Level);
            // AppItem is skipped because GetLevelScope throws for it, and a null AppCode because
            // WithPreferenceManager would throw; in both cases the level starts empty.
            if (codes.Length == 0 || _appCode == null || e.Level == SettingLevel.AppItem)
            {
                return;
            }

            var found = Load(e.Level, preferences => preferences.Where(p => codes.Contains(p.Code, StringComparer.CurrentCultureIgnoreCase)).ToList());
            foreach (var code in codes)
            {
                var preference = found.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.CurrentCultureIgnoreCase));
                // Each prefetch code is stored, as null when the store has no row, so it counts as
                // cached.
                _cache[e.Level][code] = preference != null ? preference.Value : null;
            }
        }

        /// <summary>
        /// The first read of a level creates it (and runs its prefetch) and yields the new level.
        /// </summary>
        private IDictionary<string, string> GetCachedLevel(SettingLevel level)
        {
            return _cache[level] ?? _cache[level];
        }

        private void RemoveWhere(SettingLevel level, Func<Preference, bool> predicate)
        {
            WithPreferenceManager(level, (preferenceManager, expression) =>
            {
                // The level's rows are loaded with the store filter, and the predicate is then
                // applied in memory; the id list is built before the scope closes.
                var ids = preferenceManager.GetCollection(expression).Where(predicate).Select(p => p.Id).ToList();
                // Remove is not called when nothing matched.
                if (ids.Any())
                {
                    preferenceManager.Remove(ids);
                }
                return true;
            });
        }

        private T Load<T>(SettingLevel level, Func<IEnumerable<Preference>, T> select)
        {
            // ToList runs the query while the scope is still open, and select must likewise return
            // materialized results, because the scope is disposed when this returns.
            return WithPreferenceManager(level, (preferenceManager, expression) => select(preferenceManager.GetCollection(expression).ToList()));
        }

        /// <summary>
        /// Runs the action in a scope of its own, set to this manager's application, with the
        /// preference manager and the filter of the level's rows.
        /// </summary>
        private T WithPreferenceManager<T>(SettingLevel level, Func<IPreferenceManager, Expression<Func<Preference, bool>>, T> action)
        {
            if (string.IsNullOrEmpty(_appCode))
            {
                throw new InvalidOperationException("AppCode must be set before settings are read or written.");
            }

            // The filter is built before the scope opens and uses the ids as they are at this
            // moment.
            var expression = CreateExpression(level);
            // Each call gets its own scope, disposed when the action returns, so nothing resolved
            // in it outlives the call.
            using (_scopeSupportProvider.GetScope())
            {
                // The global settings are set before the preference manager is resolved from the
                // same scope.
                var globalSettings = _scopeSupportProvider.GetInstance<IGlobalSettingsProvider>();
                globalSettings.AppCode = _appCode;
                globalSettings.ApplicationName = ApplicationName;

                return action(_scopeSupportProvider.GetInstance<IPreferenceManager>(), expression);
            }
        }

        private Expression<Func<Preference, bool>> CreateExpression(SettingLevel level)
        {
            var scope = GetLevelScope(level);
            // Copying the values into locals makes the expression hold them as they are now,
            // rather than reading the fields when the query runs.
            var appCode = _appCode;
            var userId = scope.UserId;
            var projectId = scope.ProjectId;
            var deptId = scope.DeptId;
            // With no department, the filter tests DeptId against a literal null instead of a
            // captured value.
            if (deptId == null)
            {
                return p => p.AppCode == appCode && p.ProjectId == projectId && p.UserId == userId && p.DeptId == null;
            }
            return p => p.AppCode == appCode && p.ProjectId == projectId && p.UserId == userId && p.DeptId == deptId;
        }

        /// <summary>
        /// The ids a level keeps, the others being 0 (or no department), as the core preference
        /// manager stores them.
        /// </summary>
        private LevelScope GetLevelScope(SettingLevel level)
        {
            // Because CreateExpression calls this, every store call for AppItem fails here, before
            // a scope is opened.
            if (level == SettingLevel.AppItem)
            {
                throw new NotSupportedException("SettingLevel.AppItem is not supported by the preference store.");
            }

            // Example with user 7, project 5 and department 3: User gives (7, 0, none), UserDept
            // (7, 0, 3), Project (0, 5, 3), Department (0, 0, 3), and any other level (0, 0,
            // none).
            return new LevelScope
            {
                UserId = level == SettingLevel.User || level == SettingLevel.UserDept ? _userId : 0,
                ProjectId = level == SettingLevel.Project ? _projectId : 0,
                DeptId = level == SettingLevel.Project || level == SettingLevel.Department || level == SettingLevel.UserDept ? (int?)_departmentId : null
            };
        }

        /// <summary>
        /// A mutable value type, copied on return, that holds the three ids a level's rows carry.
        /// </summary>
        private struct LevelScope
        {
            public int UserId;
            public int ProjectId;
            public int? DeptId;
        }
    }
}
