/*
 * Reads and writes coded settings kept as text rows in one store, at app, department, project,
 * user-in-department, user-in-project and user-in-app scope. Most getters call
 * GetPreferenceByLevel, which turns a SettingLevel into a lookup through CreateExpression. That
 * lookup is an equality match on AppCode, ProjectId, UserId, DeptId and Code, and the first
 * matching row is used. Each saver builds a new Preference with the same row shape and passes it
 * to Add. A getter finds a saver's row only when both build the same code text and set the same
 * ids. Values are held as Y/N flags, integer text, comma lists or ServiceStack JSON, and each
 * getter maps a missing or unusable value to its own default. The injected settings provider
 * supplies AppCode and DefaultLimit, and the request context supplies the updater id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using AutoMapper;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Reads and writes coded settings rows. Each row is identified by AppCode, Code, UserId,
    /// ProjectId and DeptId. Getters map a missing or unparsable value to a per-setting default,
    /// and savers hand a new row to Add.
    /// </summary>
    public class PreferenceManager: ManagerDecoratorBase<Preference, int>, IPreferenceManager
    {
        /// <summary>
        /// Supplies AppCode, which every saver stamps on its row and which CreateExpression matches
        /// on every level lookup. It also supplies DefaultLimit, the page-size fallback used by the
        /// page-size getters.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// Supplies the UserId of the current request. Many savers use it as UpdateUserId instead
        /// of their userId argument, and for department-wide rows, whose UserId is 0, it is the
        /// only record of who made the change.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        /// <summary>
        /// The base manager is handed to the decorator base, which provides GetCollection, Add and
        /// Remove as used throughout this class. The two services are kept for AppCode,
        /// DefaultLimit and the request user and are not checked for null here.
        /// </summary>
        public PreferenceManager(IManagerContract<Preference, int> baseManager,IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext lorbevelRequestContext):base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// The override yields null rather than an expression, so this class supplies no fixed
        /// predicate of its own. Every lookup in the class passes its own predicate to
        /// GetCollection instead, either built by CreateExpression or written inline.
        /// </summary>
        protected override Expression<Func<Preference, bool>> Filter => null;

        /// <summary>
        /// Matches on DeptId alone, with no AppCode, Code, user or project condition. Rows of every
        /// setting and every level in that department are returned, user-level rows included.
        /// Reading Id throws if department is null, and rows whose DeptId is null never match,
        /// because an int is compared against a nullable column.
        /// </summary>
        public IEnumerable<Preference> GetPreferenceForDept(Dept department)
        {
            var deptId = department.Id;
            return GetCollection(pref => pref.DeptId == deptId);
        }

        /// <summary>
        /// Like GetPreferenceForDept, this applies no AppCode or Code condition, so every setting
        /// of the listed departments is returned. For example, the array [2, 0] returns the rows of
        /// department 2 plus every row whose DeptId is 0 or null.
        /// </summary>
        public IEnumerable<Preference> GetPreferenceForDepts(int[] deptsIds)
        {
            // A null DeptId is compared as 0, so rows without a department are included whenever 0
            // is in the array.
            return GetCollection(x => deptsIds.Contains(x.DeptId ?? 0));
        }

        /// <summary>
        /// Returns the first row matching the level filter, or null when none matches. Which row
        /// comes first among duplicates depends on the collection order.
        /// </summary>
        public virtual Preference GetPreferenceByLevel(SettingLevel settingLevel, string settingName, int projId, int? deptId, int userId)
        {
            // Arguments go to CreateExpression by position in its order, which is userId, then
            // projId, then deptId. That differs from this method's parameter order, so swapping
            // them would compare ids against the wrong columns. The method is virtual, so a
            // subclass can change how a level lookup is resolved for every getter in the class.
            return GetCollection(CreateExpression(settingLevel, settingName, userId, projId, deptId)).FirstOrDefault();

        }

        /// <summary>
        /// Any null or empty list means disabled. Otherwise both the code and the value are
        /// compared case-insensitively, and only a value of Y enables.
        /// </summary>
        public bool IsAdAuthEnabled(List<Preference> deptPreferences)
        {
            if (deptPreferences == null || !deptPreferences.Any())
            {
                return false;
            }

            // The static string.Equals tolerates a row whose Code is null. If several rows carry
            // this code, the first one in list order decides the result.
            var preference = deptPreferences.FirstOrDefault(x => string.Equals(x.Code, "ActiveDirectory-UseADAuthentication", StringComparison.CurrentCultureIgnoreCase));

            // With no matching row, preference?.Value is null and string.Equals(null, "Y") is
            // false, so the setting reads as disabled.
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Uses the same rules as IsAdAuthEnabled, applied to the auto-create code. A null or empty
        /// list, a missing row, or any value other than Y in any case all return false.
        /// </summary>
        public bool IsAdAutoCreateUserEnabled(List<Preference> deptPreferences)
        {
            if (deptPreferences == null || !deptPreferences.Any())
            {
                return false;
            }

            var preference = deptPreferences.FirstOrDefault(x => string.Equals(x.Code, "ActiveDirectory-AutoCreateUser", StringComparison.CurrentCultureIgnoreCase));

            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Unlike the AD checks, the code and the value here must match exactly in case; "y" does
        /// not enable.
        /// </summary>
        public bool IsAdvancedSecurityEnabled(IList<Preference> deptPreferences)
        {
            if (deptPreferences == null || !deptPreferences.Any())
            {
                return false;
            }

            // The == comparison is ordinal and case-sensitive, so a row whose code differs only in
            // letter case is not found and the method returns false.
            var preference = deptPreferences.FirstOrDefault(x => x.Code == "EnableAdvancedSecurity");

            return preference != null && preference.Value == "Y";
        }

        /// <summary>
        /// The first read for a user with no stored format persists the default, so this getter has
        /// a write side effect.
        /// </summary>
        public string GetDateFormat(int userId)
        {
            // The UserInApp level matches this user with ProjectId 0 and DeptId null. That is
            // exactly the shape SaveDateFormat writes, so the getter and the saver meet on the
            // same row key.
            var dateFormat = GetPreferenceByLevel(SettingLevel.UserInApp, "DateFormat", 0, null, userId);
            if (dateFormat == null)
            {
                // The default text is saved through SaveDateFormat and returned directly, without
                // reading the row back. Callers get the same string on this first call as the
                // stored row gives later.
                var defdate = "mmm dd, yyyy";
                SaveDateFormat(defdate, userId);
                return defdate;
            }

            // A row that exists is returned exactly as stored, even when its value is empty. Only
            // a missing row triggers the default.
            return dateFormat.Value;
        }

        /// <summary>
        /// Writes the UserInApp shape that GetDateFormat expects: UserId set, ProjectId 0 and
        /// DeptId null. UpdateUserId comes from the request context, so it differs from userId when
        /// one user sets another user's format. Both dates are local time from DateTime.Now.
        /// </summary>
        public void SaveDateFormat(string dateFormat, int userId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = dateFormat,
                Code = "DateFormat",
                ProjectId = 0,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// A missing row means the confirmation is shown.
        /// </summary>
        public bool GetPagingConfirmation(int userId, int deptId)
        {
            // The UserDept level matches this user and department with ProjectId 0. The 0 passed
            // for the project would be replaced by 0 for this level anyway.
            var preference = GetPreferenceByLevel(SettingLevel.UserDept, "QuickEdit-PagingConfirmation", 0, deptId, userId);
            // The stored value is lowercased and compared with y, so Y and y enable, and any other
            // stored text, such as N, disables.
            return preference == null || preference.Value.ToLower() == "y";
        }

        /// <summary>
        /// ProjectId is not assigned, so the row keeps Preference's default for it. The UserDept
        /// lookup in GetPagingConfirmation finds the row only when that default is 0. The bool is
        /// stored as Y or N.
        /// </summary>
        public void SavePagingConfirmation(bool value, int userId, int deptId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "QuickEdit-PagingConfirmation",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// The row is keyed by user and project, and DeptId is left unassigned for the
        /// UserDeptProject lookup, which compares DeptId with null. The code embeds the enum name,
        /// so EntityCode.Person gives UI-SearchByKeyword-Person, and GetSearchByKeyword must build
        /// the same text. The updater is userId, not the request user. A null search is stored as
        /// an empty string.
        /// </summary>
        public void SaveSearchByKeyword(SearchByKeyword search, EntityCode entityCode, int userId, int projId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = search != null ? JsonSerializer.SerializeToString(search) : string.Empty,
                Code = $"UI-SearchByKeyword-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// List codes put Lists- before the type code, so list type X gives
        /// UI-SearchByKeyword-Lists-X. This keeps a list type whose text equals an entity name from
        /// sharing that entity's row. The row has the same user-and-project shape as
        /// SaveSearchByKeyword.
        /// </summary>
        public void SaveSearchByKeywordForList(SearchByKeyword search, string listTypeCode, int userId, int projId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = search != null ? JsonSerializer.SerializeToString(search) : string.Empty,
                Code = $"UI-SearchByKeyword-Lists-{listTypeCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Project-list searches are kept per user and department, not per project. ProjectId is 0
        /// and DeptId carries the department, which is the UserDept shape. The code is the one
        /// SaveSearchByKeyword writes for EntityCode.Edition, but that method uses the
        /// project-level shape, so the two rows are distinct and never read each other.
        /// </summary>
        public void SaveSearchByKeywordForProjects(SearchByKeyword search, int userId, int deptId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = search != null ? JsonSerializer.SerializeToString(search) : string.Empty,
                Code = $"UI-SearchByKeyword-{EntityCode.Edition}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Same user-and-department shape as SaveSearchByKeywordForProjects, under the code built
        /// from EntityCode.Person. A null search is stored as empty, which the persons getter reads
        /// back as a new default object.
        /// </summary>
        public void SaveSearchByKeywordForPersons(SearchByKeyword search, int userId, int deptId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = search != null ? JsonSerializer.SerializeToString(search) : string.Empty,
                Code = $"UI-SearchByKeyword-{EntityCode.Person}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// A blank or missing value gives a fresh SearchByKeyword. Otherwise the JSON written by
        /// SaveSearchByKeyword is deserialised with ServiceStack. The UserDeptProject level matches
        /// DeptId null, so department-scoped rows written by the Projects and Persons savers are
        /// not seen here, even when the code text is the same.
        /// </summary>
        public SearchByKeyword GetSearchByKeyword(EntityCode entityCode, int userId, int projId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-SearchByKeyword-{entityCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<SearchByKeyword>(search.Value);
            }

            return new SearchByKeyword();
        }

        /// <summary>
        /// Reads the row SaveSearchByKeywordForList writes for the same list type code, project and
        /// user. A blank or missing value gives a new default object.
        /// </summary>
        public SearchByKeyword GetSearchByKeywordForList(string listTypeCode, int userId, int projId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-SearchByKeyword-Lists-{listTypeCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<SearchByKeyword>(search.Value);
            }

            return new SearchByKeyword();
        }

        /// <summary>
        /// UserDept lookup with ProjectId 0, this department and this user, matching
        /// SaveSearchByKeywordForProjects. A blank or missing value gives a new default object.
        /// </summary>
        public SearchByKeyword GetSearchByKeywordForProjects(int userId, int deptId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-SearchByKeyword-{EntityCode.Edition}", 0, deptId, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<SearchByKeyword>(search.Value);
            }

            return new SearchByKeyword();
        }

        /// <summary>
        /// Same lookup as GetSearchByKeywordForProjects, under the code built from
        /// EntityCode.Person.
        /// </summary>
        public SearchByKeyword GetSearchByKeywordForPersons(int userId, int deptId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-SearchByKeyword-{EntityCode.Person}", 0, deptId, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<SearchByKeyword>(search.Value);
            }

            return new SearchByKeyword();
        }

        /// <summary>
        /// Stored per department with UserId 0. When the row is missing, the default 5 is saved
        /// under the calling user as updater and returned. A value that does not parse also gives
        /// 5, but is not replaced.
        /// </summary>
        public int GetCallToTestMaxDepth(int userId, int deptId)
        {
            // The Department level forces UserId 0 whatever is passed, and 0 is passed here
            // explicitly. The userId argument is used only as the updater when the default row is
            // created.
            var search = GetPreferenceByLevel(SettingLevel.Department, "UI-Tests-CallToTest-MaxDepth", 0, deptId, 0);

            const int defaultValue = 5;
            if (search == null)
            {
                // The default row has UserId 0, ProjectId 0 and the department set. That is the
                // Department shape looked up above, so the next call finds this row and skips this
                // branch.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    DeptId = deptId,
                    UserId = 0,
                    Value = defaultValue.ToString(),
                    Code = "UI-Tests-CallToTest-MaxDepth",
                    ProjectId = 0,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);

                return defaultValue;
            }

            int depth;
            // For example, stored abc gives 5, while a stored 0 or -3 parses and is returned as it
            // is. Only text that is not an integer falls back to the default.
            if (!int.TryParse(search.Value, out depth))
            {
                return defaultValue;
            }

            return depth;
        }

        /// <summary>
        /// A page size of 1 or less is ignored and nothing is written.
        /// </summary>
        public void SavePageSize(EntityCode entityCode, int pageSize, int projId, int userId)
        {
            if (pageSize <= 1)
            {
                return;
            }

            // Saved per user and project with DeptId unassigned, the UserDeptProject shape that
            // GetPageSize reads. For example, a pageSize of 50 stores the text 50 under
            // UI-PageSize followed by the entity name.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = pageSize.ToString(),
                Code = $"UI-PageSize-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// A blank or non-numeric stored value falls back to the global default limit.
        /// </summary>
        public int GetPageSize(EntityCode entityCode, int projId, int userId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-PageSize-{entityCode}", projId, null, userId);
            // A missing row and a blank stored value both give the provider's DefaultLimit rather
            // than a fixed number.
            if (string.IsNullOrWhiteSpace(search?.Value))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            int pageSize;
            // For example, stored 50 gives 50 and fifty gives DefaultLimit. A stored 1 or 0 parses
            // and is returned, because only the savers enforce the lower bound.
            if (!int.TryParse(search.Value, out pageSize))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            return pageSize;
        }

        /// <summary>
        /// Same rule: sizes of 1 or less are not saved.
        /// </summary>
        public void SavePageSizeForProjects(int pageSize, int deptId, int userId)
        {
            if (pageSize <= 1)
            {
                return;
            }

            // Written per user and department with ProjectId 0, the shape GetPageSizeForProjects
            // reads. The code is the one SavePageSize builds for EntityCode.Edition, but that row
            // is per project instead.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = pageSize.ToString(),
                Code = $"UI-PageSize-{EntityCode.Edition}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Same fallback rules as GetPageSize, applied to the user-and-department row written by
        /// SavePageSizeForProjects.
        /// </summary>
        public int GetPageSizeForProjects(int deptId, int userId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-PageSize-{EntityCode.Edition}", 0, deptId, userId);
            if (string.IsNullOrWhiteSpace(search?.Value))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            int pageSize;
            if (!int.TryParse(search.Value, out pageSize))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            return pageSize;
        }

        /// <summary>
        /// Same rule: sizes of 1 or less are not saved.
        /// </summary>
        public void SavePageSizeForPersons(int pageSize, int deptId, int userId)
        {
            if (pageSize <= 1)
            {
                return;
            }

            // Same user-and-department shape as SavePageSizeForProjects, under the code built from
            // EntityCode.Person.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = pageSize.ToString(),
                Code = $"UI-PageSize-{EntityCode.Person}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Reads the persons page size written by SavePageSizeForPersons. A blank or non-integer
        /// value gives DefaultLimit.
        /// </summary>
        public int GetPageSizeForPersons(int deptId, int userId)
        {
            var search = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-PageSize-{EntityCode.Person}", 0, deptId, userId);
            if (string.IsNullOrWhiteSpace(search?.Value))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            int pageSize;
            if (!int.TryParse(search.Value, out pageSize))
            {
                return _globalSettingsProvider.DefaultLimit;
            }

            return pageSize;
        }

        /// <summary>
        /// Per user and department with ProjectId 0, the shape SaveUiLastProjectId writes. A
        /// missing row, a blank value or non-numeric text each give 0.
        /// </summary>
        public int GetUiLastProjectId(int userId, int deptId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDept, "UI-LastProjectId", 0, deptId, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out int value))
            {
                return value;
            }

            return 0;
        }        

        /// <summary>
        /// Returns the last project per department from UI-LastProjectId rows. Rows that do not
        /// parse are skipped, and when a department has several rows the first one read wins.
        /// </summary>
        public Dictionary<int, int> GetUiLastProjectsIds(int userId)
        {
            // Only department-scoped rows with ProjectId 0 qualify; user rows without a department
            // are excluded by DeptId > 0.
            var pref = GetCollection(x => x.AppCode == _globalSettingsProvider.AppCode && x.UserId == userId && x.Code == "UI-LastProjectId" && x.DeptId > 0 && x.ProjectId == 0).ToList();

            // Example trace: rows read as (dept 3, 12), (dept 3, 15) and (dept 4, x) give {3: 12}.
            // The second dept-3 row is skipped by ContainsKey, and the dept-4 row is skipped by
            // TryParse.
            var value = new Dictionary<int, int>();
            foreach (var item in pref)
            {
                if (int.TryParse(item.Value, out var projId))
                {
                    // HasValue unwraps the nullable DeptId so it can be used as a dictionary key.
                    // The query has already required DeptId > 0.
                    if (item.DeptId.HasValue)
                    {
                        if (!value.ContainsKey(item.DeptId.Value))
                        {
                            value.Add(item.DeptId.Value, projId);
                        }
                    }
                }

            }

            return value;
        }

        /// <summary>
        /// Reads the application-wide LastProjId rows, with DeptId null or 0, in collection order;
        /// unparsable values are skipped.
        /// </summary>
        public int[] GetLastProjectsIds(int userId)
        {
            // Reads the LastProjId rows that SaveLastProjectId writes through SaveLastId, which
            // leaves DeptId unassigned. GetLastProjectId takes only the first matching row, while
            // this returns every parsable one, so several rows give several ids, repeated values
            // included.
            var pref = GetCollection(x => x.AppCode == _globalSettingsProvider.AppCode && x.UserId == userId && x.Code == "LastProjId" && x.ProjectId == 0 && (x.DeptId == null || x.DeptId == 0)).ToList();

            var value = new List<int>();
            foreach (var item in pref)
            {
                if (int.TryParse(item.Value, out var projId))
                {
                    value.Add(projId);
                }
            }

            return value.ToArray();
        }

        /// <summary>
        /// Only positive project ids are stored; 0 or negative leaves the previous value in place.
        /// </summary>
        public void SaveUiLastProjectId(int projectId, int userId, int deptId)
        {
            if (projectId > 0)
            {
                // The UserDept shape, ProjectId 0 with the department set, which is read by both
                // GetUiLastProjectId and GetUiLastProjectsIds. A row saved with deptId 0 is found
                // by the first method but skipped by the second, whose query requires DeptId > 0.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = projectId.ToString(),
                    Code = "UI-LastProjectId",
                    ProjectId = 0,
                    DeptId = deptId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Per user and project. A missing row, a blank value or non-numeric text give 0, while a
        /// stored -1 written by SaveLastRelease comes back as -1, so the two cases stay distinct.
        /// </summary>
        public int GetLastRelease(EntityCode entityCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-LastRelease-{entityCode}", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// -1 is accepted and stored along with any id of 0 or more; values below -1 are ignored.
        /// </summary>
        public void SaveLastRelease(int releaseId, EntityCode entityCode, int userId, int projId)
        {
            if (releaseId >= -1)
            {
                // Same user-and-project shape that GetLastRelease looks up; DeptId is left
                // unassigned to match its null comparison.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = releaseId.ToString(),
                    Code = $"UI-LastRelease-{entityCode}",
                    ProjectId = projId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Per user and project. A stored 0 and a missing row both give 0, so callers cannot tell
        /// them apart.
        /// </summary>
        public int GetLastFolder(EntityCode entityCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-LastFolder-{entityCode}", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Negative folder ids are ignored; 0 is stored.
        /// </summary>
        public void SaveLastFolder(int folderId, EntityCode entityCode, int userId, int projId)
        {
            if (folderId >= 0)
            {
                // Same user-and-project shape as the other last-used savers, under UI-LastFolder
                // followed by the entity name.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = folderId.ToString(),
                    Code = $"UI-LastFolder-{entityCode}",
                    ProjectId = projId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Per user and project. A missing row, a blank value or non-numeric text give 0, the same
        /// value SaveLastFilter stores for filter 0.
        /// </summary>
        public int GetLastFilter(EntityCode entityCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-LastFilter-{entityCode}", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// The Lists- form of the last-filter code for one list type, read per user and project. A
        /// missing or bad value gives 0.
        /// </summary>
        public int GetLastFilterForList(string listTypeCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-LastFilter-Lists-{listTypeCode}", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Reads the user-and-department row written by SaveLastFilterForProjects, with ProjectId
        /// 0.
        /// </summary>
        public int GetLastFilterForProjects(int userId, int deptId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-LastFilter-{EntityCode.Edition}", 0, deptId, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Reads the user-and-department row written by SaveLastFilterForPersons, with ProjectId 0.
        /// </summary>
        public int GetLastFilterForPersons(int userId, int deptId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-LastFilter-{EntityCode.Person}", 0, deptId, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return 0;
            }

            if (int.TryParse(pref.Value, out var value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Negative filter ids are ignored; 0 is stored, and it is also the getter's default for a
        /// missing value.
        /// </summary>
        public void SaveLastFilter(int filterId, EntityCode entityCode, int userId, int projId)
        {
            if (filterId >= 0)
            {
                // Per user and project with DeptId unassigned, matching the UserDeptProject lookup
                // in GetLastFilter.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = filterId.ToString(),
                    Code = $"UI-LastFilter-{entityCode}",
                    ProjectId = projId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Same non-negative rule as SaveLastFilter, stored under the Lists- code that
        /// GetLastFilterForList reads.
        /// </summary>
        public void SaveLastFilterForList(int filterId, string listTypeCode, int userId, int projId)
        {
            if (filterId >= 0)
            {
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = filterId.ToString(),
                    Code = $"UI-LastFilter-Lists-{listTypeCode}",
                    ProjectId = projId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Per user and department with ProjectId 0, the shape GetLastFilterForProjects reads.
        /// Negative ids are not stored.
        /// </summary>
        public void SaveLastFilterForProjects(int filterId, int userId, int deptId)
        {
            if (filterId >= 0)
            {
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = filterId.ToString(),
                    Code = $"UI-LastFilter-{EntityCode.Edition}",
                    ProjectId = 0,
                    DeptId = deptId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// Per user and department with ProjectId 0, the shape GetLastFilterForPersons reads.
        /// Negative ids are not stored.
        /// </summary>
        public void SaveLastFilterForPersons(int filterId, int userId, int deptId)
        {
            if (filterId >= 0)
            {
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = filterId.ToString(),
                    Code = $"UI-LastFilter-{EntityCode.Person}",
                    ProjectId = 0,
                    DeptId = deptId,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }

        /// <summary>
        /// The stored value is a JSON object from string keys to bools, for example {"Name":true}.
        /// A blank or missing value gives an empty map, not null.
        /// </summary>
        public Dictionary<string, bool> GetSorting(EntityCode entityCode, int userId, int projId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Sorting-{entityCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<Dictionary<string, bool>>(sorting.Value);
            }

            return new Dictionary<string, bool>();
        }

        /// <summary>
        /// Reads the Lists- sorting code for one list type per user and project. A blank or missing
        /// value gives an empty map.
        /// </summary>
        public Dictionary<string, bool> GetSortingForList(string listTypeCode, int userId, int projId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Sorting-Lists-{listTypeCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<Dictionary<string, bool>>(sorting.Value);
            }

            return new Dictionary<string, bool>();
        }

        /// <summary>
        /// Reads the user-and-department sorting row written by SaveSortingForProjects. A blank or
        /// missing value gives an empty map.
        /// </summary>
        public Dictionary<string, bool> GetSortingForProjects(int userId, int deptId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-Sorting-{EntityCode.Edition}", 0, deptId, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<Dictionary<string, bool>>(sorting.Value);
            }

            return new Dictionary<string, bool>();
        }

        /// <summary>
        /// Reads the user-and-department sorting row written by SaveSortingForPersons. A blank or
        /// missing value gives an empty map.
        /// </summary>
        public Dictionary<string, bool> GetSortingForPersons(int userId, int deptId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-Sorting-{EntityCode.Person}", 0, deptId, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<Dictionary<string, bool>>(sorting.Value);
            }

            return new Dictionary<string, bool>();
        }

        /// <summary>
        /// An empty or null map is stored as an empty string, which the getters turn back into an
        /// empty map.
        /// </summary>
        public void SaveSorting(Dictionary<string, bool> sorting, EntityCode entityCode, int userId, int projId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = sorting != null && sorting.Any() ? JsonSerializer.SerializeToString(sorting) : string.Empty,
                Code = $"UI-Sorting-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Same empty-map rule as SaveSorting, stored per user and project under the Lists- code
        /// for the list type.
        /// </summary>
        public void SaveSortingForList(Dictionary<string, bool> sorting, string listTypeCode, int userId, int projId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = sorting != null && sorting.Any() ? JsonSerializer.SerializeToString(sorting) : string.Empty,
                Code = $"UI-Sorting-Lists-{listTypeCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Per user and department with ProjectId 0, under the code built from EntityCode.Edition,
        /// as GetSortingForProjects reads it.
        /// </summary>
        public void SaveSortingForProjects(Dictionary<string, bool> sorting, int userId, int deptId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = sorting != null && sorting.Any() ? JsonSerializer.SerializeToString(sorting) : string.Empty,
                Code = $"UI-Sorting-{EntityCode.Edition}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Per user and department with ProjectId 0, under the code built from EntityCode.Person,
        /// as GetSortingForPersons reads it.
        /// </summary>
        public void SaveSortingForPersons(Dictionary<string, bool> sorting, int userId, int deptId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = sorting != null && sorting.Any() ? JsonSerializer.SerializeToString(sorting) : string.Empty,
                Code = $"UI-Sorting-{EntityCode.Person}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Materialises the input once so that Any and serialisation do not enumerate a lazy
        /// sequence twice. An empty grouping is saved as an empty value, which the getter reads
        /// back as no grouping.
        /// </summary>
        public void SaveGrouping(IEnumerable<GroupingItem> grouping, EntityCode entityCode, int userId, int projId)
        {
            var grouping_ = grouping as IList<GroupingItem> ?? grouping.ToList();
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = grouping_.Any() ? JsonSerializer.SerializeToString(grouping_) : string.Empty,
                Code = $"UI-Grouping-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Per user and project under the Lists- grouping code. An empty list is stored as an empty
        /// string, which GetGroupingForList turns back into an empty list.
        /// </summary>
        public void SaveGroupingForList(List<GroupingItem> grouping, string listTypeCode, int userId, int projId)
        {
            var grouping_ = (IList<GroupingItem>)grouping ?? grouping.ToList();
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = grouping_.Any() ? JsonSerializer.SerializeToString(grouping_) : string.Empty,
                Code = $"UI-Grouping-Lists-{listTypeCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Per user and department with ProjectId 0, the shape GetGroupingForPersons reads. An
        /// empty list is stored as an empty string.
        /// </summary>
        public void SaveGroupingForPersons(List<GroupingItem> grouping, int userId, int deptId)
        {
            var grouping_ = (IList<GroupingItem>)grouping ?? grouping.ToList();
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = grouping_.Any() ? JsonSerializer.SerializeToString(grouping_) : string.Empty,
                Code = $"UI-Grouping-{EntityCode.Person}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Deserialises the JSON list written by SaveGrouping. A blank or missing value gives a new
        /// empty List, so callers get a sequence rather than null.
        /// </summary>
        public IEnumerable<GroupingItem> GetGrouping(EntityCode entityCode, int userId, int projId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Grouping-{entityCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<IEnumerable<GroupingItem>>(sorting.Value);
            }

            return new List<GroupingItem>();
        }

        /// <summary>
        /// Reads the Lists- grouping row for one list type, per user and project. A blank or
        /// missing value gives an empty list.
        /// </summary>
        public IEnumerable<GroupingItem> GetGroupingForList(string listTypeCode, int userId, int projId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Grouping-Lists-{listTypeCode}", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<IEnumerable<GroupingItem>>(sorting.Value);
            }

            return new List<GroupingItem>();
        }

        /// <summary>
        /// Reads the user-and-department grouping row written by SaveGroupingForPersons. A blank or
        /// missing value gives an empty list.
        /// </summary>
        public IEnumerable<GroupingItem> GetGroupingForPersons(int userId, int deptId)
        {
            var sorting = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-Grouping-{EntityCode.Person}", 0, deptId, userId);
            if (!string.IsNullOrWhiteSpace(sorting?.Value))
            {
                return JsonSerializer.DeserializeFromString<IEnumerable<GroupingItem>>(sorting.Value);
            }

            return new List<GroupingItem>();
        }

        /// <summary>
        /// The bool is stored through the JSON serializer, i.e. as true or false text, which is
        /// what bool.TryParse in the getter expects.
        /// </summary>
        public void SaveProjectsShowInactive(EntityCode entityCode, bool value, int userId, int deptId)
        {
            // DeptId is set and ProjectId is left unassigned, giving the UserDept shape that
            // GetProjectsShowInactive looks up, provided the ProjectId default is 0.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-ProjectsCombobox-ShowInactive-{entityCode}",
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        /// <summary>
        /// A missing row or unparsable text gives false through bool.TryParse.
        /// </summary>
        public bool GetProjectsShowInactive(EntityCode entityCode, int userId, int deptId)
        {
            var value = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-ProjectsCombobox-ShowInactive-{entityCode}", 0, deptId, userId);
            // bool.TryParse accepts True or False in any letter case and leaves showInactive false
            // for null or any other text.
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        /// <summary>
        /// Reads a Lists- variant of the show-inactive code at user-and-department level. Its value
        /// rules are the same as GetProjectsShowInactive.
        /// </summary>
        public bool GetProjectsShowInactiveForList(string listTypeCode, int userId, int deptId)
        {
            var value = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-ProjectsCombobox-ShowInactive-Lists-{listTypeCode}", 0, deptId, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        public void SaveFoldersShowInactive(EntityCode entityCode, bool value, int userId, int projId)
        {
            // Per user and project with DeptId unassigned, the UserDeptProject shape
            // GetFolderShowInactive reads. The bool is stored as true or false text.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-FoldersCombobox-ShowInactive-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        public bool GetFolderShowInactive(EntityCode entityCode, int userId, int projId)
        {
            // A missing row or text other than true or false gives false.
            var value = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-FoldersCombobox-ShowInactive-{entityCode}", projId, null, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        public void SaveReleasesShowInactive(EntityCode entityCode, bool value, int userId, int projId)
        {
            // Per user and project with DeptId unassigned, the shape GetReleasesShowInactive
            // reads.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-ReleasesCombobox-ShowInactive-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        public bool GetReleasesShowInactive(EntityCode entityCode, int userId, int projId)
        {
            // A missing row or unparsable text gives false.
            var value = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-ReleasesCombobox-ShowInactive-{entityCode}", projId, null, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        public void SaveListingShowInactive(EntityCode entityCode, bool value, int userId, int projId)
        {
            // Per user and project, under UI-Listing-ShowInactive followed by the entity name.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-Listing-ShowInactive-{entityCode}",
                ProjectId = projId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        public bool GetListingShowInactive(EntityCode entityCode, int userId, int projId)
        {
            // A missing row or unparsable text gives false.
            var value = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Listing-ShowInactive-{entityCode}", projId, null, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        public void SaveListingShowInactiveForProjects(bool value, int userId, int deptId)
        {
            // Per user and department with ProjectId 0, matching the UserDept lookup in
            // GetListingShowInactiveForProjects.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-Listing-ShowInactive-{EntityCode.Edition}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        public bool GetListingShowInactiveForProjects(int userId, int deptId)
        {
            // A missing row or unparsable text gives false.
            var value = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-Listing-ShowInactive-{EntityCode.Edition}", 0, deptId, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        public void SaveListingShowInactiveForPersons(bool value, int userId, int deptId)
        {
            // Per user and department with ProjectId 0, matching the UserDept lookup in
            // GetListingShowInactiveForPersons.
            var visibleCols = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(value),
                Code = $"UI-Listing-ShowInactive-{EntityCode.Person}",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(visibleCols);
        }

        public bool GetListingShowInactiveForPersons(int userId, int deptId)
        {
            // A missing row or unparsable text gives false.
            var value = GetPreferenceByLevel(SettingLevel.UserDept, $"UI-Listing-ShowInactive-{EntityCode.Person}", 0, deptId, userId);
            bool.TryParse(value?.Value, out var showInactive);
            return showInactive;
        }

        /// <summary>
        /// The code is built from the enum name, so EntityCode.Person reads
        /// Person-RichTextEditorPref, which is the same text SaveRichTextEditorEnabled builds.
        /// </summary>
        public bool GetRichTextEditorEnabled(EntityCode entityCode, int deptId)
        {
            return InternalGetRichTextEditorEnabled(entityCode.ToString(), deptId);
        }

        /// <summary>
        /// The list type code is used as the entity part unchanged, without a Lists- prefix. A list
        /// type whose text equals an entity name therefore reads that entity's row.
        /// </summary>
        public bool GetRichTextEditorEnabledForList(string listTypeCode, int deptId)
        {
            return InternalGetRichTextEditorEnabled(listTypeCode, deptId);
        }

        /// <summary>
        /// Department-level switch that defaults to enabled when no row exists. When a row does
        /// exist, only Y, in any case, enables.
        /// </summary>
        private bool InternalGetRichTextEditorEnabled(string entity, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, $"{entity}-RichTextEditorPref", 0, deptId, 0);
            if (preference == null)
                return true;

            // Only Y in any case enables when a row exists. N and any other text, blank included,
            // disable.
            return string.Equals(preference.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveRichTextEditorEnabled(bool value, EntityCode entityCode, int deptId)
        {
            // A department-wide row with UserId 0 and ProjectId 0, matching the Department lookup
            // in InternalGetRichTextEditorEnabled. The updater is the request user.
            var item = new Preference()
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = $"{entityCode}-RichTextEditorPref",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Unlike the per-entity editor switch, a missing row here means disabled.
        /// </summary>
        public bool GetRichTextEditorEnabledForOther(int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, $"Other-RichTextEditorPref", 0, deptId, 0);
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveRichTextEditorEnabledForOther(bool value, int deptId)
        {
            // Same department-wide shape as SaveRichTextEditorEnabled, under the fixed Other code
            // that GetRichTextEditorEnabledForOther reads.
            var item = new Preference()
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = $"Other-RichTextEditorPref",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Department-wide flag. A missing row or any value other than Y in any case means the logo
        /// is shown.
        /// </summary>
        public bool GetHideCompanyLogo(int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, "HideCompanyLogo", 0, deptId, 0);
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveHideCompanyLogo(bool value, int deptId)
        {
            // Department-wide row with UserId 0 and ProjectId 0; true stores Y and false stores N.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = "HideCompanyLogo",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Department-wide flag. A missing row gives false, and only Y in any case gives true.
        /// </summary>
        public bool GetShowUsersOnThisProject(int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, "Setup-Show-UsersOnThisProject", 0, deptId, 0);
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveShowUsersOnThisProject(bool value, int deptId)
        {
            // Department-wide row with UserId 0 and ProjectId 0, as the Department lookup
            // requires.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = "Setup-Show-UsersOnThisProject",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Department-wide flag. A missing row gives false.
        /// </summary>
        public bool GetImportTestStepsLineBreaks(int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, "ImportTestSteps-LineBreaks", 0, deptId, 0);
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveImportTestStepsLineBreaks(bool value, int deptId)
        {
            // Department-wide row, same shape as the other department flags.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = "ImportTestSteps-LineBreaks",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public int GetCountColumnsEdit(EntityCode entityCode, int userId)
        {
            // Converts the enum to its name and delegates, so the enum and string overloads share
            // one row per name.
            return GetCountColumnsEdit(entityCode.ToString(), userId);
        }

        public int GetCountColumnsEdit(string entityCode, int userId)
        {
            // Stored once per user across the application, with no project or department. A
            // missing or non-numeric value gives 0.
            var preference =
                GetPreferenceByLevel(SettingLevel.UserInApp, $"{entityCode}-ColCountEdit", 0, null, userId);
            // TryParse writes 0 into value when parsing fails, so a bad string also leaves 0, the
            // same as a missing row.
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        public void SaveCountColumnsEdit(EntityCode entityCode, int value, int userId)
        {
            // Converts the enum to its name so this row matches what the string overload of
            // GetCountColumnsEdit reads.
            SaveCountColumnsEdit(entityCode.ToString(), value, userId);
        }

        public void SaveCountColumnsEdit(string entityCode, int value, int userId)
        {
            // The UserInApp shape: UserId set, ProjectId 0 and DeptId null. The value is written
            // as given, including 0 or a negative number.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value.ToString(),
                Code = $"{entityCode}-ColCountEdit",
                ProjectId = 0,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Department-wide value; a missing or non-numeric value gives 0.
        /// </summary>
        public int GetTextEditorHeight(int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Department, "Edge-QFTextEditorHeight", 0, deptId, 0);
            // TryParse resets value to 0 on failure, so unparsable text reads as 0.
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        public void SaveTextEditorHeight(int value, int deptId)
        {
            // Department-wide row with UserId 0 and ProjectId 0; the height is written as given,
            // without any bound.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value.ToString(),
                Code = "Edge-QFTextEditorHeight",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// A blank value gives null rather than an empty object, so callers must handle null.
        /// </summary>
        public LastSelectedLinkedItem GetLastSelectedLinkedItem(EntityCode entityCode, int userId, int projId)
        {
            // UserDeptProject lookup with the entity name in the middle of the code; for example,
            // Person gives UI-Person-LinkedItems-LastSelected.
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-{entityCode}-LinkedItems-LastSelected", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return null;
            }

            var lastItem = JsonSerializer.DeserializeFromString<LastSelectedLinkedItem>(pref.Value);
            return lastItem;
        }

        /// <summary>
        /// Reads UI-Lists-&lt;type&gt;-LinkedItems-LastSelected. It follows the same null-on-blank
        /// rule as GetLastSelectedLinkedItem.
        /// </summary>
        public LastSelectedLinkedItem GetLastSelectedLinkedItemForList(string listTypeCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-Lists-{listTypeCode}-LinkedItems-LastSelected", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return null;
            }

            var lastItem = JsonSerializer.DeserializeFromString<LastSelectedLinkedItem>(pref.Value);
            return lastItem;
        }

        public void SaveLastSelectedLinkedItem(LastSelectedLinkedItem item, EntityCode entityCode, int userId, int projId)
        {
            // Per user and project with DeptId null, under the same code GetLastSelectedLinkedItem
            // builds. The updater is the request user.
            var pref = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(item),
                Code = $"UI-{entityCode}-LinkedItems-LastSelected",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(pref);
        }

        /// <summary>
        /// The code is built from the name passed in here, while GetLastSelectedLinkedItemForList
        /// reads "UI-Lists-&lt;type&gt;-...", so the caller's argument decides whether the two
        /// match.
        /// </summary>
        public void SaveLastSelectedLinkedItemForList(LastSelectedLinkedItem item, string listEntityCode, int userId, int projId)
        {
            var pref = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(item),
                Code = $"UI-{listEntityCode}-LinkedItems-LastSelected",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(pref);
        }

        /// <summary>
        /// A missing row means enabled; any stored value other than y, in any case, means disabled.
        /// </summary>
        public bool GetRememberLastSelectedLinkedItemEnabled(int userId, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.UserDept, "TraceabilityLinks-RememberLast", 0, deptId, userId);
            return preference == null || preference.Value.ToLower() == "y";
        }

        public void SaveRememberLastSelectedLinkedItemEnabled(bool value, int userId, int deptId)
        {
            // Per user and department with ProjectId unassigned; true stores Y and false stores N.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TraceabilityLinks-RememberLast",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Defaults to enabled when no row exists.
        /// </summary>
        public bool GetTestRunnerPagingConfirmation(int userId, int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.UserDept, "TestRunner-PagingConfirmation", 0, deptId, userId);
            return preference == null || preference.Value.ToLower() == "y";
        }

        public void SaveTestRunnerPagingConfirmation(bool value, int userId, int deptId)
        {
            // Per user and department, the UserDept shape GetTestRunnerPagingConfirmation reads.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TestRunner-PagingConfirmation",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public void SaveTestRunnerAutoCreateDefect(bool value, int userId, int deptId)
        {
            // Per user and department; GetTestRunnerAutoCreateDefect treats a missing row as
            // enabled, so false must be stored explicitly to turn the feature off.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TestRunner-AutoCreateDefect",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Defaults to enabled when no row exists.
        /// </summary>
        public bool GetTestRunnerAutoCreateDefect(int userId, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.UserDept, "TestRunner-AutoCreateDefect", 0, deptId, userId);
            return preference == null || preference.Value.ToLower() == "y";
        }

        public void SaveTestRunnerAutoTestSwitch(bool value, int userId, int deptId)
        {
            // Per user and department, stored as Y or N under TestRunner-AutoTestSwitch.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TestRunner-AutoTestSwitch",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Defaults to enabled when no row exists.
        /// </summary>
        public bool GetTestRunnerAutoTestSwitch(int userId, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.UserDept, "TestRunner-AutoTestSwitch", 0, deptId, userId);
            // A stored N gives false; any other stored text except y, in any case, also gives
            // false.
            return preference == null || preference.Value.ToLower() == "y";
        }

        /// <summary>
        /// Defaults to enabled when no row exists.
        /// </summary>
        public bool GetTestRunnerAskAutoTestSwitch(int userId, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.UserDept, "TestRunner-AskAutoTestSwitch", 0, deptId, userId);
            return preference == null || preference.Value.ToLower() == "y";
        }

        public void SaveTestRunnerAskAutoTestSwitch(bool value, int userId, int deptId)
        {
            // Per user and department, stored as Y or N under TestRunner-AskAutoTestSwitch.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TestRunner-AskAutoTestSwitch",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Unlike the other confirmations, a missing row or null value gives false here.
        /// </summary>
        public bool GetTraceabilityFormDragConfirmation(int userId, int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.UserDept, "TraceabilityForm-DragConfirmation", 0, deptId, userId);
            return preference?.Value?.ToLower() == "y";
        }

        public void SaveTraceabilityFormDragConfirmation(bool value, int userId, int deptId)
        {
            // Per user and department; the getter reads only y or Y as true.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "TraceabilityForm-DragConfirmation",
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// A missing, blank or "0" value, and any text that does not parse, all give the default of
        /// 10000000.
        /// </summary>
        public int GetNoteDescriptionMaxChars(int deptId)
        {
            // Department-wide value read with UserId 0 and ProjectId 0.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "Notes-MaximumCharactersToStore", 0, deptId, 0);

            const int DefaultValue = 10000000;
            int result;
            // For example, 500 gives 500, while 0 or blank text gives 10000000, and so does lots.
            // A negative number such as -1 parses and is returned as it is.
            if (preference != null && !string.IsNullOrWhiteSpace(preference.Value) && preference.Value != "0")
            {
                if (!int.TryParse(preference.Value, out result))
                {
                    result = DefaultValue;
                }
            }
            else
            {
                result = DefaultValue;
            }
            return result;
        }

        public int[] GetTestCustomsInTestRun(int projId, int deptId)
        {
            // Project level matches projId and deptId together with UserId 0, so the saved row
            // must carry both ids and no user.
            var preference = GetPreferenceByLevel(SettingLevel.Project, "TestCustomInRun", projId, deptId, 0);
            // A missing row and a blank value both give an empty array rather than null.
            if (string.IsNullOrWhiteSpace(preference?.Value))
            {
                return new int[0];
            }

            // Empty segments are dropped, so ",1,,3," reads as 1 and 3.
            var ids = preference.Value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (!ids.Any())
            {
                return new int[0];
            }

            // Convert.ToInt32 throws on any segment that is not a whole number; there is no skip
            // for bad entries.
            var activeTestCustomFieldIds = ids.Select(x => Convert.ToInt32(x)).ToArray();
            return activeTestCustomFieldIds;
        }

        /// <summary>
        /// Same decoding as GetTestCustomsInTestRun, applied to the required-field code at the same
        /// project level.
        /// </summary>
        public int[] GetTestCustomsRequiredInTestRun(int projId, int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Project, "TestCustomRequiredInRun", projId, deptId, 0);
            if (string.IsNullOrWhiteSpace(preference?.Value))
            {
                return new int[0];
            }

            var ids = preference.Value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (!ids.Any())
            {
                return new int[0];
            }

            // Throws on a non-numeric segment, as in GetTestCustomsInTestRun.
            var activeTestCustomFieldIds = ids.Select(x => Convert.ToInt32(x)).ToArray();
            return activeTestCustomFieldIds;
        }

        /// <summary>
        /// Stores the ids as a sorted, de-duplicated comma list, e.g. [3, 1, 3] gives "1,3". A null
        /// or empty array deletes the existing project row instead of saving an empty value.
        /// </summary>
        public void SaveTestCustomsInTestRun(int[] value, int projId, int deptId)
        {
            var ids = (value != null && value.Any()) ? string.Join(",", value.Distinct().OrderBy(x => x)) : string.Empty;
            // A non-empty array always produces non-blank text, so this branch runs only for null
            // or empty input.
            if (string.IsNullOrWhiteSpace(ids))
            {
                // The lookup here must use the same level and ids as the getter, or the row to
                // delete would not be found.
                var deletePreference = GetPreferenceByLevel(SettingLevel.Project, "TestCustomInRun", projId, deptId, 0);
                if (deletePreference != null)
                {
                    Remove(deletePreference.Id);
                }
                return;
            }

            // UserId is not assigned. The Project lookup matches UserId 0, so the row is found
            // only if that default is 0. ProjectId and DeptId are both set, as the getter's
            // Project level requires.
            var preference = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                Value = ids,
                Code = "TestCustomInRun",
                ProjectId = projId,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(preference);
        }

        /// <summary>
        /// Same encoding as SaveTestCustomsInTestRun: sorted and distinct ids joined by commas,
        /// with removal on empty input.
        /// </summary>
        public void SaveTestCustomsRequiredInTestRun(int[] value, int projId, int deptId)
        {
            var ids = (value != null && value.Any()) ? string.Join(",", value.Distinct().OrderBy(x => x)) : string.Empty;
            if (string.IsNullOrWhiteSpace(ids))
            {
                // The same Project-level lookup as GetTestCustomsRequiredInTestRun, so the row
                // removed is the one that getter would return.
                var deletePreference = GetPreferenceByLevel(SettingLevel.Project, "TestCustomRequiredInRun", projId, deptId, 0);
                if (deletePreference != null)
                {
                    Remove(deletePreference.Id);
                }
                return;
            }

            // Same Project-level shape as the row written by SaveTestCustomsInTestRun, under the
            // required-field code.
            var preference = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                Value = ids,
                Code = "TestCustomRequiredInRun",
                ProjectId = projId,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(preference);
        }

        /// <summary>
        /// The entity code is not part of the key, so one position is shared by all entities in a
        /// project. A blank or unknown value gives Sidebar.
        /// </summary>
        public SelectorsPanelPosition GetSelectorPanelPosition(EntityCode entityCode, int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-SelectorsPanelPosition", projId, null, userId);
            if (string.IsNullOrWhiteSpace(pref?.Value))
            {
                return SelectorsPanelPosition.Sidebar;
            }

            // The name-only overload of Enum.TryParse is case-sensitive, so the text must match a
            // member name as the saver writes it with ToString.
            if (!Enum.TryParse(pref.Value, out SelectorsPanelPosition value))
            {
                return SelectorsPanelPosition.Sidebar;
            }

            return value;
        }

        /// <summary>
        /// Saved under one code for every entity, matching the getter.
        /// </summary>
        public void SaveSelectorPanelPosition(SelectorsPanelPosition position, EntityCode entityCode, int userId, int projId)
        {
            // Per user and project with DeptId null; the value is the enum member name.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = position.ToString(),
                Code = "UI-SelectorsPanelPosition",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// One filter set per user and project regardless of the entity code; a null value is
        /// stored as empty and reads back as a new default instance.
        /// </summary>
        public void SaveTestStepsFilters(TestStepsFilters filters, EntityCode entityCode, int userId, int projId)
        {
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = filters != null ? JsonSerializer.SerializeToString(filters) : string.Empty,
                Code = "UI-Tests-Steps-Filters",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public TestStepsFilters GetTestStepsFilters(EntityCode entityCode, int userId, int projId)
        {
            // Blank or missing gives a new TestStepsFilters. Otherwise the JSON written by
            // SaveTestStepsFilters is deserialised.
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-Tests-Steps-Filters", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<TestStepsFilters>(search.Value);
            }

            return new TestStepsFilters();
        }

        public void SaveCallTestFilters(TestStepsFilters filters, EntityCode entityCode, int userId, int projId)
        {
            // Uses the same filter type as the test-steps filters but its own code, so the two
            // filter sets are kept apart per user and project.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = filters != null ? JsonSerializer.SerializeToString(filters) : string.Empty,
                Code = "UI-Tests-CallTest-Filters",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public TestStepsFilters GetCallTestFilters(EntityCode entityCode, int userId, int projId)
        {
            // Blank or missing gives a new TestStepsFilters.
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-Tests-CallTest-Filters", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<TestStepsFilters>(search.Value);
            }

            return new TestStepsFilters();
        }

        /// <summary>
        /// Blank or non-numeric values give 20.
        /// </summary>
        public int GetRecentCreatedItemsLimit(int deptId)
        {
            var recentCreatedItemsLimit = GetPreferenceByLevel(SettingLevel.Department, "QuickEdit-AutoFill-NbrItemsToShow", 0, deptId, 0);
            // For example, 0 gives 0 and 50 gives 50. Only blank or unparsable text falls back to
            // 20.
            if (!string.IsNullOrWhiteSpace(recentCreatedItemsLimit?.Value) && int.TryParse(recentCreatedItemsLimit.Value, out var value))
            {
                return value;
            }

            return 20;
        }

        /// <summary>
        /// A blank, non-numeric or zero width gives 300; negative values are returned as stored.
        /// </summary>
        public int GetLeftFrameWidth(int userId)
        {
            // UserInApp lookup: this user, ProjectId 0 and DeptId null.
            var leftFrameWidth = GetPreferenceByLevel(SettingLevel.UserInApp, "LeftFrameWidth", 0, null, userId);
            if (string.IsNullOrWhiteSpace(leftFrameWidth?.Value))
            {
                return 300;
            }

            if (!int.TryParse(leftFrameWidth.Value, out var value))
            {
                return 300;
            }

            // For example, 250 gives 250, 0 gives 300, and -10 gives -10.
            if (value == 0)
            {
                return 300;
            }

            return value;
        }

        public string GetEditionTitle(int deptId)
        {
            // Returns the raw stored text. A missing row or a null value gives an empty string.
            var title = GetPreferenceByLevel(SettingLevel.Department, "Edition-Title", 0, deptId, 0);
            return title?.Value ?? string.Empty;
        }

        public string GetEditionLogoStyle(int deptId)
        {
            // Raw department text. A missing row or a null value gives an empty string.
            var title = GetPreferenceByLevel(SettingLevel.Department, "Edition-LogoStyle", 0, deptId, 0);
            return title?.Value ?? string.Empty;
        }

        public string GetEditionLogoPath(int deptId)
        {
            // Raw department text. A missing row or a null value gives an empty string.
            var title = GetPreferenceByLevel(SettingLevel.Department, "Edition-LogoPath", 0, deptId, 0);
            return title?.Value ?? string.Empty;
        }

        public string GetEditionLogoUrl(int deptId)
        {
            // Raw department text. A missing row or a null value gives an empty string.
            var title = GetPreferenceByLevel(SettingLevel.Department, "Edition-LogoURL", 0, deptId, 0);
            return title?.Value ?? string.Empty;
        }

        /// <summary>
        /// A missing or non-numeric value gives 0.
        /// </summary>
        public int GetEditionMaxUsersCount(int deptId)
        {
            var maxUsersCountPref = GetPreferenceByLevel(SettingLevel.Department, "Edition-MaxUsersCount", 0, deptId, 0);
            var maxUsersCountStr = maxUsersCountPref?.Value ?? string.Empty;
            if (!int.TryParse(maxUsersCountStr, out var maxUsersCount))
            {
                return 0;
            }
            return maxUsersCount;
        }

        /// <summary>
        /// Same rules as GetEditionMaxUsersCount: a missing row becomes empty text, which fails
        /// TryParse and gives 0.
        /// </summary>
        public int GetEditionMaxProjectsCount(int deptId)
        {
            var maxProjectsCountPref = GetPreferenceByLevel(SettingLevel.Department, "Edition-MaxProjectsCount", 0, deptId, 0);
            var maxProjectsCountStr = maxProjectsCountPref?.Value ?? string.Empty;
            if (!int.TryParse(maxProjectsCountStr, out var maxProjectsCount))
            {
                return 0;
            }
            return maxProjectsCount;
        }

        /// <summary>
        /// Only a missing row gives "Home"; a stored empty value is returned as empty.
        /// </summary>
        public string GetLastTab(int userId, int projId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.UserDeptProject, "EdgeUI-Top-LastTab", projId, null, userId);
            return preference?.Value ?? "Home";
        }

        /// <summary>
        /// Blank tabs are never saved, so the "Home" default stays until a real tab is stored.
        /// </summary>
        public void SaveLastTab(string value, int userId, int projId)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value,
                Code = "EdgeUI-Top-LastTab",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(item);
        }

        public string GetLastSubItemByTab(string tab, int userId, int projId)
        {
            // The tab text is part of the code, so tab Tests gives EdgeUI-Top-LastSubItem-Tests. A
            // missing row gives an empty string.
            var preference = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"EdgeUI-Top-LastSubItem-{tab}", projId, null, userId);
            return preference?.Value ?? string.Empty;
        }

        /// <summary>
        /// Nothing is saved unless both the value and the tab are non-blank, since the tab is part
        /// of the code.
        /// </summary>
        public void SaveLastSubItemByTab(string value, string tab, int userId, int projId)
        {
            if (string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(tab))
            {
                return;
            }

            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value,
                Code = $"EdgeUI-Top-LastSubItem-{tab}",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };

            Add(item);
        }

        /// <summary>
        /// Returns the raw department text without interpreting it; a missing row gives an empty
        /// string.
        /// </summary>
        public string GetRestrictedEntities(int deptId)
        {
            var items = GetPreferenceByLevel(SettingLevel.Department, "RestrictEntities", 0, deptId, 0);
            return items?.Value ?? string.Empty;
        }

        /// <summary>
        /// Returns the raw department text under Edition-RestrictEntities; a missing row gives an
        /// empty string.
        /// </summary>
        public string GetEditionRestrictedEntities(int deptId)
        {
            var items = GetPreferenceByLevel(SettingLevel.Department, "Edition-RestrictEntities", 0, deptId, 0);
            return items?.Value ?? string.Empty;
        }

        /// <summary>
        /// Returns the row itself, or null when none exists. The caller decodes the JSON list of
        /// UserSavedField written by SaveTestSetTestsTabColumns.
        /// </summary>
        public Preference GetTestSetTestsTabColumns(int userId, int projId)
        { 
            return GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-TestSets-TestsTab-Columns", projId, null, userId);            
        }

        /// <summary>
        /// Only the name and user width of each field are kept. A null input is stored as an empty
        /// JSON list rather than an empty string.
        /// </summary>
        public void SaveTestSetTestsTabColumns(IEnumerable<Metadata> fields, int userId, int projId)
        {
            // Unlike most savers, DateUpdated and DateCreated are not set here. The Select is lazy
            // and is enumerated only by the serializer.
            var pref = new Preference
            {
                Code = "UI-TestSets-TestsTab-Columns",
                Value = fields != null
                  ? JsonSerializer.SerializeToString(fields.Select(x => new UserSavedField { Name = x.Name, Width = x.UserColWidth }))
                  : JsonSerializer.SerializeToString(new List<UserSavedField>()),
                UserId = userId,
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = null,
                ProjectId = projId,
                UpdateUserId = userId,
            };
            Add(pref);
        }

        /// <summary>
        /// Returns the sidebar column row itself, or null, per user and project.
        /// </summary>
        public Preference GetTestSetTestsTabSidebarColumns(int userId, int projId)
        {
            return GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-TestSets-TestsTab-Sidebar-Columns", projId, null, userId);
        }

        public void SaveTestSetTestsTabSidebarColumns(IEnumerable<Metadata> fields, int userId, int projId)
        {
            // Same encoding as SaveTestSetTestsTabColumns, under the sidebar code; only the name
            // and width of each field are kept.
            var pref = new Preference
            {
                Code = "UI-TestSets-TestsTab-Sidebar-Columns",
                Value = fields != null
                  ? JsonSerializer.SerializeToString(fields.Select(x => new UserSavedField { Name = x.Name, Width = x.UserColWidth }))
                  : JsonSerializer.SerializeToString(new List<UserSavedField>()),
                UserId = userId,
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = null,
                ProjectId = projId,
                UpdateUserId = userId,
            };
            Add(pref);
        }

        /// <summary>
        /// The code comes from PreferencesCodes and must be built identically by the getter and the
        /// saver.
        /// </summary>
        public Preference GetLinkedItemsFields(EntityCode linkedEntityCode, bool sidebar, int userId, int projId)
        {
            var pkStr = PreferencesCodes.LinkedItemsFields(linkedEntityCode, sidebar);
            return GetPreferenceByLevel(SettingLevel.UserDeptProject, pkStr, projId, null, userId);
        }

        public void SaveLinkedItemsFields(IEnumerable<Metadata> fields, EntityCode linkedEntityCode, bool sidebar, int userId, int projId)
        {
            // The same PreferencesCodes call as GetLinkedItemsFields, so both resolve the same
            // code for the same entity and sidebar flag.
            var pkStr = PreferencesCodes.LinkedItemsFields(linkedEntityCode, sidebar);
            var pref = new Preference
            {
                Code = pkStr,
                Value = fields != null
                  ? JsonSerializer.SerializeToString(fields.Select(x => new UserSavedField { Name = x.Name, Width = x.UserColWidth }))
                  : JsonSerializer.SerializeToString(new List<UserSavedField>()),
                UserId = userId,
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = null,
                ProjectId = projId,
                UpdateUserId = userId,
            };
            Add(pref);
        }

        /// <summary>
        /// Returns the row for a list type's linked-item fields, or null; the code comes from
        /// PreferencesCodes.
        /// </summary>
        public Preference GetLinkedItemsFieldsForList(string listTypeCode, bool sidebar, int userId, int projId)
        {
            var pkStr = PreferencesCodes.LinkedItemsFieldsForList(listTypeCode, sidebar);
            return GetPreferenceByLevel(SettingLevel.UserDeptProject, pkStr, projId, null, userId);
        }

        public void SaveLinkedItemsFieldsForList(IEnumerable<Metadata> fields, string listTypeCode, bool sidebar, int userId, int projId)
        {
            // Must use the same PreferencesCodes call as GetLinkedItemsFieldsForList for the row
            // to be found again.
            var pkStr = PreferencesCodes.LinkedItemsFieldsForList(listTypeCode, sidebar);
            var pref = new Preference
            {
                Code = pkStr,
                Value = fields != null
                  ? JsonSerializer.SerializeToString(fields.Select(x => new UserSavedField { Name = x.Name, Width = x.UserColWidth }))
                  : JsonSerializer.SerializeToString(new List<UserSavedField>()),
                UserId = userId,
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = null,
                ProjectId = projId,
                UpdateUserId = userId,
            };
            Add(pref);
        }

        /// <summary>
        /// App-wide setting with no user, project or department. Anything other than N, in any
        /// case, including a missing row, means allowed.
        /// </summary>
        public bool GetManagePasswordFromLogin()
        {
            // The ManageApp level matches UserId 0, ProjectId 0 and DeptId null for the current
            // AppCode.
            string hideLogin = GetPreferenceByLevel(SettingLevel.ManageApp, "Manage Password from Login Screen", 0, null, 0)?.Value;
            return !string.Equals(hideLogin, "N", StringComparison.CurrentCultureIgnoreCase);
        }

        public bool GetHideCallToTest(int deptId)
        {
            // Department flag. A missing row or any value other than Y in any case gives false.
            var hide = GetPreferenceByLevel(SettingLevel.Department, "HideCallToTestFeature", 0, deptId, 0);
            return string.Equals(hide?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public bool GetTestRunsIsActualResultRequired(int deptId)
        {
            // Department flag. A missing row gives false.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "TestRuns-IsActualResultRequired", 0, deptId, 0);
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveTestRunsIsActualResultRequired(bool value, int deptId)
        {
            // Department-wide row with UserId 0 and ProjectId 0, stored as Y or N.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = 0,
                Value = value ? "Y" : "N",
                Code = "TestRuns-IsActualResultRequired",
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        /// <summary>
        /// Keeps a most-recent-first list. If listId is already at the front, nothing is written.
        /// Otherwise any earlier occurrence is removed and the id is put first. For example, [4, 9,
        /// 2] with 2 becomes [2, 4, 9].
        /// </summary>
        public void SaveLastSelectedList(int listId, int userId, int projId)
        {
            // This read can itself trigger the migration from the older setting, which saves
            // before this method continues.
            var lists = GetRecentSelectedLists(userId, projId);
            // On an empty list FirstOrDefault returns 0, so saving listId 0 onto an empty history
            // writes nothing.
            if (lists.FirstOrDefault() == listId)
            {
                return;
            }

            // Removing before inserting keeps each id at most once in the list.
            lists.Remove(listId);
            lists.Insert(0, listId);
            // The shared cap of ten entries is applied inside SaveRecentSelectedLists.
            SaveRecentSelectedLists(lists, userId, projId);
        }

        /// <summary>
        /// The list holds ints, so an empty list gives 0 here, not null.
        /// </summary>
        public int? GetLastSelectedList(int userId, int projId)
        {
            var lists = GetRecentSelectedLists(userId, projId);
            return lists.FirstOrDefault();
        }

        /// <summary>
        /// Saved at department level with UserId and ProjectId left at their defaults, which the
        /// department lookup expects to be 0.
        /// </summary>
        public void SaveAuthSessionTimeout(int valueInMinutes, int deptId)
        {
            // No dates are set on this row. The minutes are stored as text, so 30 is stored as 30.
            var item = new Preference
            {
                Code = "SessionIdleTimeout",
                Value = valueInMinutes.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId,
            };

            Add(item);
        }

        /// <summary>
        /// A missing or non-numeric value gives 120 minutes.
        /// </summary>
        public int GetAuthSessionTimeout(int deptId)
        {
            // For example, 45 gives 45, and a missing row gives 120. A stored 0 or a negative
            // number is returned as it is.
            var valueStr = GetPreferenceByLevel(SettingLevel.Department, "SessionIdleTimeout", 0, deptId, 0)?.Value;

            if (!int.TryParse(valueStr, out int value))
            {
                return 120;
            }

            return value;
        }

        /// <summary>
        /// Falls back to reading and converting the older comma-separated setting when the new JSON
        /// value is blank.
        /// </summary>
        public List<int> GetRecentSelectedLists(int userId, int projId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-RecentSelectedLists", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(pref?.Value))
            {
                // For example, the text [7,4] gives the list 7, 4. Each call returns a new list,
                // which SaveLastSelectedList then changes before saving.
                return JsonSerializer.DeserializeFromString<List<int>>(pref.Value);
            }

            // When the new setting is blank or missing, the older comma-separated setting is
            // consulted, and the list it yields is returned.
            return MigrateOldRecentListsPreference(userId, projId);
        }

        public Dictionary<string, int> GetSendEmailEmailsUsage(EntityCode entityCode, int userId, int projId)
        {
            // The enum name becomes the entity part of the code, for example Person in
            // UI-SendEmail-Person-EmailsUsage.
            return GetSendEmailEmailsUsageInternal(entityCode.ToString(), userId, projId);
        }

        /// <summary>
        /// Delegates with the enum name, so counts land in the same row GetSendEmailEmailsUsage
        /// reads.
        /// </summary>
        public void SaveSendEmailEmailsUsage(List<string> emails, EntityCode entityCode, int userId, int projId)
        {
            SaveSendEmailEmailsUsageInternal(emails, entityCode.ToString(), userId, projId);
        }

        public Dictionary<string, int> GetSendEmailEmailsUsageForList(string listTypeCode, int userId, int projId)
        {
            // List usage is keyed as "List-<type>" so it never collides with an entity's own key.
            return GetSendEmailEmailsUsageInternal($"{EntityCode.List}-{listTypeCode}", userId, projId);
        }

        public void SaveSendEmailEmailsUsageForList(List<string> emails, string listTypeCode, int userId, int projId)
        {
            // Uses the same List- key as GetSendEmailEmailsUsageForList so that reads and writes
            // share one row.
            SaveSendEmailEmailsUsageInternal(emails, $"{EntityCode.List}-{listTypeCode}", userId, projId);
        }

        public bool GetWriteOriginalIdNotes(EntityCode entityCode, int deptId)
        {
            var entityStr = entityCode.ToString();
            // The code is built from the enum name, for example WriteOriginalIdNotes-Person. A
            // missing row gives false.
            var preference = GetPreferenceByLevel(SettingLevel.Department, $"WriteOriginalIdNotes-{entityStr}", 0, deptId, 0);
            return string.Equals("Y", preference?.Value, StringComparison.CurrentCultureIgnoreCase);
        }

        public bool GetTestRunConfigurationRequired(int deptId)
        {
            // Department flag. A missing row gives false, and only Y in any case gives true.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "TestRuns-SelectConfigurationIsRequired", 0, deptId, 0);
            return string.Equals("Y", preference?.Value, StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveTestRunConfigurationRequired(bool value, int deptId)
        {
            // Department row with UserId and ProjectId left unassigned; no dates are set.
            var item = new Preference
            {
                Code = "TestRuns-SelectConfigurationIsRequired",
                Value = value ? "Y" : "N",
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };
            Add(item);
        }

        public bool GetTestStepsCriteriaFieldEnabled(int deptId)
        {
            // Department flag. A missing row gives false.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "TestSteps-CriteriaField", 0, deptId, 0);
            return string.Equals("Y", preference?.Value, StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveTestStepsCriteriaFieldEnabled(bool value, int deptId)
        {
            // Department row with UserId and ProjectId left unassigned, stored as Y or N.
            var item = new Preference
            {
                Code = "TestSteps-CriteriaField",
                Value = value ? "Y" : "N",
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };
            Add(item);
        }

        /// <summary>
        /// Always yields exactly seven flags. A position beyond the stored text counts as enabled,
        /// and only 'Y' or 'y' counts as enabled where a character exists. For example, "YN" gives
        /// true, false, true, true, true, true, true. A missing row gives seven trues.
        /// </summary>
        public IEnumerable<bool> GetEscalationEngineWorkDaysEmail(int deptId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.Department, "EscalationEngine-WorkDays-Email", 0, deptId, 0);
            var ch = pref?.Value?.ToCharArray() ?? new char[0];
            var result = new List<bool>();
            for (int i = 0; i < 7; ++i)
            {
                var val = true;
                // The condition i <= ch.Length - 1 is the same as i < ch.Length, so a short string
                // is padded with true.
                if (i <= ch.Length - 1)
                {
                    val = ch[i] == 'Y' || ch[i] == 'y';
                }
                result.Add(val);
            }

            return result;
        }

        /// <summary>
        /// Writes one Y or N per flag in input order. The length is not checked here, and the
        /// getter reads only the first seven characters.
        /// </summary>
        public void SaveEscalationEngineWorkDaysEmail(IEnumerable<bool> value, int deptId)
        {
            // For example, true, false, true gives YNY. The getter then fills positions four to
            // seven with true.
            var sb = new StringBuilder();
            foreach (var b in value)
            {
                sb.Append(b ? "Y" : "N");
            }

            var item = new Preference
            {
                Code = "EscalationEngine-WorkDays-Email",
                Value = sb.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(item);
        }

        /// <summary>
        /// Same seven-flag decoding as the email work days: missing positions default to true, and
        /// only Y or y counts as set.
        /// </summary>
        public IEnumerable<bool> GetEscalationEngineWorkDaysRulesFired(int deptId)
        {
            var pref = GetPreferenceByLevel(SettingLevel.Department, "EscalationEngine-WorkDays-RulesFired", 0, deptId, 0);
            var ch = pref?.Value?.ToCharArray() ?? new char[0];
            var result = new List<bool>();
            for (int i = 0; i < 7; ++i)
            {
                var val = true;
                if (i <= ch.Length - 1)
                {
                    // Any character other than Y or y, N included, gives false at that position.
                    val = ch[i] == 'Y' || ch[i] == 'y';
                }
                result.Add(val);
            }

            return result;
        }

        /// <summary>
        /// One character per flag, in order. Only the first seven are read back.
        /// </summary>
        public void SaveEscalationEngineWorkDaysRulesFired(IEnumerable<bool> value, int deptId)
        {
            // For example, seven falses give NNNNNNN, which the getter reads back as seven false
            // flags.
            var sb = new StringBuilder();
            foreach (var b in value)
            {
                sb.Append(b ? "Y" : "N");
            }

            var item = new Preference
            {
                Code = "EscalationEngine-WorkDays-RulesFired",
                Value = sb.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(item);
        }

        public bool GetRequireReleaseForDefects(int deptId)
        {
            // Department flag. A missing row gives false.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "RequireReleaseForDefects", 0, deptId, 0);
            return string.Equals("Y", preference?.Value, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Usage counts are kept per entity and project as a JSON map from address to count. A
        /// blank value gives an empty map.
        /// </summary>
        private Dictionary<string, int> GetSendEmailEmailsUsageInternal(string entity, int userId, int projId)
        {
            // For example, entity Person gives UI-SendEmail-Person-EmailsUsage, and list type X
            // gives UI-SendEmail-List-X-EmailsUsage.
            var usage = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-SendEmail-{entity}-EmailsUsage", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(usage?.Value))
            {
                return JsonSerializer.DeserializeFromString<Dictionary<string, int>>(usage.Value);
            }

            return new Dictionary<string, int>();
        }

        /// <summary>
        /// Adds one to the count of each address and writes the whole map back. A null or empty
        /// list writes nothing.
        /// </summary>
        private void SaveSendEmailEmailsUsageInternal(List<string> emails, string entity, int userId, int projId)
        {
            if (emails == null || !emails.Any())
            {
                return;
            }

            // The stored map is read first and the merged whole is written back, so counts build
            // up across calls. For example, stored {a@x: 2} with a@x and b@y saves {a@x: 3, b@y:
            // 1}.
            var currentUsage = GetSendEmailEmailsUsageInternal(entity, userId, projId);

            // Addresses are lowercased so counts merge regardless of case. An address repeated in
            // the same call is counted once per occurrence, e.g. ["A@x", "a@x"] adds 2.
            emails = emails.Select(x => x.ToLower()).ToList();

            foreach (var email in emails)
            {
                if (currentUsage.ContainsKey(email))
                {
                    currentUsage[email]++;
                }
                else
                {
                    currentUsage.Add(email, 1);
                }
            }

            // No dates are set on this row, and the updater is userId rather than the request
            // user.
            var usage = new Preference
            {
                Code = $"UI-SendEmail-{entity}-EmailsUsage",
                Value = JsonSerializer.SerializeToString(currentUsage),
                UserId = userId,
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = null,
                ProjectId = projId,
                UpdateUserId = userId,
            };
            Add(usage);
        }

        /// <summary>
        /// Caps the list at ten entries by trimming the passed list in place, so the caller's list
        /// is shortened too. For example, 12 ids keep the first 10.
        /// </summary>
        private void SaveRecentSelectedLists(List<int> lists, int userId, int projId)
        {
            if (lists.Count > 10)
            {
                lists.RemoveRange(10, lists.Count - 10);
            }

            // Stored as a JSON array, for example [2,4,9], which GetRecentSelectedLists reads back
            // in the same order.
            var pref = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = JsonSerializer.SerializeToString(lists),
                Code = "UI-RecentSelectedLists",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(pref);
        }

        /// <summary>
        /// Converts the older comma-separated setting into the new list setting. Only a value
        /// containing a comma is converted and saved, so a single id such as "42" yields an empty
        /// list and nothing is written. Non-numeric parts are skipped.
        /// </summary>
        private List<int> MigrateOldRecentListsPreference(int userId, int projId)
        {
            var lists = new List<int>();
            // The older setting uses the same user-and-project shape, so only the code differs
            // from the new row.
            var prefOld = GetPreferenceByLevel(SettingLevel.UserDeptProject, "EdgeUI-LastClick-Lists", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(prefOld?.Value) && prefOld.Value.Contains(","))
            {
                foreach (var strItem in prefOld.Value.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (int.TryParse(strItem, out var intId))
                    {
                        lists.Add(intId);
                    }
                }

                // Once saved, even an empty list is stored as JSON [], which is not blank.
                // GetRecentSelectedLists then reads the new row and no longer calls this method
                // for that user and project.
                SaveRecentSelectedLists(lists, userId, projId);
            }

            return lists;
        }

        /// <summary>
        /// A missing or non-numeric value gives 0. The same rule applies to the other password and
        /// logon limits below.
        /// </summary>
        public int GetDaysPasswordExpires(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "DaysPasswordExpires", 0, deptId, 0);
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        /// <summary>
        /// The parameters are deptId then value, which is the reverse of most savers in this class.
        /// The row is department-wide with no dates set.
        /// </summary>
        public void SaveDaysPasswordExpires(int deptId, int value)
        {
            var preference = new Preference
            {
                Code = "DaysPasswordExpires",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(preference);
        }
        /// <summary>
        /// Department value read with UserId 0 and ProjectId 0. A missing row or unparsable text
        /// gives 0.
        /// </summary>
        public int GetPasswordMinDaysRequired(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "PasswordMinDaysRequired", 0, deptId, 0);
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        /// <summary>
        /// Department row, parameters deptId then value, with UserId and ProjectId left unassigned.
        /// </summary>
        public void SavePasswordMinDaysRequired(int deptId, int value)
        {
            var preference = new Preference
            {
                Code = "PasswordMinDaysRequired",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(preference);
        }

        /// <summary>
        /// Stored under the code PasswordHistoryLength. A missing row or unparsable text gives 0.
        /// </summary>
        public int GetNumPasswordsToMaintain(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "PasswordHistoryLength", 0, deptId, 0);
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        /// <summary>
        /// Writes the PasswordHistoryLength row that GetNumPasswordsToMaintain reads.
        /// </summary>
        public void SaveNumPasswordsToMaintain(int deptId, int value)
        {
            var preference = new Preference
            {
                Code = "PasswordHistoryLength",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(preference);
        }

        /// <summary>
        /// Department value. A missing row or unparsable text gives 0.
        /// </summary>
        public int GetLogonAttemptsAllowed(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "LogonAttemptsAllowed", 0, deptId, 0);
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        /// <summary>
        /// Department row with the count written as given, without any bound.
        /// </summary>
        public void SaveLogonAttemptsAllowed(int deptId, int value)
        {
            var preference = new Preference
            {
                Code = "LogonAttemptsAllowed",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(preference);
        }

        /// <summary>
        /// Department value. A missing row or unparsable text gives 0.
        /// </summary>
        public int GetLogonMinutesToBlock(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "LogonMinutesToBlock", 0, deptId, 0);
            int value = 0;
            if (preference != null)
            {
                int.TryParse(preference.Value, out value);
            }

            return value;
        }

        /// <summary>
        /// Department row with the minutes written as given.
        /// </summary>
        public void SaveLogonMinutesToBlock(int deptId, int value)
        {
            var preference = new Preference
            {
                Code = "LogonMinutesToBlock",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(preference);
        }

        public void SaveTestSetTestsFilters(TestSetTestsFilters filters, EntityCode entityCode, int userId, int projId)
        {
            // One filter set per user and project, whatever the entity code. A null filter set is
            // stored as an empty string.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = filters != null ? JsonSerializer.SerializeToString(filters) : string.Empty,
                Code = "UI-TestSets-Tests-Filters",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public TestSetTestsFilters GetTestSetTestsFilters(EntityCode entityCode, int userId, int projId)
        {
            // Blank or missing gives a new TestSetTestsFilters.
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-TestSets-Tests-Filters", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<TestSetTestsFilters>(search.Value);
            }

            return new TestSetTestsFilters();
        }

        public void SaveTestStepsFieldsWidth(List<TestStepFieldWidth> fieldsWidth, int userId, int projId)
        {
            // A null or empty list is stored as an empty string, which GetTestStepsFieldsWidth
            // turns back into an empty list.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = fieldsWidth != null && fieldsWidth.Any() ? JsonSerializer.SerializeToString(fieldsWidth) : string.Empty,
                Code = "UI-Tests-Steps-FieldsWidth",
                ProjectId = projId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
                DateUpdated = DateTime.Now,
                DateCreated = DateTime.Now
            };
            Add(item);
        }

        public List<TestStepFieldWidth> GetTestStepsFieldsWidth(int userId, int projId)
        {
            // Per user and project. A blank or missing value gives an empty list, not null.
            var search = GetPreferenceByLevel(SettingLevel.UserDeptProject, "UI-Tests-Steps-FieldsWidth", projId, null, userId);
            if (!string.IsNullOrWhiteSpace(search?.Value))
            {
                return JsonSerializer.DeserializeFromString<List<TestStepFieldWidth>>(search.Value);
            }

            return new List<TestStepFieldWidth>();
        }

        /// <summary>
        /// Builds the lookup filter for one setting. The level decides which of userId, projId and
        /// deptId are matched as given; the others are forced to 0 or null, so a row only matches
        /// if it was saved with that same shape. For example, UserDept with userId 7, projId 3 and
        /// deptId 2 matches rows with ProjectId 0, UserId 7 and DeptId 2. AppItem throws.
        /// </summary>
        private Expression<Func<Preference, bool>> CreateExpression(SettingLevel settingLevel, string settingName, int userId = 0, int projId = 0, int? deptId = null)
        {
            if (settingLevel == SettingLevel.AppItem)
                throw new NotImplementedException("SettingLevel.AppItem not supported yet");

            // UserId is kept only for levels that are per user. Every other level compares against
            // 0, so department, project and app-wide rows must be saved with UserId 0 to be found.
            var userIdInExpr = (settingLevel == SettingLevel.UserDeptProject || settingLevel == SettingLevel.DepartmentProj
                || settingLevel == SettingLevel.UserInApp || settingLevel == SettingLevel.UserDept)
                ? userId
                : 0;

            // ProjectId is kept only for UserDeptProject, Project and DepartmentProj. Otherwise
            // the row must have ProjectId 0, which is why department- and user-level savers set
            // ProjectId to 0.
            var projIdInExpr = (settingLevel == SettingLevel.UserDeptProject || settingLevel == SettingLevel.Project
                || settingLevel == SettingLevel.DepartmentProj)
                ? projId
                : 0;

            // DeptId is kept only for the department-bearing levels. For UserInApp,
            // UserDeptProject and ManageApp the comparison is against null, so any deptId a caller
            // passes for those levels is ignored.
            var deptIdInExpr = (settingLevel == SettingLevel.Department || settingLevel == SettingLevel.Project
                || settingLevel == SettingLevel.DepartmentProj || settingLevel == SettingLevel.UserDept)
                ? deptId
                : null;

            // AppCode is always part of the match. Rows written under another AppCode are never
            // returned by GetPreferenceByLevel.
            string appCodeInExpr = _globalSettingsProvider.AppCode;

            // Property names come from nameof, so renaming a Preference property keeps this
            // expression in step at compile time.
            var p = Expression.Parameter(typeof(Preference), "p");
            MemberExpression leftAppCode = Expression.PropertyOrField(p, nameof(Preference.AppCode));
            MemberExpression leftProject = Expression.PropertyOrField(p, nameof(Preference.ProjectId));
            MemberExpression leftUserId = Expression.PropertyOrField(p, nameof(Preference.UserId));
            MemberExpression leftDeptId = Expression.PropertyOrField(p, nameof(Preference.DeptId));
            // DeptId is nullable, so its constant is converted to leftDeptId.Type below. A null
            // deptIdInExpr makes an object-typed constant, a value makes an int constant, and
            // Expression.Equal needs both sides to have the same type.
            MemberExpression leftCode = Expression.PropertyOrField(p, nameof(Preference.Code));

            // The expression is built by hand rather than as a lambda so that the level-dependent
            // constants above are embedded as plain values. The result is AppCode && ProjectId &&
            // UserId && DeptId && Code, all equality tests.
            Expression completeExpr = Expression.AndAlso
                (
                Expression.AndAlso
                    (
                    Expression.AndAlso
                        (
                        Expression.AndAlso
                            (
                            Expression.Equal(leftAppCode, Expression.Constant(appCodeInExpr))
                            ,
                            Expression.Equal(leftProject, Expression.Constant(projIdInExpr))
                            )
                        ,
                        Expression.Equal(leftUserId, Expression.Constant(userIdInExpr))
                        )
                    ,
                    Expression.Equal(leftDeptId, Expression.Convert(Expression.Constant(deptIdInExpr), leftDeptId.Type))
                    )
                ,
                Expression.Equal(leftCode, Expression.Constant(settingName))
                );

            // The body is wrapped as an expression tree over the parameter p, so GetCollection
            // receives an expression rather than a compiled delegate.
            var expr = Expression.Lambda<Func<Preference, bool>>(completeExpr, p);

            return expr;
        }

        /// <summary>
        /// The Project level matches projId and deptId with UserId 0. A missing row gives true, and
        /// any stored text other than y, in any case, gives false.
        /// </summary>
        public bool GetCbtFieldsEnabled(int projId, int deptId)
        {
            var preference =
                GetPreferenceByLevel(SettingLevel.Project, "TestConfigurations-ShowCBTFields", projId, deptId, 0);
            return preference == null || preference.Value.ToLower() == "y";
        }

        /// <summary>
        /// A blank or missing value means disabled; only y, in any case, enables.
        /// </summary>
        public bool IsAdvancedSecurityEnabled(int deptId)
        {
            // Department value read with UserId 0 and ProjectId 0.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "EnableAdvancedSecurity", 0, deptId, 0);

            if (string.IsNullOrWhiteSpace(preference?.Value))
                return false;

            return preference.Value.ToLower() == "y";
        }

        public void SaveIsAdvancedSecurityEnabled(int deptId, bool value)
        {
            // Department row stored as Y or N, with UserId and ProjectId left unassigned.
            var pref = new Preference
            {
                Code = "EnableAdvancedSecurity",
                Value = value ? "Y" : "N",
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(pref);
        }
        
        /// <summary>
        /// A blank or non-numeric value gives 0.
        /// </summary>
        public int GetPasswordMinLength(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "PasswordMinLength", 0, deptId, 0);

            if (string.IsNullOrWhiteSpace(preference?.Value))
                return 0;

            if (!int.TryParse(preference.Value, out var value))
                return 0;

            return value;
        }

        public void SavePasswordMinLength(int deptId, int value)
        {
            // Department row with the length written as given.
            var pref = new Preference
            {
                Code = "PasswordMinLength",
                Value = value.ToString(),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(pref);
        }

        /// <summary>
        /// A blank or missing value gives false; only y, in any case, gives true.
        /// </summary>
        public bool IsRequiredAlphaNumericPassword(int deptId)
        {
            var preference = GetPreferenceByLevel(SettingLevel.Department, "RequireAlphaNumericPwd", 0, deptId, 0);

            if (string.IsNullOrWhiteSpace(preference?.Value))
                return false;

            return preference.Value.ToLower() == "y";
        }

        public void SaveIsRequiredAlphaNumericPassword(int deptId, bool value)
        {
            // Department row stored as Y or N.
            var pref = new Preference
            {
                Code = "RequireAlphaNumericPwd",
                Value = value ? "Y" : "N",
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(pref);
        }

        public string GetDefaultImportSecurityGroup(int deptId)
        {
            // Department value. A whitespace-only value is returned as an empty string, like a
            // missing row.
            var preference = GetPreferenceByLevel(SettingLevel.Department, "DefaultImportSecurityGroup", 0, deptId, 0);

            if (string.IsNullOrWhiteSpace(preference?.Value))
                return string.Empty;

            return preference.Value;
        }

        /// <summary>
        /// Returns DateTime.MinValue when the value is missing or cannot be parsed.
        /// </summary>
        public DateTime GetLastEvsaRioErrorNotification(int deptId)
        {
            var valueStr = GetPreferenceByLevel(SettingLevel.Department, "LastEvsaRioErrorNotification", 0, deptId, 0)?.Value;

            // Parsed with the invariant culture, which the saver also formats with. The invariant
            // default format has no fractional seconds, so milliseconds do not survive the round
            // trip.
            if (!DateTime.TryParse(valueStr, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var lastNotification))
            {
                return DateTime.MinValue;
            }

            return lastNotification;
        }

        /// <summary>
        /// Written with the invariant culture so the stored text does not depend on the server's
        /// culture.
        /// </summary>
        public void SaveLastEvsaRioErrorNotification(DateTime value, int deptId)
        {
            var pref = new Preference
            {
                Code = "LastEvsaRioErrorNotification",
                Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture),
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(pref);
        }

        /// <summary>
        /// Per user within a department. Only Y, in any case, enables.
        /// </summary>
        public bool GetConnectorErrorNotificationsEnabled(int deptId, int userId)
        {
            var valueStr = GetPreferenceByLevel(SettingLevel.UserDept, "ConnectorErrorNotificationsEnabled", 0, deptId, userId)?.Value;

            return string.Equals(valueStr, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveConnectorErrorNotificationsEnabled(bool value, int deptId, int userId)
        {
            // Both DeptId and UserId are set and ProjectId is left unassigned, the UserDept shape
            // the getter reads.
            var pref = new Preference
            {
                Code = "ConnectorErrorNotificationsEnabled",
                Value = value ? "Y" : "N",
                AppCode = _globalSettingsProvider.AppCode,
                DeptId = deptId,
                UserId = userId,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            Add(pref);
        }
        
        public string GetGroupingRefresh(string entityCode, int projId, int deptId)
        {
            // The project id is embedded in the code itself, while the row is looked up with
            // ProjectId 0. The tripled braces give literal braces in the code: entityCode "Tests"
            // with projId 5 gives "GroupsRefreshed-{Tests}-{5}".
            var value = GetPreferenceByLevel(SettingLevel.Project, $"GroupsRefreshed-{{{entityCode}}}-{{{projId}}}", 0, deptId, 0)?.Value;
            // The raw text written by SaveGroupingRefresh is returned unparsed. A missing row
            // gives an empty string.
            return value ?? string.Empty;
        }

        public void SaveGroupingRefresh(DateTime value, string entityCode, int projId, int deptId)
        {
            // The code must match GetGroupingRefresh character for character, braces included, and
            // ProjectId stays 0 because the project is carried in the code.
            var item = new Preference
            {
                Code = $"GroupsRefreshed-{{{entityCode}}}-{{{projId}}}",
                Value = value.ToString("MM/dd/yyyy HH:mm:ss"),
                AppCode = _globalSettingsProvider.AppCode,
                ProjectId = 0,
                DeptId = deptId,
                UserId = 0,
                UpdateUserId = _lorbevelRequestContext.UserId
            };

            // In this custom format the slash and colon are replaced by the current culture's date
            // and time separators. The stored text therefore follows the culture in effect when
            // the value is saved.
            Add(item);
        }

        public bool GetAlertsDisregardMyChanges(int userId, int projectId)
        {
            // The deptId of 0 passed here has no effect: UserDeptProject matches DeptId against
            // null, the same value SaveAlertsDisregardMyChanges writes.
            var preference = GetPreferenceByLevel(SettingLevel.UserDeptProject, "Alerts-DisregardMyUpdates", projectId, 0, userId);
            // A missing row or any value other than Y in any case gives false.
            return string.Equals(preference?.Value, "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveAlertsDisregardMyChanges(bool value, int userId, int projectId)
        {
            // Per user and project with DeptId null, matching the getter's UserDeptProject lookup.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = value ? "Y" : "N",
                Code = "Alerts-DisregardMyUpdates",
                ProjectId = projectId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
            };
            Add(item);
        }

        /// <summary>
        /// Missing or unrecognised text gives TestCase.
        /// </summary>
        public EntityCode GetLastTeamTaskBoardEntity(int userId, int projectId)
        {
            // As with the alerts setting, the 0 passed for deptId is dropped for this level and
            // the lookup matches DeptId null.
            var valueStr = GetPreferenceByLevel(SettingLevel.UserDeptProject, $"UI-TeamTaskBoard-LastEntity", projectId, 0, userId)?.Value;
            // ToEntityCode gives a nullable here. A null from a missing row also takes the
            // TestCase default.
            var entity = valueStr?.ToEntityCode();
            if (!entity.HasValue)
            {
                return EntityCode.TestCase;
            }

            return entity.Value;
        }

        public void SaveLastTeamTaskBoardEntity(EntityCode entityCode, int userId, int projectId)
        {
            // Stores the enum member name, which the getter turns back into an EntityCode through
            // ToEntityCode.
            var item = new Preference
            {
                AppCode = _globalSettingsProvider.AppCode,
                UserId = userId,
                Value = entityCode.ToString(),
                Code = $"UI-TeamTaskBoard-LastEntity",
                ProjectId = projectId,
                DeptId = null,
                UpdateUserId = _lorbevelRequestContext.UserId,
            };
            Add(item);
        }

        /// <summary>
        /// The project and department last ids share GetLastId and SaveLastId and differ only in
        /// code, LastProjId or LastDeptId.
        /// </summary>
        public int GetLastProjectId(int userId) => GetLastId(userId, "LastProjId");

        public int GetLastDeptId(int userId) => GetLastId(userId, "LastDeptId");

        public void SaveLastProjectId(int userId, int lastProjectId) => SaveLastId(userId, "LastProjId", lastProjectId);

        public void SaveLastDeptId(int userId, int lastDeptId) => SaveLastId(userId, "LastDeptId", lastDeptId);

        /// <summary>
        /// Shared reader for the per-user, app-wide last ids: no project and no department. Blank
        /// or non-numeric values give 0.
        /// </summary>
        private int GetLastId(int userId, string preferenceName)
        {
            // UserInApp lookup: this user, ProjectId 0 and DeptId null.
            var preference = GetPreferenceByLevel(SettingLevel.UserInApp, preferenceName, 0, null, userId);

            if (string.IsNullOrWhiteSpace(preference?.Value))
            {
                return 0;
            }

            if (int.TryParse(preference.Value, out int value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Only positive ids are stored, so 0 never overwrites a previous choice.
        /// </summary>
        private void SaveLastId(int userId, string preferenceName, int lastId)
        {
            if (lastId > 0)
            {
                // DeptId is left unassigned, for the DeptId null match in GetLastId, and ProjectId
                // is 0. The same LastProjId rows are also read by GetLastProjectsIds.
                var item = new Preference
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    UserId = userId,
                    Value = lastId.ToString(),
                    Code = preferenceName,
                    ProjectId = 0,
                    UpdateUserId = userId,
                    DateUpdated = DateTime.Now,
                    DateCreated = DateTime.Now
                };
                Add(item);
            }
        }
    }
}
