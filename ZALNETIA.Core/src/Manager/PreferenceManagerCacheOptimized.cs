/*
 * Puts a cache of preference rows, keyed by user, project and department, in front of the
 * preference manager. A setting-level read computes the key from the IDs that level uses and is
 * served from the cache on a hit. On a miss it queries the store with a predicate built for that
 * level and then fills the cache. Add and Remove write through the inherited or wrapped manager
 * and invalidate the key they touch. Add writes nothing when the same code already holds the same
 * value, and returns the existing row's ID instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching.Specific;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class PreferenceManagerCacheOptimized : PreferenceManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IPreferencesCache _preferencesCache;
        /// <summary>
        /// Kept so that Remove can read and remove the row directly on the wrapped manager.
        /// </summary>
        private readonly IManagerContract<Preference, int> _baseManager;

        public PreferenceManagerCacheOptimized(IManagerContract<Preference, int> baseManager, IGlobalSettingsProvider globalSettingsProvider,
            ILorbevelRequestContext lorbevelRequestContext, IPreferencesCache preferencesCache)
            : base(baseManager, globalSettingsProvider, lorbevelRequestContext)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _preferencesCache = preferencesCache;
            _baseManager = baseManager;
        }

        #region Overrides of ManagerDecoratorBase<Preference,int>

        /// <summary>
        /// Upserts by Code within the entity's AppCode, ProjectId, UserId and DeptId. Example: with
        /// Theme=Dark stored, adding Theme=Light updates that row, and adding Theme=Dark writes
        /// nothing and returns the stored row's Id. Adding Font=Small inserts a new row. When two
        /// or more same-code rows differ from the new value, all same-code rows are removed and a
        /// fresh row is added.
        /// </summary>
        public override Preference Add(Preference entity)
        {
            var entAppCode = entity.AppCode;
            var entProjId = entity.ProjectId;
            var entUserId = entity.UserId;
            var entDeptId = entity.DeptId;
            // The cache entry for the key is preferred when this entity's AppCode is the one the
            // cache holds rows for.
            var usesCache = entAppCode == _globalSettingsProvider.AppCode;
            // The cache is used only for the global AppCode, because its key carries no AppCode;
            // other AppCodes always query the store.
            var cachedPreferences = usesCache ? _preferencesCache.GetPreferences(entUserId, entProjId, entDeptId) : null;
            IEnumerable<Preference> applicablePreferences = cachedPreferences ?? GetCollection(x => x.AppCode == entAppCode && x.ProjectId == entProjId
                && x.UserId == entUserId && x.DeptId == entDeptId);
            var preferences = applicablePreferences.ToList();
            var sameCodePreferences = preferences.Where(x => x.Code == entity.Code).ToList();

            if (!sameCodePreferences.Any())
            {
                // New preference

                _preferencesCache.Invalidate(entUserId, entProjId, entDeptId);
                entity.DateUpdated = DateTime.Now;

                return base.Add(entity);
            }

            if (sameCodePreferences.Any(x => x.Value != entity.Value))
            {
                // Somehow multiple preferences with the same code exist;
                if (sameCodePreferences.Count(x => x.Value != entity.Value) > 1)
                {
                    // Each Remove here is this class's override, so the key is also invalidated
                    // once per removed row.
                    sameCodePreferences.ForEach(x => Remove(x.Id));
                    _preferencesCache.Invalidate(entUserId, entProjId, entDeptId);
                    entity.DateUpdated = DateTime.Now;

                    return base.Add(entity);
                }

                // One preference that has different value; update it
                var existingPreference = sameCodePreferences.First(x => x.Value != entity.Value);
                // Only the differing row is changed; other same-code rows that already hold the
                // new value are kept.
                existingPreference.Value = entity.Value;
                existingPreference.DateUpdated = DateTime.Now;
                _preferencesCache.Invalidate(entUserId, entProjId, entDeptId);

                return base.Update(existingPreference);
            }

            // Preference exists in db and has the specified value

            if (cachedPreferences == null && usesCache)
            {
                // A store result is cached only on this no-change path. The entity then receives
                // the highest Id among the same-code rows.
                _preferencesCache.SavePreferences(preferences, entUserId, entProjId, entDeptId);
            }

            // Return the ID of the latest record with the same code, value, projectid, userid, and deptid combination.
            entity.Id = sameCodePreferences.OrderBy(x => x.Id).Last().Id;

            return entity;
        }
        /// <summary>
        /// The row is read before removal because the cache key comes from its user, project and
        /// department.
        /// </summary>
        public override void Remove(int entityId)
        {
            var pref = _baseManager.Get(entityId);

            _baseManager.Remove(entityId);

            _preferencesCache.Invalidate(pref.UserId, pref.ProjectId, pref.DeptId);
        }


        #endregion

        /// <summary>
        /// Matching on Code ignores case under the current culture. The cache is keyed by the
        /// user, project and department IDs that the level actually matches.
        /// </summary>
        public override Preference GetPreferenceByLevel(SettingLevel settingLevel, string settingName, int projId, int? deptId, int userId)
        {

            // The key uses only the IDs that the level includes. Example: a UserProject lookup for
            // user 7, project 3 and department 5 reads key (7, 3, null).
            var (keyUserId, keyProjId, keyDeptId) = GetLevelIds(settingLevel, userId, projId, deptId);

            var cachedPreferences = _preferencesCache.GetPreferences(keyUserId, keyProjId, keyDeptId);
            if (cachedPreferences != null)
            {
                // A cached list with no matching code returns null without querying the store.
                return cachedPreferences.FirstOrDefault(x => string.Equals(x.Code, settingName, StringComparison.CurrentCultureIgnoreCase));
            }

            // On a miss, every row of that level is loaded, not just the requested code, so later
            // lookups for other codes at the same key hit the cache.
            var applicablePreferences = GetCollection(CreateExpression(settingLevel, userId, projId, deptId)).ToList();
            _preferencesCache.SavePreferences(applicablePreferences, keyUserId, keyProjId, keyDeptId);

            return applicablePreferences.FirstOrDefault(x => string.Equals(x.Code, settingName, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// The IDs that a level matches: each ID the level does not include is 0, or null for the department.
        /// </summary>
        private static (int UserId, int ProjId, int? DeptId) GetLevelIds(SettingLevel settingLevel, int userId, int projId, int? deptId)
        {
            // Example: Dept with user 7, project 3 and department 5 gives (0, 0, 5); UserDept
            // gives (7, 0, 5).
            var actualUserId = settingLevel == SettingLevel.UserProject || settingLevel == SettingLevel.UserProjectDept || settingLevel == SettingLevel.User || settingLevel == SettingLevel.UserDept ? userId : 0;

            var actualProjId =
                settingLevel == SettingLevel.UserProject ||
                settingLevel == SettingLevel.ProjectDept ||
                settingLevel == SettingLevel.UserProjectDept
                    ? projId
                    : 0;
            int? actualDeptId =
                settingLevel == SettingLevel.Dept ||
                settingLevel == SettingLevel.ProjectDept ||
                settingLevel == SettingLevel.UserProjectDept ||
                settingLevel == SettingLevel.UserDept
                    ? deptId
                    : null;

            return (actualUserId, actualProjId, actualDeptId);
        }

        /// <summary>
        /// Builds p =&gt; p.AppCode == global AppCode &amp;&amp; p.ProjectId == projId &amp;&amp;
        /// p.UserId == userId &amp;&amp; p.DeptId == deptId, using the level's IDs.
        /// </summary>
        private Expression<Func<Preference, bool>> CreateExpression(SettingLevel settingLevel, int userId = 0, int projId = 0, int? deptId = null)
        {
            // AppItem is rejected before any IDs are computed.
            if (settingLevel == SettingLevel.AppItem)
            {
                throw new NotImplementedException("SettingLevel.AppItem not supported yet");
            }

            var (actualUserId, actualProjId, actualDeptId) = GetLevelIds(settingLevel, userId, projId, deptId);
            var actualAppCode = _globalSettingsProvider.AppCode;

            var param = Expression.Parameter(typeof(Preference), "p");

            var appCodeProperty = Expression.PropertyOrField(param, "AppCode");
            var projectIdProperty = Expression.PropertyOrField(param, "ProjectId");
            var userIdProperty = Expression.PropertyOrField(param, "UserId");
            var deptIdProperty = Expression.PropertyOrField(param, "DeptId");

            Expression appCodeExpr = Expression.Equal(appCodeProperty, Expression.Constant(actualAppCode));
            Expression projectIdExpr = Expression.Equal(projectIdProperty, Expression.Constant(actualProjId));
            Expression userIdExpr = Expression.Equal(userIdProperty, Expression.Constant(actualUserId));
            // The boxed department constant has type int when it holds a value and type object
            // when it is null, so it is converted to the property's type for Equal to accept
            // either case.
            Expression deptIdExpr = Expression.Equal(deptIdProperty, Expression.Convert(Expression.Constant(actualDeptId), deptIdProperty.Type));
            Expression predicate = Expression.AndAlso(Expression.AndAlso(Expression.AndAlso(appCodeExpr, projectIdExpr), userIdExpr), deptIdExpr);

            var lambda = Expression.Lambda<Func<Preference, bool>>(predicate, param);

            return lambda;
        }
    }
}
