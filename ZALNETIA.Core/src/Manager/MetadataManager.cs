/*
 * Decorates a base metadata manager, whose rows are grid column definitions keyed by entity code
 * or list type code, project and user, and builds the column sets that listing grids show. The
 * Get*SavedFields and linked-item readers load a column preference from the preference manager and
 * fetch a field catalogue for the entity, list, projects or persons. They pass both to the shared
 * ProcessSavedFields, which maps saved names onto fields or, on first use, builds defaults through
 * GetDefaultFields and stores them. Catalogues with six or fewer stored rows are rebuilt from
 * project-0 rows by CreateProjectGrids. Count and link columns are built in memory, and every
 * result is trimmed by access checks. Several methods read the list type, department and allowed
 * projects from the injected request context instead of taking them as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Business;
using ServiceStack.Text;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Wraps a base metadata manager and adds per-user column preferences, default column sets,
    /// count and link columns, drop-down values and access-based hiding of columns.
    /// </summary>
    public class MetadataManager : ManagerDecoratorBase<Metadata, int>, IMetadataManager
    {
        /// <summary>
        /// Collaborators set once by the constructor. Apart from the fixed primary-key table below,
        /// the class keeps no fields of its own that change between calls.
        /// </summary>
        private readonly IContextSecurityHelper _contextSecurityHelper;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ICustomSQLRepository _customSqlRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IGridManager _gridManager;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        /// Supplies ListTypeCode, EntityCode, DeptId, ProjId and AllowedProjects for the current
        /// request. GetDefaultFields, GetSpecialFields, GetTraceabilityFields and the projects and
        /// persons catalogues read these values instead of taking parameters.
        /// </summary>
        private readonly ILorbevelRequestContext _context;
        private readonly IListManagerRepository _listManagerRepository;
        /// <summary>
        /// Per-entity and per-list access checks used to build and trim columns. It is separate
        /// from _contextSecurityHelper, which only gates Count and
        /// GetProjectFieldsWithAllowedValues.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// Read only by GetDefaultFields when no grid rows exist at all, to pick a key column to
        /// show beside "Title". The three entity codes listed here are the only ones that get such
        /// a column.
        /// </summary>
        private readonly Dictionary<EntityCode, string> _entityPkName = new Dictionary<EntityCode, string>
        {
            {EntityCode.Bugs, "BugId"},
            {EntityCode.TestRuns, "TestRunId"},
            {EntityCode.FunctionalSpecs, "FunctSpecId"}
        };

        /// <summary>
        /// Grid row counts at or below this value, so 0 through 6, trigger a fallback. It is used
        /// both for the default-column query chain and for rebuilding a project's stored grid.
        /// </summary>
        private const int DamagedGridsThreshold = 6;

        /// <summary>
        /// Upper bound of the ColNbr slots, 1 to 35 inclusive, that list columns occupy and that
        /// get renamed to "FieldN".
        /// </summary>
        private const int ListEntityGridSize = 35;

		/// <summary>
		/// The base manager is handed to the decorator base, which serves the inherited
		/// GetCollection and Count used below. Every other dependency is stored as given, without
		/// null checks.
		/// </summary>
		public MetadataManager(IManagerContract<Metadata, int> baseManager, IContextSecurityHelper contextSecurityHelper,
            IGlobalSettingsProvider globalSettingsProvider, ICustomSQLRepository customSqlRepository,
            IPreferenceManager preferenceManager, IGridManager gridManager, ISortingParamsFactory sortingParamsFactory,
            ILorbevelRequestContext context, IListManagerRepository listManagerRepository, ISecurityProvider securityProvider,
            IListManagerEntityManager listManagerEntityManager)
			: base(baseManager)
		{
            _contextSecurityHelper = contextSecurityHelper;
            _globalSettingsProvider = globalSettingsProvider;
            _customSqlRepository = customSqlRepository;
            _preferenceManager = preferenceManager;
            _gridManager = gridManager;
            _sortingParamsFactory = sortingParamsFactory;
            _context = context;
            _listManagerRepository = listManagerRepository;
            _securityProvider = securityProvider;
            _listManagerEntityManager = listManagerEntityManager;
        }

        /// <summary>
        /// Hides custom fields whose caption was never changed from their name, and any per-user
        /// rows, because only the UserId 0 template rows are listed.
        /// </summary>
        protected override Expression<Func<Metadata, bool>> Filter => m => ((!m.Name.StartsWith("Custom") || m.Name != m.Caption) && m.UserId == 0);

        public override int Count(Expression<Func<Metadata, bool>> whereExpression = null)
        {
            // Without read access the count is 0 instead of an error.
            if (!_contextSecurityHelper.HasAccess(AccessType.Read))
            {
                return 0;
            }

            // The caller's filter is combined with Filter, so counts never include hidden custom
            // fields or per-user rows.
            return base.Count(whereExpression.And(Filter));
        }

        /// <summary>
        /// Runs the field's DropDownSQL after placeholder substitution. The result holds plain
        /// strings, (first, second) tuples, or ordered codes, depending on the column shape.
        /// DropDownSQL must not be null, because Replace is called on it.
        /// </summary>
        public List<object> GetDropDownValues(Metadata metadata, int projId, int deptId)
        {
            // The placeholders are replaced textually, so "&ProjId" must not be a prefix of
            // another placeholder in the query. AppCode is inserted wrapped in single quotes,
            // while the numeric ids are inserted bare.
            string sql = metadata.DropDownSQL;
            // For example, with projId 12, "where ProjId = &ProjId" becomes "where ProjId = 12".
            sql = sql.Replace("&ProjId", projId.ToString());
            sql = sql.Replace("&DeptId", deptId.ToString());
            // An AppCode value X is inserted as 'X', so the query text must not add its own quotes
            // around the placeholder.
            sql = sql.Replace("&AppCode", $"'{_globalSettingsProvider.AppCode}'");

            // This flag is captured by the row callback below and read after the query completes.
            bool isValuesWithOrder = false;
            var result = new List<object>();

            // The callback runs once per returned row. The row is a keyed collection of column
            // names to values, read in select order through First and ElementAt, and the columns
            // argument is not used.
            _customSqlRepository.RunSqlAndDoActionForRows(sql, (row, columns) =>
           {
               // A one-column row adds a plain string and a two-column row adds a (first, second)
               // tuple. Rows with any other column count are skipped.
               if (row.Count == 1)
               {
                   result.Add(row.First().Value.ToString());
               }
               else if (row.Count == 2)
               {
                   // The flag is set when a two-column row has its first column named "Code" and
                   // its second named "SortOrder". Once set, it stays set for the whole result.
                   if (row.ElementAt(0).Key == "Code")
                   {
                       if (row.ElementAt(1).Key == "SortOrder" && !isValuesWithOrder)
                       {
                           isValuesWithOrder = true;
                       }
                   }
                   // Item1 holds the first column's text and Item2 the second's. The ordered
                   // branch below uses Item2 as the sort key and keeps only Item1.
                   result.Add(new Tuple<string, string>(row.ElementAt(0).Value.ToString(),
                       row.ElementAt(1).Value.ToString()));
               }

           });

			// Reordering happens only when the query returned "Code" and "SortOrder" columns. The
			// sort is ordinal on the string form, so "10" comes before "9", and only the codes are
			// returned.
			if (isValuesWithOrder)
			{
				// The cast assumes every row was two-column; a single-column row in the same
				// result would throw here.
				return new List<object>(result
					.OrderBy(x => ((Tuple<string, string>) x).Item2)
					.Select(x => ((Tuple<string, string>) x).Item1)
					.ToList());
			}

			// Unordered results can mix strings and tuples in query order, so callers must check
			// the type of each element.
			return result;
		}

        /// <summary>
        /// GetAllowedValues runs for each field as the result is enumerated, because Select is
        /// deferred. Enumerating the result twice runs the drop-down queries twice.
        /// </summary>
        public IEnumerable<Metadata> GetProjectFieldsWithAllowedValues(EntityCode entityCode, int projId)
        {
            if (!_contextSecurityHelper.HasAccess(AccessType.Read))
            {
                return new List<Metadata>();
            }

            return GetProjectFields(entityCode, projId).Select(GetAllowedValues);
        }

        /// <summary>
        /// Reads the user-level preference for this project with no department. deptId takes no
        /// part in the lookup. When nothing is saved, ProcessSavedFields builds the defaults and
        /// stores them under this preference code.
        /// </summary>
        public IEnumerable<Metadata> GetUserSavedFields(EntityCode entityCode, int userId, int projId, int deptId, bool includeSpecialFields = true)
        {
            // Preferences are keyed by the entity name, for example "UI-Listing-Bugs-Columns".
            string preferenceCode = $"UI-Listing-{entityCode}-Columns";

            Preference columnsPreference = _preferenceManager.GetPreferenceByLevel(SettingLevel.User, preferenceCode,
                projId, null, userId);
            // includeSpecialFields decides whether count and link columns may appear, both in the
            // defaults and when matching saved names.
            return ProcessSavedFields(columnsPreference, preferenceCode, entityCode, userId, projId, includeSpecialFields);
        }

        /// <summary>
        /// The preference is keyed by the list type code, but processing runs as EntityCode.Lists.
        /// The default grid and the traceability columns are therefore looked up by the request
        /// context's ListTypeCode, not by this listTypeCode.
        /// </summary>
        public IEnumerable<Metadata> GetUserSavedFieldsForLists(int listManagerId, string listTypeCode, int userId, int projId,
            int deptId, bool includeSpecialFields = true)
        {
			string preferenceCode = $"UI-Listing-{listTypeCode}-Columns";

			Preference columnsPreference = _preferenceManager.GetPreferenceByLevel(SettingLevel.User, preferenceCode,
                projId, null, userId);
			// listManagerId selects the list's field catalogue through GetProjectFieldsForList,
			// whose slot columns are already renamed "FieldN".
			return ProcessSavedFieldsForLists(columnsPreference, preferenceCode, EntityCode.Lists, userId, projId, listManagerId, includeSpecialFields);
	    }

        public IEnumerable<Metadata> GetUserSavedFieldsForProjects(int userId, int deptId, bool includeSpecialFields = true)
        {
            string preferenceCode = $"UI-Listing-{EntityCode.Projects}-Columns";

            // The projects grid preference is stored at group level under project 0 and the
            // department.
            Preference columnsPreference = _preferenceManager.GetPreferenceByLevel(SettingLevel.Group, preferenceCode,
                0, deptId, userId);
            // This passes project 0 and the department through, so a first-time default preference
            // is stored at the same group-level key that was read above.
            return ProcessSavedFieldsForProjects(columnsPreference, preferenceCode, userId, deptId, includeSpecialFields);
        }

        /// <summary>
        /// Persons use the Userlist entity code for the preference, while GetDefaultFields looks up
        /// their grid rows under the Users code.
        /// </summary>
        public IEnumerable<Metadata> GetUserSavedFieldsForPersons(int userId, int deptId, bool includeSpecialFields = true)
        {
            string preferenceCode = $"UI-Listing-{EntityCode.Userlist}-Columns";

            Preference columnsPreference = _preferenceManager.GetPreferenceByLevel(SettingLevel.Group, preferenceCode,
                0, deptId, userId);
            return ProcessSavedFieldsForPersons(columnsPreference, preferenceCode, userId, deptId, includeSpecialFields);
        }

        /// <summary>
        /// Stores the given columns in order with their user widths. No existing preference is
        /// removed here.
        /// </summary>
        public void SaveUserFields(IEnumerable<Metadata> fields, EntityCode entityCode, int userId, int projId, int deptId)
        {
			string appCode = _globalSettingsProvider.AppCode;

			// No DeptId is set, which matches the user-level read in GetUserSavedFields, which
			// passes no department.
			Preference columnsPref = new Preference
			{
				Code = $"UI-Listing-{entityCode}-Columns",
				Value = fields.Select(x => new UserSavedField() {Name = x.Name, Width = x.UserColWidth}).SerializeToString(),
				UserId = userId,
				AppCode = appCode,
				ProjectId = projId,
				UpdateUserId = userId
			};

			_preferenceManager.Add(columnsPref);
        }

        /// <summary>
        /// Writes the same Name and Width format under the list type code.
        /// GetUserSavedFieldsForLists is the matching read.
        /// </summary>
        public void SaveListUserFields(IEnumerable<Metadata> fields, string listTypeCode, int userId, int projId, int deptId)
        {
			string appCode = _globalSettingsProvider.AppCode;

			Preference columnsPref = new Preference
			{
				Code = $"UI-Listing-{listTypeCode}-Columns",
				Value = fields.Select(x => new UserSavedField() { Name = x.Name, Width = x.UserColWidth }).SerializeToString(),
				UserId = userId,
				AppCode = appCode,
				ProjectId = projId,
				UpdateUserId = userId
			};

			_preferenceManager.Add(columnsPref);
		}

        /// <summary>
        /// Project 0 plus the department matches the group-level read in
        /// GetUserSavedFieldsForProjects.
        /// </summary>
        public void SaveUserFieldsForProjects(IEnumerable<Metadata> fields, int userId, int deptId)
        {
            string appCode = _globalSettingsProvider.AppCode;

            Preference columnsPref = new Preference
            {
                Code = $"UI-Listing-{EntityCode.Projects}-Columns",
                Value = fields.Select(x => new UserSavedField() { Name = x.Name, Width = x.UserColWidth }).SerializeToString(),
                UserId = userId,
                AppCode = appCode,
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId
            };

            _preferenceManager.Add(columnsPref);
        }

        /// <summary>
        /// Stored under the Userlist code with project 0 and the department, matching
        /// GetUserSavedFieldsForPersons.
        /// </summary>
        public void SaveUserFieldsForPersons(IEnumerable<Metadata> fields, int userId, int deptId)
        {
            string appCode = _globalSettingsProvider.AppCode;

            Preference columnsPref = new Preference
            {
                Code = $"UI-Listing-{EntityCode.Userlist}-Columns",
                Value = fields.Select(x => new UserSavedField() { Name = x.Name, Width = x.UserColWidth }).SerializeToString(),
                UserId = userId,
                AppCode = appCode,
                ProjectId = 0,
                DeptId = deptId,
                UpdateUserId = userId
            };

            _preferenceManager.Add(columnsPref);
        }

        /// <summary>
        /// Fixed coverage grid columns for bug, requirement and test set coverage. Any other entity
        /// code throws.
        /// </summary>
        public List<Metadata> GetTestCoverageFields(EntityCode entityCode)
        {
            // Each call builds new Metadata objects, so callers can change widths or captions
            // without affecting later calls.
            List<Metadata> testCoverageFields = new List<Metadata>();
            switch (entityCode)
            {
                // Bug coverage and configuration runs share seven columns. Configuration leads at
                // width 150, and the rest use 50.
                case EntityCode.BugCoverages:
                // The runs by configuration (the RunDetailsByConfiguration form) show the same columns.
                case EntityCode.TestConfigurations:
                    // FieldType and IntFieldType are set from the same enum member, once as a name
                    // and once as a number. Keep the two in step when changing a column's type.
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "ConfigurationName",
                        Caption = "Configuration",
                        ColWidth = 150,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestSetName",
                        Caption = "Test Set",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestName",
                        Caption = "Test Name",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "StatusCode",
                        Caption = "Status",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "DateRun",
                        Caption = "Date Run",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunByUserName",
                        Caption = "Run By",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunTimeFormated",
                        Caption = "Exec Time",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    return testCoverageFields;
				// Requirement coverage leads with RequirementTitle at width 100, followed by test
				// set and configuration, then the same four run columns as the other cases.
				case EntityCode.FunctionalSpecs:
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RequirementTitle",
                        Caption = "Requirement",
                        ColWidth = 100,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestSetName",
                        Caption = "Test Set",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "ConfigurationName",
                        Caption = "Configuration",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestName",
                        Caption = "Test Name",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "StatusCode",
                        Caption = "Status",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "DateRun",
                        Caption = "Date Run",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunByUserName",
                        Caption = "Run By",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunTimeFormated",
                        Caption = "Exec Time",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    return testCoverageFields;
                // Test set coverage leads with TestSetName at width 150 and puts configuration
                // second.
                case EntityCode.TestSets:
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestSetName",
                        Caption = "Test Set",
                        ColWidth = 150, 
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "ConfigurationName",
                        Caption = "Configuration",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxReadOnly.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxReadOnly
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "TestName",
                        Caption = "Test Name",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "StatusCode",
                        Caption = "Status",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "DateRun",
                        Caption = "Date Run",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunByUserName",
                        Caption = "Run By",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup
                    });
                    testCoverageFields.Add(new Metadata
                    {
                        Name = "RunTimeFormated",
                        Caption = "Exec Time",
                        ColWidth = 50,
                        FieldType = FieldTypes.TextBoxLookup.ToString(),
                        IntFieldType = (int) FieldTypes.TextBoxLookup

                    });
                    return testCoverageFields;
                default:
                    // For example, EntityCode.Tests reaches this branch and throws
                    // ArgumentException.
                    throw new ArgumentException($"Not supported entity code {entityCode}");
            }
        }

        /// <summary>
        /// Pure delegation. The read side is GetTestSetTestsTabFields.
        /// </summary>
        public void SaveTestSetTestsTabFields(IEnumerable<Metadata> fields, int userId, int projId)
        {
            _preferenceManager.SaveTestSetTestsTabColumns(fields, userId, projId);
        }

        public IEnumerable<Metadata> GetTestSetTestsTabFields(int userId, int projId)
        {
			Preference columnsPreference = _preferenceManager.GetTestSetTestsTabColumns(userId, projId);
			// The code string here is used only when no preference exists and the built defaults
			// have to be stored. The fields come from the Tests catalogue of projId.
			return ProcessSavedFields(columnsPreference, "UI-TestSets-TestsTab-Columns", EntityCode.Tests, userId, projId);
		}

        public void SaveTestSetTestsTabSidebarFields(IEnumerable<Metadata> fields, int userId, int projId)
        {
            _preferenceManager.SaveTestSetTestsTabSidebarColumns(fields, userId, projId);
        }

        public IEnumerable<Metadata> GetTestSetTestsTabSidebarFields(int userId, int projId)
        {
            Preference columnsPreference = _preferenceManager.GetTestSetTestsTabSidebarColumns(userId, projId);
            // Without a saved preference, the sidebar shows a fixed Id and Title pair, and nothing
            // is stored.
            if (columnsPreference == null)
            {
                return new List<Metadata>
                {
                    new Metadata {Name="TestId", Caption="Id", FieldType="TextBoxNumeric", UserColWidth=50},
                    new Metadata {Name="Title", Caption="Title", FieldType="TextBox", UserColWidth=250}
                };
            }
            // A preference exists on this path, so ProcessSavedFields never stores anything, and
            // this code string only fills a parameter.
            return ProcessSavedFields(columnsPreference, "UI-TestSets-TestsTab-Sidebar-Columns", EntityCode.Tests, userId, projId);
        }

        public void SaveLinkedItemsFields(IEnumerable<Metadata> fields, EntityCode linkedEntityCode, bool sidebar, int userId, int projId)
        {
            _preferenceManager.SaveLinkedItemsFields(fields, linkedEntityCode, sidebar, userId, projId);
        }

        public IEnumerable<Metadata> GetLinkedItemsFields(EntityCode linkedEntityCode, bool sidebar, int userId, int projId)
        {
            // The code comes from PreferencesCodes. It is used only to store defaults when the
            // preference manager returns null.
            string preferenceCode = PreferencesCodes.LinkedItemsFields(linkedEntityCode, sidebar);
            Preference columnsPreference = _preferenceManager.GetLinkedItemsFields(linkedEntityCode, sidebar, userId, projId);
            // Linked-item grids never add special or traceability columns.
            return ProcessSavedFields(columnsPreference, preferenceCode, linkedEntityCode, userId, projId, false);
        }

        public void SaveLinkedItemsFieldsForList(IEnumerable<Metadata> fields, string listTypeCode, bool sidebar, int userId, int projId)
        {
            _preferenceManager.SaveLinkedItemsFieldsForList(fields, listTypeCode, sidebar, userId, projId);
        }

        public IEnumerable<Metadata> GetLinkedItemsFieldsForList(string listTypeCode, int listManagerId, bool sidebar, int userId, int projId)
        {
            string preferenceCode = PreferencesCodes.LinkedItemsFieldsForList(listTypeCode, sidebar);
            Preference columnsPreference = _preferenceManager.GetLinkedItemsFieldsForList(listTypeCode, sidebar, userId, projId);
            // List linked-item grids match names against the list's own catalogue and, like entity
            // linked-item grids, leave out count and link columns.
            return ProcessSavedFieldsForLists(columnsPreference, preferenceCode, EntityCode.Lists, userId, projId, listManagerId, false);
        }
        
	    /// <summary>
	    /// Entity and linked-item grids: the catalogue is the entity's project fields, and no
	    /// department is attached to a stored default.
	    /// </summary>
	    private IEnumerable<Metadata> ProcessSavedFields(Preference columnsPreference, string preferenceCode,
            EntityCode entityCode, int userId, int projId, bool includeSpecialFields = true)
        {
            var allFields = GetProjectFields(entityCode, projId).ToList();
            return ProcessSavedFields(columnsPreference, preferenceCode, entityCode, userId, projId, null, allFields, includeSpecialFields);
		}

        /// <summary>
        /// The catalogue is chosen by listManagerId. Processing still runs as EntityCode.Lists, so
        /// the list renaming and removal branch in ProcessSavedFields applies.
        /// </summary>
        private IEnumerable<Metadata> ProcessSavedFieldsForLists(Preference columnsPreference, string preferenceCode, 
            EntityCode entityCode, int userId, int projId, int listManagerId, bool includeSpecialFields = true)
        {
			var allFields = GetProjectFieldsForList(projId, listManagerId).ToList();
			return ProcessSavedFields(columnsPreference, preferenceCode, entityCode, userId, projId, null, allFields, includeSpecialFields);
		}

        private IEnumerable<Metadata> ProcessSavedFieldsForProjects(Preference columnsPreference, string preferenceCode,
            int userId, int deptId, bool includeSpecialFields = true)
        {
            var allFields = GetFieldsForProjects().ToList();
            // Project 0 and the department are passed so a stored default matches the group-level
            // key.
            return ProcessSavedFields(columnsPreference, preferenceCode, EntityCode.Projects, userId, 0, deptId, allFields, includeSpecialFields);
        }

        private IEnumerable<Metadata> ProcessSavedFieldsForPersons(Preference columnsPreference, string preferenceCode,
            int userId, int deptId, bool includeSpecialFields = true)
        {
            var allFields = GetFieldsForPersons().ToList();
            // Same as the projects variant, but for the persons catalogue under the Userlist code.
            return ProcessSavedFields(columnsPreference, preferenceCode, EntityCode.Userlist, userId, 0, deptId, allFields, includeSpecialFields);
        }

        /// <summary>
        /// With no saved preference, the defaults are built and stored as the new preference.
        /// Otherwise saved names are matched in saved order against project fields, then
        /// traceability fields, then special fields; names that match nothing are dropped.
        /// </summary>
        private IEnumerable<Metadata> ProcessSavedFields(Preference columnsPreference, string preferenceCode, 
            EntityCode entityCode, int userId, int projId, int? deptId, IEnumerable<Metadata> allFields, bool includeSpecialFields = true)
        {
            // Read once up front; it is needed only if a default preference is stored below.
            string appCode = _globalSettingsProvider.AppCode;

            List<Metadata> resultFields = new List<Metadata>();
            if (columnsPreference == null)
            {
                resultFields.AddRange(GetDefaultFields(entityCode, userId, projId, allFields, includeSpecialFields));
            }
            else
            {
                // The stored value is a JSON array of Name and Width pairs, as written by the Save
                // methods, and is deserialised with ServiceStack.Text.
                var savedFields = columnsPreference.Value.FromJson<IEnumerable<UserSavedField>>().ToList();
                // Both extra lists are built once per call, before the loop. GetTraceabilityFields
                // throws for Lists when the request context has no ListTypeCode, even if no saved
                // name needs it.
                var traceabilityFields = GetTraceabilityFields(entityCode).ToList();
                var specialFields = GetSpecialFields(entityCode).ToList();
                foreach (UserSavedField savedField in savedFields)
                {
                    // Matching is exact and case-sensitive. A name saved twice adds the same
                    // object twice.
                    Metadata fieldToConcatToResult = allFields.FirstOrDefault(x => x.Name == savedField.Name);
                    // A saved "FolderName" column maps to the "FolderId" field when the field list
                    // has no "FolderName".
                    if (fieldToConcatToResult == null && savedField.Name == "FolderName")
                    {
                        fieldToConcatToResult = allFields.FirstOrDefault(x => x.Name == "FolderId");
                    }
                    if (fieldToConcatToResult == null)
                    {
                        // When special fields are excluded, any saved name that is not a plain
                        // project field is skipped.
                        if (!includeSpecialFields)
                        {
                            continue;
                        }
                        // Traceability columns are tried before special columns, so if both define
                        // the same name, the traceability one is used.
                        fieldToConcatToResult = traceabilityFields.FirstOrDefault(x => x.Name == savedField.Name);
                        if (fieldToConcatToResult == null)
                        {
                            fieldToConcatToResult = specialFields.FirstOrDefault(x => x.Name == savedField.Name);
                            if (fieldToConcatToResult == null)
                            {
                                continue;
                            }
                        }
                    }
                    // This sets the width on the shared field object, so the same object in
                    // allFields also shows the user's width.
                    fieldToConcatToResult.UserColWidth = savedField.Width;

                    // Result order follows the saved order, not the catalogue order.
                    resultFields.Add(fieldToConcatToResult);
                }
            }

			// List columns in slots 1 to 35 are renamed "FieldN"; those whose caption still equals
			// the new name are then dropped as unused.
			if (entityCode == EntityCode.Lists)
			{
				// The ListTypeCode column is always removed from list grids, whether it came from
				// the preference or the defaults.
				resultFields.RemoveAll(x => string.Equals(x.Name, "ListTypeCode", StringComparison.CurrentCultureIgnoreCase));
				// For example, a column in slot 3 named "Priority" becomes "Field3". If its
				// caption is also "Field3", the next step removes it.
				foreach (var gridParam in resultFields.Where(f => f.ColNbr >= 1 && f.ColNbr <= ListEntityGridSize))
				{
					gridParam.Name = $"Field{gridParam.ColNbr}";
				}
				resultFields.RemoveAll(x => x.ColNbr >= 1 && x.ColNbr <= ListEntityGridSize && x.Name == x.Caption);
			}

			// Only a first-time load is stored. The stored preference is the pre-filter list, so
			// it can still name columns the user may not see, and those are removed after storing.
			if (columnsPreference == null)
            {
                // DeptId is null for entity and list grids and set for projects and persons,
                // matching where each preference is read.
                Preference columnsPref = new Preference
                {
                    Code = preferenceCode,
                    Value = resultFields.Select(x => new UserSavedField() { Name = x.Name, Width = x.UserColWidth }).SerializeToString(),
					UserId = userId,
                    AppCode = appCode,
                    ProjectId = projId,
                    DeptId = deptId,
                    UpdateUserId = userId
                };

                _preferenceManager.Add(columnsPref);
            }

            // Access filtering runs on every load, so a preference never shows columns the user
            // has lost rights to.
            RemoveFieldsToWhichThereAreNoAccessRights(entityCode, resultFields);

            return resultFields;
        }

        /// <summary>
        /// Builds default columns in this order: resolve the grid key and project, query visible
        /// grid rows by ColNbr with fallbacks, use key and title fields if none exist, apply entity
        /// adjustments, add count and link columns, rename list slots, filter by access, then reset
        /// widths. Apart from the key and title fallback, it returns the grid row objects
        /// themselves, not the objects in allFields.
        /// </summary>
        public IEnumerable<Metadata> GetDefaultFields(EntityCode entityCode, int userId, int projId, IEnumerable<Metadata> allFields, 
            bool includeSpecialFields = true)
        {
            var resultFields = new List<Metadata>();            
            string strEntityCode = entityCode.ToString();

			// For list entities the grid key is the list type code from the request context, which
			// must be present.
			if (entityCode == EntityCode.Lists)
			{
				// A whitespace-only ListTypeCode also throws, before any query runs.
				if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}

				strEntityCode = _context.ListTypeCode;
			}
			else if (entityCode == EntityCode.Userlist)
			{
				// Persons grid rows are stored under the Users code, while Userlist stays the
				// entity code for every other step.
				strEntityCode = EntityCode.Users.ToString();
			}

			// Projects and persons grids have no project of their own, so the first allowed
			// project's grid definitions are used.
			if (entityCode == EntityCode.Projects || entityCode == EntityCode.Userlist)
			{
				// The projId argument is ignored for these two codes. A null or empty
				// AllowedProjects gives 0 and leads to the exception.
				projId = _context.AllowedProjects?.FirstOrDefault()?.ProjectId ?? 0;
				if (projId <= 0)
				{
					throw new Exception("Unable to get the project ID to retrieve project fields.");
				}
			}

			var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.ColNbr, true).ToList();

            // Example: the user's own grid has 4 visible rows, so the project default is read. If
            // that has 10, those 10 are used. If it has 5, the global default is read and used as
            // returned, even when it too has six or fewer rows or none.
            var result = _gridManager.GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.UserId == userId
                && x.IsColVisible, sortingParams).ToList();
            
            // Each fallback runs only when the previous query returned six or fewer visible
            // columns. The order is the user's own grid, then the project default, then the global
            // default with project 0.
            if (result.Count <= DamagedGridsThreshold)
            {
                result = _gridManager.GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.UserId == 0
                    && x.IsColVisible, sortingParams).ToList();
            }

            if (result.Count <= DamagedGridsThreshold)
            {
                result = _gridManager.GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == 0 && x.UserId == 0
                    && x.IsColVisible, sortingParams).ToList();
            }

            // With no grid rows at all, the default falls back to the primary-key column and
            // "Title". Only Bugs, TestRuns and FunctionalSpecifications have a known primary-key
            // column; other entity codes fall back to "Title" alone.
            if (!result.Any())
            {
                // For example, Bugs finds "BugId" in allFields. If allFields has no such name,
                // only "Title" is added, and with neither the result is empty.
                Metadata nameColumn = _entityPkName.TryGetValue(entityCode, out string pkName)
                    ? allFields.FirstOrDefault(x => x.Name == pkName)
                    : null;
                Metadata titleColumn = allFields.FirstOrDefault(x => x.Name == "Title");
                if (nameColumn != null)
                {
                    resultFields.Add(nameColumn);
                }
                if (titleColumn != null)
                {
                    resultFields.Add(titleColumn);
                }
            }
            else
            {
                // Grid rows are added as they are, ordered by ColNbr from the query.
                resultFields.AddRange(result);
            }			
			
			// Releases always show "Title" first, and it is added from the field list when the
			// default set lacks it.
			if (entityCode == EntityCode.Releases)
			{
				// Because of the ignore-case comparison, "TITLE" or "title" rows are treated as
				// the title column too.
				Metadata titleColumn = resultFields.FirstOrDefault(x => string.Equals(x.Name.ToLower(), "title", StringComparison.CurrentCultureIgnoreCase));
                if (titleColumn != null)
                {
                    // Index 0 needs no move, and IndexOf is never -1 here because the column came
                    // from this list.
                    if (resultFields.IndexOf(titleColumn) > 0)
                    {
                        resultFields.Remove(titleColumn);
                        resultFields.Insert(0, titleColumn);
                    }
                }
                else
                {
                    // Only an exact "Title" field from allFields is inserted.
                    Metadata titleField = allFields.FirstOrDefault(x => x.Name == "Title");
                    if (titleField != null)
                    {
                        resultFields.Insert(0, titleField);
                    }
                }
            }
            else if (entityCode == EntityCode.ManuscriptChapters)
            {
                // Both removals ignore case, so "FkId" or "ProjPlanName" rows are dropped as well.
                resultFields.RemoveAll(x => x.Name.ToLower() == "fkid");
                resultFields.RemoveAll(x => x.Name.ToLower() == "projplanname");
            }

            // Special columns are added before traceability columns, and neither adds a name
            // already present. Traceability columns for list entities (EntityCode starting
            // "Lists-") are never added by default.
            if (includeSpecialFields)
            {
                // For example, a grid that already has a NbrNotes row keeps that row, and the
                // generated NbrNotes column is skipped.
                resultFields.AddRange(GetSpecialFields(entityCode)
                    .Where(g => resultFields.All(f => f.Name != g.Name)));
                resultFields.AddRange(GetTraceabilityFields(entityCode)
                    .Where(g => resultFields.All(f => f.Name != g.Name))
                    .Where(g => !g.EntityCode.StartsWith("Lists-")));
            }

            // The same list rename and removal as in ProcessSavedFields, applied here before
            // access filtering and width assignment.
            if (entityCode == EntityCode.Lists)
            {
                resultFields.RemoveAll(x => string.Equals(x.Name, "ListTypeCode", StringComparison.CurrentCultureIgnoreCase));
                foreach (var gridParam in
                    resultFields.Where(f => f.ColNbr >= 1 && f.ColNbr <= ListEntityGridSize))
                {
                    gridParam.Name = $"Field{gridParam.ColNbr}";
                }

                resultFields.RemoveAll(
                    x => x.ColNbr >= 1 && x.ColNbr <= ListEntityGridSize && x.Name == x.Caption);
            }

            // Removal runs before widths are set, so removed columns are never processed by the
            // width step.
            RemoveFieldsToWhichThereAreNoAccessRights(entityCode, resultFields);

            // Default columns always get the built-in width for their name, replacing any width
            // from the grid rows.
            resultFields.ForEach(x =>
            {
                // This writes onto the objects returned by the grid manager or taken from
                // allFields, so those objects carry the default width afterwards. For example,
                // "BugId" gets 65.
                x.UserColWidth = GetDefaultDisplayWidthForField(x.Name);
            });

            return resultFields;
        }

		/// <summary>
		/// Always the regular grid, never the AdHoc one.
		/// </summary>
		public IEnumerable<Metadata> GetProjectFields(EntityCode entityCode, int projId)
        {
            return GetProjectFieldsInternal(entityCode, projId, false);
        }

		public IEnumerable<Metadata> GetProjectFieldsForList(int projId, int listManagerId)
		{
			// The list type code is read from the list manager record, then the catalogue is
			// fetched by that code.
			string listTypeCode = _listManagerRepository.Get(listManagerId).ListTypeCode;

			return GetProjectListFieldsInternal(projId, listTypeCode);
		}

        public IEnumerable<Metadata> GetProjectFieldsForList(int projId, string listTypeCode)
        {
            return GetProjectListFieldsInternal(projId, listTypeCode);
        }

        public IEnumerable<Metadata> GetFieldsForProjects()
        {
            return GetFieldsForProjectsInternal();
        }

        public IEnumerable<Metadata> GetFieldsForPersons()
        {
            return GetFieldsForPersonsInternal();
        }

        public IEnumerable<Metadata> GetAdHocEntityProjectFields(EntityCode entityCode, int projId)
        {
			// Test sets have no AdHoc grid, so their regular fields are used.
			if (entityCode == EntityCode.TestSets)
			{
				// Test sets always read the non-AdHoc grid. Every other code reads the grid stored
				// under its AdHoc code.
				return GetProjectFieldsInternal(entityCode, projId, false);
			}

			return GetProjectFieldsInternal(entityCode, projId, true);
		}

		/// <summary>
		/// Returns computed count columns (notes, files, runs, steps, and so on) for each entity.
		/// Projects, manuscripts, chapters and persons get none.
		/// </summary>
		public IEnumerable<Metadata> GetSpecialFields(EntityCode entityCode)
        {
            // Each call builds new objects, and the order of additions below is the order of the
            // columns.
            var specialFields = new List<Metadata>();            
            if (entityCode == EntityCode.Projects || entityCode == EntityCode.Manuscripts
                || entityCode == EntityCode.ManuscriptChapters
                || entityCode == EntityCode.Userlist)
            {
                return specialFields;
            }

            // Bug coverages get these three list columns, then NbrNotes and NbrFiles below, giving
            // five in total.
            if (entityCode == EntityCode.BugCoverages)
            {
                specialFields.AddRange(
                    new []
                    {
                        new Metadata
                        {
                            Caption = "Operating System",
                            Name = "OperatingSystem",
                            FieldType = FieldTypes.List.ToString(),
                            IsColVisibleQuickEdit = true,
                            EntityCode = entityCode.ToString(), AllowGrouping = true
                        },
                        new Metadata
                        {
                            Caption = "Browser",
                            Name = "Browser",
                            FieldType = FieldTypes.List.ToString(),
                            IsColVisibleQuickEdit = true,
                            EntityCode = entityCode.ToString(), AllowGrouping = true
                        },
                        new Metadata
                        {
                            Caption = "Resolution",
                            Name = "Resolution",
                            FieldType = FieldTypes.List.ToString(),
                            IsColVisibleQuickEdit = true,
                            EntityCode = entityCode.ToString(), AllowGrouping = true
                        }
                    });
            }

			// The list manager gets only this column, because it is excluded from the note and
			// file counts below.
			if (entityCode == EntityCode.ListManager)
			{
				specialFields.Add(new Metadata
				{
					Name = "ListBehaviorsString",
					Caption = "Editor Behavior",
					FieldType = FieldTypes.TextBoxReadOnly.ToString(),
					EntityCode = entityCode.ToString()
				});
			}

			// The "Is Test Active?" column appears only when test cases are shown inside a test
			// set request.
			if (_context.EntityCode == EntityCode.TestSets && entityCode == EntityCode.Tests)
			{
				specialFields.Add(new Metadata
				{
					Name = "TestIsActive",
					Caption = "Is Test Active?",
					FieldType = FieldTypes.String.ToString(),
					EntityCode = entityCode.ToString()
				});
			}

			// Test runs and the list manager get no note or file counts.
			if (entityCode != EntityCode.TestRuns && entityCode != EntityCode.ListManager)
			{
				// Example for Tests inside a test set request: TestIsActive, NbrNotes, NbrFiles,
				// NbrTimesRun, NbrSteps, in that order. Outside such a request, TestIsActive is
				// absent.
				specialFields.AddRange(new List<Metadata>
				{
					new Metadata { Name = "NbrNotes", Caption = "Number of Notes", FieldType = FieldTypes.NumberLabel.ToString(), EntityCode = entityCode.ToString() },
					new Metadata { Name = "NbrFiles", Caption = "Number of Files", FieldType = FieldTypes.NumberLabel.ToString(), EntityCode = entityCode.ToString() }
				});
			}

			// Test runs get only this count, because they skip the note and file counts.
			if (entityCode == EntityCode.TestRuns)
			{
				specialFields.Add(new Metadata { Name = "NbrActualResultFiles", Caption = "Actual Result Files", FieldType = FieldTypes.NumberLabel.ToString(), EntityCode = entityCode.ToString() });
			}

			if (entityCode == EntityCode.Tests || entityCode == EntityCode.TestSets || entityCode == EntityCode.TestSteps)
			{
				specialFields.Add(new Metadata { Name = "NbrTimesRun", Caption = "Run History", FieldType = FieldTypes.NumberLabel.ToString(), EntityCode = entityCode.ToString() });
			}

			if (entityCode == EntityCode.Tests)
			{
				specialFields.Add(new Metadata { Name = "NbrSteps", Caption = "Steps", FieldType = FieldTypes.NumberLabel.ToString(), EntityCode = entityCode.ToString() });
			}

			// Test sets end up with NbrNotes, NbrFiles, NbrTimesRun and NbrTests.
			if (entityCode == EntityCode.TestSets)
			{
				specialFields.Add(new Metadata
				{
					Name = "NbrTests",
					Caption = "Tests",
					FieldType = FieldTypes.NumberLabel.ToString(),
					EntityCode = entityCode.ToString()
				});
			}

            // Releases end up with NbrNotes, NbrFiles, NbrIterations and NbrBuilds.
            // GetDefaultFields gives the last two widths 145 and 140.
            if (entityCode == EntityCode.Releases)
            {
                specialFields.Add(new Metadata
                {
                    Name = "NbrIterations",
                    Caption = "Number of Iterations",
                    FieldType = FieldTypes.NumberLabel.ToString(),
                    EntityCode = entityCode.ToString()
                });

                specialFields.Add(new Metadata
                {
                    Name = "NbrBuilds",
                    Caption = "Number of Builds",
                    FieldType = FieldTypes.NumberLabel.ToString(),
                    EntityCode = entityCode.ToString()
                });
            }

			return specialFields;
        }

		/// <summary>
		/// Builds one link-count column per linked entity type and per group list the user may
		/// read. This needs read access to linked items, and none are built for releases or test
		/// runs.
		/// </summary>
		public IEnumerable<Metadata> GetTraceabilityFields(EntityCode entityCode)
		{
			// Each call builds new objects. The repository and security provider are queried every
			// time.
			var traceabilityFields = new List<Metadata>();

			// A list entity gets link counts only when its list type has the traceability behavior
			// enabled.
			if (entityCode == EntityCode.Lists)
			{
				if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
				{
					throw new ArgumentException("ListTypeCode is missing in the request context.");
				}

				// If the traceability behavior is disabled, the method returns before any access
				// check or list query.
				if (!_listManagerEntityManager.GetEnabledBehaviors(_context.ListTypeCode).Contains(EntityBehavior.Traceability))
				{
					return traceabilityFields;
				}
			}

			// These codes get no link columns. Lists with traceability enabled continue past this
			// point.
			if (entityCode == EntityCode.ListManager || entityCode == EntityCode.Manuscripts 
				|| entityCode == EntityCode.ManuscriptChapters 
				|| entityCode == EntityCode.Projects || entityCode == EntityCode.Userlist)
			{
				return traceabilityFields;
			}

			if (entityCode != EntityCode.Releases && entityCode != EntityCode.TestRuns)
			{
				// Fixed link columns need three things: the entity has an entry in AllowedLinks,
				// the user can read linked items, and the user can read the linked entity. Columns
				// come in the order AllowedLinks returns them.
				if (AllowedEntityCodeLinks.AllowedLinks.ContainsKey(entityCode)
					&& _securityProvider.HasAccess(EntityCode.LinkedItems, AccessType.Read))
				{
					foreach (var linkedEntityCode in AllowedEntityCodeLinks.AllowedLinks[entityCode])
					{
						if (_securityProvider.HasAccess(linkedEntityCode, AccessType.Read))
						{
							traceabilityFields.Add(new Metadata
							{
								Name = $"NbrLinked{linkedEntityCode}",
								Caption = $"Number of linked {EntityCodeUtilities.GetUserFriendlyEntityNamePlural(linkedEntityCode)}",
								FieldType = FieldTypes.NumberLabel.ToString(),
								EntityCode = entityCode.ToString()
							});
						}
					}
				}

                // Group lists are added independently of the AllowedLinks entry, so an entity
                // without one can still get list link columns.
                if (_securityProvider.HasAccess(EntityCode.LinkedItems, AccessType.Read))
                {
                    // Lists are limited to the current department from the request context.
                    var lists =
                        _listManagerRepository.GetCollection(x => x.GroupId == _context.DeptId);
                    foreach (var list in lists)
                    {
                        if (_securityProvider.HasAccessForLists(list.ListTypeCode, AccessType.Read))
                        {
                            traceabilityFields.Add(new Metadata
                            {
                                Name = $"NbrLinked{list.ListTypeCode}",
                                Caption = $"Number of linked {list.ListName}",
                                FieldType = FieldTypes.NumberLabel.ToString(),
                                EntityCode = entityCode.ToString(),
                                ListManagerId = list.Id
                            });
                        }
                    }
                }
            }
			return traceabilityFields;
		}

		/// <summary>
		/// Returns only custom fields whose caption has been changed from their name, sorted by
		/// name.
		/// </summary>
		public IEnumerable<Metadata> GetCustomProjectFields(EntityCode entityCode, int projId)
        {
            var result = new List<Metadata>();
            string strEntityCode = entityCode.ToString();

            // Sorted by Name, so the custom fields come back in name order.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();
            
            // Uses Contains, so "Custom" anywhere in the name qualifies, while Filter and the
            // catalogue methods test only the start of the name.
            var customFields = GetCollection(x => x.EntityCode == strEntityCode
				&& x.ProjectId == projId && x.UserId == 0 && x.Name.Contains("Custom") && x.Name != x.Caption, sortingParams).ToList();
            
            result.AddRange(customFields);
            return result;
        }

        /// <summary>
        /// AdHoc grids are stored under the entity code with "AdHoc" appended.
        /// </summary>
        private IEnumerable<Metadata> GetProjectFieldsInternal(EntityCode entityCode, int projId, bool isAdHoc)
        {
            List<Metadata> result = new List<Metadata>();
            // For example, Tests with isAdHoc gives "TestsAdHoc", the code CreateProjectGrids then
            // uses for a rebuild.
            string strEntityCode = entityCode.ToString() + (isAdHoc ? "AdHoc" : string.Empty);

            var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();

            // DummyField rows are removed before the count, so they do not count toward the
            // damaged-grid threshold.
            var grids = GetCollection(
                    x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.UserId == 0,
                    sortingParams)
                .Where(f => f.Name != "DummyField").ToList();
            // Six or fewer stored rows count as a damaged grid, so the project copy is rebuilt
            // from the project-0 defaults. For example, 4 rows triggers a rebuild, while 7 rows is
            // used as stored.
            if (grids.Count <= DamagedGridsThreshold)
            {
                // A rebuild deletes and reinserts the project's rows, so a read of a damaged grid
                // also writes to storage.
                grids = CreateProjectGrids(strEntityCode, projId).ToList();
            }

            // The same custom-field rule as Filter: "Custom" fields whose caption still equals
            // their name are hidden.
            result.AddRange(grids.Where(m => (!m.Name.StartsWith("Custom") || m.Name != m.Caption)));

            // Access checks use the plain entity code even when the AdHoc grid was read.
            RemoveFieldsToWhichThereAreNoAccessRights(entityCode, result);
            return result;
        }

        private IEnumerable<Metadata> GetProjectListFieldsInternal(int projId, string listTypeCode)
        {
            List<Metadata> result = new List<Metadata>();
            
            var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();

            // List grids are matched by their ListTypeCode column instead of EntityCode.
            var grids = GetCollection(
                    x => x.ListTypeCode == listTypeCode && x.ProjectId == projId && x.UserId == 0,
                    sortingParams)
                
                .ToList();
            // A stored set of six or fewer rows is treated as damaged and rebuilt from the
            // defaults for this list type.
            if (grids.Count <= DamagedGridsThreshold)
            {
                // The rebuild uses the list type code as the grid key, so CreateProjectGrids needs
                // project-0 rows stored under that code.
                grids = CreateProjectGrids(listTypeCode, projId).ToList();
            }

            // List columns in slots 1 to 35 keep their stored name in ListColName and are exposed
            // as "FieldN", for example slot 3 becomes "Field3".
            foreach (var gridParam in grids.Where(f => f.ColNbr >= 1 && f.ColNbr <= ListEntityGridSize))
            {
                // The stored name is kept in ListColName before the rename, and this changes the
                // fetched objects themselves.
                gridParam.ListColName = gridParam.Name;
                gridParam.Name = $"Field{gridParam.ColNbr}";
            }

			// Keeps a "Custom" or "Field" column only when its name differs from its caption;
			// every other column is kept as is.
			result.AddRange(grids.Where(m =>
					(m.Name.StartsWith("Custom") && m.Name != m.Caption) ||
					(m.Name.StartsWith("Field") && m.Name != m.Caption) ||
					(!m.Name.StartsWith("Custom") && !m.Name.StartsWith("Field"))));

			return result;
        }

		/// <summary>
		/// Reads the projects catalogue from the current project's user-0 rows. Unlike
		/// GetProjectFieldsInternal, it does no damaged-grid rebuild and no access filtering.
		/// </summary>
		private IEnumerable<Metadata> GetFieldsForProjectsInternal()
		{
			List<Metadata> result = new List<Metadata>();

			// nameof gives "Projects", the same text as EntityCode.Projects.ToString().
			const string strEntityCode = nameof(EntityCode.Projects);

			var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();

			// Uses the current project only if it is one of the allowed projects; otherwise it
			// throws.
			int projId = _context.AllowedProjects.Where(p => p.ProjectId == _context.ProjId).FirstOrDefault()?.ProjectId ?? 0;
			if (projId <= 0)
			{
				throw new Exception("Unable to get the project ID to retrieve project fields.");
			}

			var grids = GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.UserId == 0,
					sortingParams)
				.Where(f => !f.Name.StartsWith("DummyField")).ToList();

			result.AddRange((grids.Where(m => (!m.Name.StartsWith("Custom") || m.Name != m.Caption))));

			return result;
		}

        /// <summary>
        /// Reads the persons catalogue from rows stored under the Users code, the same key
        /// GetDefaultFields uses for Userlist.
        /// </summary>
        private IEnumerable<Metadata> GetFieldsForPersonsInternal()
        {
            List<Metadata> result = new List<Metadata>();

            const string strEntityCode = nameof(EntityCode.Users);

            var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();

            // A current project missing from AllowedProjects gives 0 and throws, as in the
            // projects catalogue.
            int projId = _context.AllowedProjects.Where(p => p.ProjectId == _context.ProjId).FirstOrDefault()?.ProjectId ?? 0;
            if (projId <= 0)
            {
                throw new Exception("Unable to get the project ID to retrieve the fields of the Users spreadsheet.");
            }

            var grids = GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.UserId == 0,
                    sortingParams)
                .Where(f => !f.Name.StartsWith("DummyField")).ToList();

            result.AddRange((grids.Where(m => (!m.Name.StartsWith("Custom") || m.Name != m.Caption))));

            return result;
        }

        /// <summary>
        /// Replaces the project's user-0 grid rows with copies of the project-0 rows, then reads
        /// them back. It throws when no project-0 rows exist, and by then the old project rows have
        /// already been removed.
        /// </summary>
        public IEnumerable<Metadata> CreateProjectGrids(string entityCode, int projId)
        {
            // Default rows are read in ColNbr order, which is the order in which the copies are
            // inserted.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.ColNbr, true).ToList();
            // All of the project's user-0 rows for this code are fetched, without ordering, and
            // removed by Id.
            var grids = _gridManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId
                                                                                 && x.UserId == 0).ToList();
            if (grids.Any())
            {
                _gridManager.Remove(grids.Select(x => x.Id));
            }

            var dfGrids = _gridManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == 0
                && x.UserId == 0, sortingParams).ToList();
            if (!dfGrids.Any())
            {
                throw new Exception($"No grids were found for {entityCode}.");
            }

            // An AdHoc grid reuses the project's own non-AdHoc "Custom" rows in place of the
            // default rows of the same name, at the same position, so custom captions carry over.
            if (entityCode?.EndsWith("AdHoc", StringComparison.CurrentCultureIgnoreCase) == true)
            {
                // Removes every "AdHoc" in the code, ignoring case. For example, "TestsAdHoc"
                // becomes "Tests".
                string nonAdHocEntityCode = Regex.Replace(entityCode, "AdHoc", string.Empty, RegexOptions.IgnoreCase);
                var nonAdHocGrids = _gridManager.GetCollection(
                    x => x.EntityCode == nonAdHocEntityCode && x.ProjectId == projId && x.UserId == 0
                         && x.Name.StartsWith("Custom")).ToList();
                if (nonAdHocGrids.Any())
                {
                    foreach (var nonAdHocGrid in nonAdHocGrids)
                    {
                        var adHocGridToReplace = dfGrids.FirstOrDefault(x => x.Name == nonAdHocGrid.Name);
                        if (adHocGridToReplace != null)
                        {
                            // The position is taken before the insert. Inserting at index pushes
                            // the default to index+1, and Remove then drops it. For example, [A,
                            // Custom1, B] becomes [A, Custom1 (project copy), B].
                            int index = dfGrids.IndexOf(adHocGridToReplace);
                            // The project's row object is relabelled in memory, and the copy loop
                            // below resets its Id as well, so it is added as a new AdHoc row.
                            nonAdHocGrid.EntityCode = entityCode;
                            nonAdHocGrid.ProjectId = 0;

                            dfGrids.Insert(index, nonAdHocGrid);
                            dfGrids.Remove(adHocGridToReplace);
                        }
                    }
                }
            }

            foreach (var defaultGrid in dfGrids)
            {
                // This changes the fetched default objects in memory, so do not use dfGrids as
                // project-0 data after this loop.
                defaultGrid.ProjectId = projId;
                // Resetting Id to 0 makes each copy get inserted as a new row instead of updating
                // the project-0 row it came from.
                defaultGrid.Id = 0;
                // Rows are added one at a time in list order.
                _gridManager.Add(defaultGrid);
            }

            // The read-back is sorted by Name, not by the ColNbr order used for inserting.
            var sortingParams2 = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.Name, true).ToList();

            var result =
                GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId && x.UserId == 0, sortingParams2);

            return result.ToList();
        }

		/// <summary>
		/// Finds the list's assignee field by caption, so renaming that caption breaks the lookup.
		/// </summary>
		public Metadata GetListAssignToField(int projectId, string listTypeCode)
		{
			// Returns null when no row has one of the three captions. The captions must match
			// exactly, including case and spacing.
			return GetCollection(x => x.ListTypeCode == listTypeCode && x.ProjectId == projectId && x.UserId == 0 
				&& (x.Caption == "Assignee" || x.Caption == "AssignedTo" || x.Caption == "Assigned To")).FirstOrDefault();
		}

		public Metadata GetListOwnerField(int projectId, string listTypeCode)
		{
			// Returns null when the list has no row captioned exactly "Owner".
			return GetCollection(x => x.ListTypeCode == listTypeCode && x.ProjectId == projectId && x.UserId == 0
				&& x.Caption == "Owner").FirstOrDefault();
		}

		/// <summary>
		/// Fills AllowedValues from the field's drop-down query. A field without a query is
		/// returned unchanged, and a query error is rethrown with the field name.
		/// </summary>
		private Metadata GetAllowedValues(Metadata metadata)
        {
            if (string.IsNullOrWhiteSpace(metadata.DropDownSQL))
            {
                return metadata;
            }

            try
            {
                // The type is compared as an exact, case-sensitive string.
                if (metadata.FieldType == "ComboBoxFieldLookUp")
                {
                    // Each pair's first item is the displayed value and its second item is the
                    // key.
                    var values = _customSqlRepository.GetValuePairsWithSQL(metadata.DropDownSQL);
                    // The lookup query returns pairs as (value, key), so the second item becomes
                    // the key.
                    metadata.AllowedValues = values.Select(v => new AllowedValue() {Key = v.Item2, Value = v.Item1 }).ToArray();
                }
                else
                {
                    var values = _customSqlRepository.GetStringsWithSQL(metadata.DropDownSQL);
                    // For other field types, each returned string serves as both key and value.
                    metadata.AllowedValues = values.Select(s => new AllowedValue() { Key = s, Value = s }).ToArray();
                }
                
            }
            catch (Exception e)
            {
                // Only the original message is carried over. The original exception is not
                // attached as an inner exception.
                throw new Exception($"Failed to get a list of allowed values for the field '{metadata.Name}'. Error: {e.Message}.");
            }

            // The passed object is filled in and returned, so the caller's instance is changed.
            return metadata;
        }

		/// <summary>
		/// Removes columns tied to entities the user cannot read. Folder ids also need attachment
		/// access on this entity, and the release count columns are checked only for releases.
		/// </summary>
		private void RemoveFieldsToWhichThereAreNoAccessRights(EntityCode entityCode, List<Metadata> fields)
		{
		    // This check uses both Read and Attachment access types for the grid's own entity and
		    // decides only whether FolderId is removed.
		    if (!_securityProvider.HasAccess(entityCode, AccessType.Read, AccessType.Attachment))
		    {
		        fields.RemoveAll(x => string.Equals(x.Name, "FolderId", StringComparison.CurrentCultureIgnoreCase));
		    }
            
			// The project plan count columns are checked for every entity code, not only releases.
			if (!_securityProvider.HasAccess(EntityCode.ProjectPlans, AccessType.Read))
			{
				fields.RemoveAll(x => string.Equals(x.Name, "NbrProjectPlans", StringComparison.CurrentCultureIgnoreCase));
			}

			if (!_securityProvider.HasAccess(EntityCode.ProjectPlanTasks, AccessType.Read))
			{
				fields.RemoveAll(x => string.Equals(x.Name, "NbrProjectPlanTasks", StringComparison.CurrentCultureIgnoreCase));
			}

			if (entityCode == EntityCode.Releases)
			{
				// All removals here ignore case, so "nbrdefects" is removed as well.
				if (!_securityProvider.HasAccess(EntityCode.Bugs, AccessType.Read))
                {
                    fields.RemoveAll(x => string.Equals(x.Name, "NbrDefects", StringComparison.CurrentCultureIgnoreCase));
                }

				if (!_securityProvider.HasAccess(EntityCode.Tests, AccessType.Read))
				{
					fields.RemoveAll(x => string.Equals(x.Name, "NbrLinkedTests", StringComparison.CurrentCultureIgnoreCase));
					fields.RemoveAll(x => string.Equals(x.Name, "NbrTests", StringComparison.CurrentCultureIgnoreCase));
                }
				
                if (!_securityProvider.HasAccess(EntityCode.Tasks, AccessType.Read))
				{
					fields.RemoveAll(x => string.Equals(x.Name, "NbrQuickTasks", StringComparison.CurrentCultureIgnoreCase));
                }
				
                if (!_securityProvider.HasAccess(EntityCode.FunctionalSpecs, AccessType.Read))
				{
					fields.RemoveAll(x => string.Equals(x.Name, "NbrRequirements", StringComparison.CurrentCultureIgnoreCase));
                }

                if (!_securityProvider.HasAccess(EntityCode.TestSets, AccessType.Read))
				{
					fields.RemoveAll(x => string.Equals(x.Name, "NbrTestSets", StringComparison.CurrentCultureIgnoreCase));
                }
			}
		}

		/// <summary>
		/// The width depends on the name, ignoring case; names not listed get 50.
		/// </summary>
		private int GetDefaultDisplayWidthForField(string fieldName)
		{
			// Lower-casing makes the lookup ignore case. For example, "BugId" gives 65,
			// "NbrLinkedBugs" gives 40, and a list link column such as "NbrLinked" plus a type
			// code falls to the default of 50.
			switch (fieldName.ToLower())
			{
				case "nbrnotes":
				case "nbrfiles":
				case "nbrtests":
				case "nbrlinkedtests":
				case "nbrlinkedreleases":
				case "nbrlinkedtestsets":
				case "nbrlinkedfunctionalspecs":
				case "nbrlinkedprojecttasks":
				case "nbrlinkedtestconfigurations":
				case "nbrlinkedbugs":
					return 40;
				case "nbriterations":
				case "teammember":
					return 145;
				case "bugid":
				case "attachmentid":
				case "configid":
				case "contactid":
				case "folderid":
				case "functspecid":
				case "taskid":
				case "testcaseid":
				case "testrunid":
				case "testsetid":
				case "teststepid":
				case "fkid":
                case "hrsworked":
					return 65;
				case "nbrbuilds":
				case "esthrsremaining":
				case "listdataseparatedby":
					return 140;
				case "title":
				case "fullreleasenamewithfolder":
				case "configurationname":
				case "releasename":
				case "hostname":
				case "listname":
				case "listcaption":
				case "listbehaviorsstring":
				case "projname":
					return 250;
				case "statuscode":
				case "assignedtoname":
				case "severitycode":
				case "prioritycode":
				case "ownername":
				case "foldername":
				case "operatingsystem":
				case "browser":
				case "resolution":
				case "hostconfiguration":
				case "openedbyname":
				case "os":
				case "agents":
				case "description":
					return 130;
				case "esthrs":
				case "acthrs":
				case "pctcomplete":
				case "projectedvariancehrs":
				case "projectedvariancepct":
				case "nbrdefects":
				case "nbrquicktasks":
				case "isactive":
					return 100;
				case "nbrrequirements":
				case "nbrtestsets":
				case "dateopened":
				case "estfinish":
				case "eststart":
                case "dateworked":
                    return 120;
				default:
					return 50;
			}
		}

		
	}
}
