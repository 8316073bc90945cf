/*
 * Manages custom field definitions and keeps the grid metadata and lookup tables that display them
 * in step. Reads resolve the custom field group from the request context and memoise results per
 * instance in _cachedFields, while lookup-style reads run caller-supplied SQL after request tokens
 * are substituted and shape the rows into Combobox lists or trees. Adds and updates persist
 * through the decorated base manager first, then write lookup values through the validation
 * manager, then rewrite the matching CustomN grid rows for every affected project. Some paths
 * temporarily change ProjId and FKId on the shared request context and restore them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Contracts;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using System.DirectoryServices;
using ZALNETIA.Common.Extensions;
using System.Data;
using System.Data.SqlClient;
using AutoMapper;
using System.Text;
using ServiceStack.Text;
using ZALNETIA.Core.Contracts.Business;
using System.Reflection;
using System.Globalization;

namespace ZALNETIA.Core.Manager
{
	public class CustomFieldManager : ManagerDecoratorBase<CustomField, int>, ICustomFieldManager
	{
		/// <summary>
		/// Per-instance memo of field lists keyed by entity code, group and query shape. Add,
		/// update and delete in this class never clear it, so this instance keeps returning the
		/// cached list for a key once it is stored.
		/// </summary>
		private readonly IDictionary<string, IEnumerable<CustomField>> _cachedFields = new Dictionary<string, IEnumerable<CustomField>>();

		readonly ICustomFieldRepository _customFieldRepository;
		readonly ICustomSQLRepository _customSqlRepository;
		readonly IGlobalSettingsProvider _settingsProvider;
		readonly ITestRunsRepository _testRunsRepository;
		readonly IDomainMapper _mapper;
		readonly IValidationManager _validationManager;
		readonly IProjectRepository _projectRepository;
		readonly IFieldsParamsFactory _fieldsParamsFactory;
		readonly IMetadataRepository _metadataRepository;
		readonly IQuickFormRepository _quickFormRepository;
		readonly IDynamicManagerFactory _dynamicManagerFactory;
		readonly ICustomFieldValuesManager _customFieldValuesManager;
		readonly IDropdownSqlHelper _dropdownSqlHelper;
		readonly ILorbevelRequestContext _lorbevelRequestContext;

		/// <summary>
		/// Only the request context goes through CheckNullDependency; every other dependency is
		/// stored as given.
		/// </summary>
		public CustomFieldManager(IManagerContract<CustomField, int> baseManager,
			ILorbevelRequestContext lorbevelRequestContext,
			ICustomFieldRepository customFieldRepository,
			ICustomSQLRepository customSqlRepository,
			IGlobalSettingsProvider settingsProvider,
			ITestRunsRepository testRunsRepository,
			IDomainMapper mapper,
			IValidationManager validationManager,
			IProjectRepository projectRepository,
			IFieldsParamsFactory fieldsParamsFactory,
			IMetadataRepository metadataRepository,
			IQuickFormRepository quickFormRepository,
			IDynamicManagerFactory dynamicManagerFactory,
			ICustomFieldValuesManager customFieldValuesManager,
			IDropdownSqlHelper dropdownSqlHelper) : base(baseManager)
		{
			this._customFieldRepository = customFieldRepository;
			this._lorbevelRequestContext = lorbevelRequestContext.CheckNullDependency();
			this._customSqlRepository = customSqlRepository;
			this._settingsProvider = settingsProvider;
			this._testRunsRepository = testRunsRepository;
			this._mapper = mapper;
			this._validationManager = validationManager;
			this._projectRepository = projectRepository;
			this._fieldsParamsFactory = fieldsParamsFactory;
			this._metadataRepository = metadataRepository;
			this._quickFormRepository = quickFormRepository;
			this._dynamicManagerFactory = dynamicManagerFactory;
			this._customFieldValuesManager = customFieldValuesManager;
			this._dropdownSqlHelper = dropdownSqlHelper;
		}

		/// <summary>
		/// Supplies no filter expression to the base manager.
		/// </summary>
		protected override Expression<Func<CustomField, bool>> Filter
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Gets all Custom Fields for given TEntity which must be a type that implements IEntity.
		/// </summary>
		/// <typeparam name="TEntity"></typeparam>
		/// <returns></returns>
		public IEnumerable<CustomField> GetCustomFields<TEntity>(IPagingParams pagingParams = null,
			List<ISortingParams<CustomField>> sorting = null) where TEntity : IEntity
		{
			// Resolves the entity code from the type parameter, so results share the same cache
			// entries as the EntityCode overload.
			return this.GetCustomFieldsByEntity(EntityExtension.GetEntityCode<TEntity>(), pagingParams, sorting);
		}
		/// <summary>
		/// Gets all Custom Fields for given Entity Code.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<CustomField> GetCustomFields(EntityCode entityCode,
			IPagingParams pagingParams = null, List<ISortingParams<CustomField>> sorting = null)
		{
			return this.GetCustomFieldsByEntity(entityCode, pagingParams, sorting);
		}
		/// <summary>
		/// Gets all Custom Fields for given Entity Code and Custom Field Group ListTypeConf.ListTypeCode.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<CustomField> GetCustomFieldsForLists(string listTypeCode)
		{
			return this.GetCustomFieldsByListTypeCode(listTypeCode);
		}

		///<summary>
		/// Gets values for Follow up Custom fields
		///</summary>
		///<param name="entityCode">ID of the entity</param>
		///<param name="colName">value of ProjectFieldDefinitions.FieldName</param>
		///<returns></returns>
		public IEnumerable<Combobox> GetFieldBasedValues(EntityCode entityCode, string colName, int projId)
		{
			return _customFieldRepository.GetFieldBasedValues(entityCode, colName, projId);
		}

		///<summary>
		/// Gets values for Follow up Custom fields
		///</summary>
		///<param name="listTypeCode">ID of the list type code</param>
		///<param name="colName">value of ProjectFieldDefinitions.FieldName</param>
		///<returns></returns>
		public IEnumerable<Combobox> GetFieldBasedValuesForLists(string listTypeCode, string colName, int projId)
		{
			return _customFieldRepository.GetFieldBasedValuesForLists(listTypeCode, colName, projId);
		}

		/// <summary>
		/// Calls the repository's GetCollection directly, not the base manager's GetCollection, and
		/// passes the projection and paging through unchanged.
		/// </summary>
		public IEnumerable<CustomField> GetCollectionWithoutBizLogic(Expression<Func<CustomField, bool>> whereExpression, 
			IPagingParams queryParams,
			IEnumerable<ISortingParams<CustomField>> sorting, 
			IEnumerable<IFieldParam<CustomField>> selectFields)
		{
			return this._customFieldRepository.GetCollection(whereExpression, queryParams, sorting, selectFields);
		}

		/// <summary>
		/// Gets values for Custom Fields LookupName.
		/// Does not check Lookups caption/language...
		/// Uses Linq Distinct on values.
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public IEnumerable<Combobox> GetLookUpValues(string sql)
		{
			// Duplicates are dropped only when both Value and Caption match an existing entry, so
			// one value with two different captions yields two items.
			var result = new List<Combobox>();

			// Blank SQL returns an empty list without touching the database.
			if (string.IsNullOrWhiteSpace(sql))
			{
				return result;
			}

			// Request tokens must be substituted before execution, because the SQL may refer to
			// the current project, department, user or entity.
			sql = this.ConvertSqlTokens(sql);

			#region Execution Now

			_customSqlRepository.RunSqlAndDoActionForRows(
				sql,
				(Dictionary<string, object> row, Dictionary<string, Type> columns) =>
				{
					// With a single column, the value doubles as the caption; for example, a row
					// holding Red gives Value Red and Caption Red.
					if (row.Count == 1)
					{
						var val = row.ElementAt(0).Value.ToString();
						if (!result.Any(x => x.Value == val && x.Caption == val))
						{
							result.Add(new Combobox
							{
								Value = val,
								Caption = val
							});
						}
					}
					else if (row.Count > 1)
					{
						string val = row.ElementAt(0).Value.ToString();
						string label = row.ElementAt(1).Value.ToString();
						if (!result.Any(x => x.Value == val && x.Caption == label))
						{
							result.Add(new Combobox
							{
								Value = val,
								Caption = label
							});
						}
					}
				},
				null);

			#endregion

			return result;
		}

		#region GetSubLookUpValues

		/// <summary>
		/// Builds a tree from rows that have paired CodeN/DescN columns. For example, row (Code1 A,
		/// Desc1 Alpha, Code2 B, Desc2 Beta) creates node A with child B, and a later row (A,
		/// Alpha, C, Gamma) reuses A and adds C as a sibling of B.
		/// </summary>
		public IEnumerable<Combobox> GetSubLookUpValues(string sql)
		{
			var result = new List<Combobox>();

			if (string.IsNullOrWhiteSpace(sql))
			{
				return result; 
			}

			sql = this.ConvertSqlTokens(sql);

			_customSqlRepository.RunSqlAndDoActionForRows(
				sql,
				(Dictionary<string, object> row, Dictionary<string, Type> columns) =>
				{
					// The level counter restarts at 1 for every row, and resultList starts at the
					// root so that each row descends from the top.
					int number = 1;
					var resultList = result;

					// Descent stops at the first level where either the CodeN or the DescN column
					// is absent.
					while (row.ContainsKey(string.Format(@"Code{0}", number))
						&& row.ContainsKey(string.Format(@"Desc{0}", number)))
					{
						string key = row[string.Format(@"Code{0}", number)].ToString();
						// A blank code ends processing of this row only; deeper levels are
						// skipped, and nodes already added for the row remain.
						if (string.IsNullOrWhiteSpace(key))
						{
							return;
						}
						string value = row[string.Format(@"Desc{0}", number)].ToString();

						// Nodes are matched on code alone within one parent, so a reused node
						// keeps the caption from the first row that created it.
						var t1 = resultList.FirstOrDefault(x => x.Value == key);

						if (t1 == null)
						{
							t1 = new Combobox { Value = key, Caption = value, Items = new List<Combobox>() };
							resultList.Add(t1);
						}

						number++;
						// Moving into the child's Items makes the next pair of columns attach one
						// level deeper.
						resultList = t1.Items;
					}
				},
				null); 

			return result;
		}

		#endregion

		#region GetSubLookUpLastNodeValue

		/// <summary>
		/// Searches every level of every row for a code equal to value, and returns null when the
		/// SQL is blank or nothing matches.
		/// </summary>
		public Combobox GetSubLookUpLastNodeValue(string sql, string value)
		{
			Combobox result = null;

			if (string.IsNullOrWhiteSpace(sql))
			{
				return result;
			}

			sql = this.ConvertSqlTokens(sql);

			_customSqlRepository.RunSqlAndDoActionForRows(
				sql,
				(Dictionary<string, object> row, Dictionary<string, Type> columns) =>
				{
					int number = 1;

					while (row.ContainsKey(string.Format(@"Code{0}", number))
						&& row.ContainsKey(string.Format(@"Desc{0}", number)))
					{
						string code = row[string.Format(@"Code{0}", number)].ToString();
						if (string.IsNullOrWhiteSpace(code))
						{
							// A blank code stops scanning the remaining levels of this row.
							return;
						}

						// The comparison is ordinal and case-sensitive, and a later match replaces
						// an earlier one, so the last matching row and level wins.
						if (code == value)
						{
							var sb = new StringBuilder();

							// The caption is the path of descriptions down to the matched level; a
							// match at level 2 with Desc1 Alpha and Desc2 Beta gives Alpha/Beta.
							for (int i = 1; i <= number; i++)
							{
								if (i != 1)
								{
									sb.Append(@"/");
								}
								sb.Append(row[string.Format(@"Desc{0}", i)].ToString());
							}

							result = new Combobox
							{
								Value = code,
								Caption = sb.ToString()
							};
						}

						number++;
					}

				},
				null); 

			return result;
		}

		#endregion

		/// <summary>
		/// Supplies the current request values to the string extension that rewrites tokens; names
		/// are matched case-insensitively, so projid and ProjId are treated alike.
		/// </summary>
		private string ConvertSqlTokens(string sql)
		{
			if (string.IsNullOrEmpty(sql))
			{
				return sql;
			}

			var tokens = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase)
				{
					{ "ProjId", _lorbevelRequestContext.ProjId.ToString() },
					{ "AppCode", _settingsProvider.AppCode },
					{ "DeptId", _lorbevelRequestContext.DeptId.ToString() },
					{ "UserId", _lorbevelRequestContext.UserId.ToString() },
					{ "EntityCode", _lorbevelRequestContext.EntityCode.ToString() },
					{ "ListTypeCode", _lorbevelRequestContext.ListTypeCode }
				};

			return sql.ConvertSqlTokens(tokens);
		}

		#region Add methods

		/// <summary>
		/// Defaults mean not cloned, no custom SQL, grids updated, and no target screen or field.
		/// </summary>
		public CustomField AddCustomField(CustomField entity)
		{
			return AddCustomField(entity, false, string.Empty, true, string.Empty, string.Empty);
		}

		public CustomField AddCustomField(CustomField entity, bool isCloned, string customSql, bool isUpdateGrids, string targetScreen, string targetField)
		{
			// The base Add runs first because the returned entity supplies the LookupName and
			// GroupId used by the lookup and grid steps.
			var customField = base.Add(entity);

			#region Add LookUp Values for Lookup Types

			if ((entity.FieldType == "Look Up")
				|| (entity.FieldType == "Multiselect"))
			{
				// Cloned fields skip the whole lookup step, so no lookup values are cleaned or
				// created for them.
				if (!isCloned)
				{
					var lookupValues = new List<string>();

					var _values = entity.Values;

					if (!string.IsNullOrWhiteSpace(_values))
					{
						// Normalises the three newline forms to a plain newline before splitting;
						// for example, Red\r\nBlue\\nGreen becomes Red, Blue and Green. Empty
						// entries are dropped, but lines holding only spaces are kept.
						_values = _values.Replace("&#xA;", "\n");
						_values = _values.Replace("\r\n", "\n");
						_values = _values.Replace("\\n", "\n");

						lookupValues.AddRange(_values.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
					}

					var desc = _validationManager.BuildLookupDesc(entity.EntityCode, entity.Name);

					// Existing lookups for the group and lookup name are cleaned before the header
					// and its values are written, so a new field starts from the supplied values
					// only.
					_validationManager.CleanupLookups(customField.GroupId, customField.LookupName);

					_validationManager.AddOrUpdateLookUps(customField.LookupName, customField.GroupId, desc, _settingsProvider.AppCode);
					_validationManager.AddOrUpdateLookUpValues(customField.LookupName, customField.GroupId, _settingsProvider.AppCode, lookupValues, entity.SortValues);
				}
			}

			#endregion

			#region Update grids

			if (isUpdateGrids)
			{
				// Depending on the entity, this yields every project in the department or only the
				// current project, and each one gets its own grid update.
				var projIds = GetProjIds();

				foreach (var projId in projIds)
				{
					UpdateGrids(customField, true, projId, customSql, targetScreen, targetField);
				}
			}

			#endregion

			return customField;
		}
		#endregion

		/// <summary>
		/// Grid rows are removed only for field numbers above 10, and only in the request's current
		/// project, before the field record is removed.
		/// </summary>
		public void DeleteCustomField(CustomField customField)
		{
			#region Delete grid entries

			if (customField.Number > 10)
			{
				var projId = this._lorbevelRequestContext.ProjId;
				this.DeleteGridsForCustomFieldByNumber(projId, customField.EntityCode, customField.Number);
			}

			#endregion

			Remove(customField.Id);

		}

		public CustomField UpdateCustomField(CustomField entity)
		{
			return UpdateCustomField(entity, string.Empty, string.Empty, string.Empty);
		}

		public CustomField UpdateCustomField(CustomField entity, string customSql, string targetScreen, string targetField)
		{
			#region Delete FieldBasedValues
			// For Field Look Up, stored field-based values are deleted before the update, using
			// the Number of the stored record read here rather than the incoming entity.
			if (entity.FieldType == "Field Look Up")
			{
				var originalCustomField = Get(entity.Id);
				// Follow is stored under FollowUps; the comparison ignores case, so follow maps
				// too.
				var entityCode = string.Equals(entity.EntityCode, EntityCode.Follow.ToString(), StringComparison.CurrentCultureIgnoreCase)
					? EntityCode.FollowUps.ToString()
					: entity.EntityCode;
				var customFieldName = string.Format(@"Custom{0}", originalCustomField.Number);
				_customFieldRepository.DeleteFieldBasedValues(entityCode, customFieldName, originalCustomField.Number);
			}
			#endregion

			// The lookup and grid steps below use the updated entity returned by Update, not the
			// input.
			var customField = Update(entity);

			#region Update LookUp Values for Lookup Types

			if ((entity.FieldType == "Look Up")
				|| (entity.FieldType == "Multiselect"))
			{
				// Unlike add, no cleanup runs, so the lookup header is always refreshed and
				// existing values are kept.
				var desc = _validationManager.BuildLookupDesc(entity.EntityCode, entity.Name);

				_validationManager.AddOrUpdateLookUps(customField.LookupName, customField.GroupId, desc, _settingsProvider.AppCode);

				// Blank Values leaves the stored lookup values untouched rather than clearing
				// them.
				if (!string.IsNullOrWhiteSpace(entity.Values))
				{
					var lookupValues = new List<string>();

					var _values = entity.Values;

					_values = _values.Replace("&#xA;", "\n");
					_values = _values.Replace("\r\n", "\n");
					_values = _values.Replace("\\n", "\n");

					lookupValues.AddRange(_values.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));

					_validationManager.AddOrUpdateLookUpValues(customField.LookupName, customField.GroupId, _settingsProvider.AppCode, lookupValues, entity.SortValues);
				}
			}

			#endregion

			#region Update grids for changes from field editing dialog

			// Grids are always rewritten on update, with isAddField false, so the grouping and
			// quick-edit defaults used on add are not re-applied.
			var projIds = GetProjIds();

			foreach (var projId in projIds)
			{
				UpdateGrids(customField, false, projId, customSql, targetScreen, targetField);
			}

			#endregion

			return customField;
		}

		#region private

		/// <summary>
		/// Returns an empty list when the request context reports group -1. Otherwise the result is
		/// cached under a key that also includes paging and sorting, so the same entity with a
		/// different page gets a separate entry.
		/// </summary>
		private IEnumerable<CustomField> GetCustomFieldsByEntity(EntityCode entityCode,
			IPagingParams pagingParams = null, List<ISortingParams<CustomField>> sorting = null)
		{
			int groupId = _lorbevelRequestContext.GetCustomFieldGroupId();
			if (groupId == -1)
				return new List<CustomField>().AsEnumerable();

			string entityCodeString = entityCode.ToString();

			// For example, entity Tasks in group 5 with no paging or sorting gives the key
			// Tasks;5;;; because the null arguments format as empty text.
			string key = string.Format("{0};{1};{2};{3};{4}"
				, entityCodeString
				, groupId
				, pagingParams == null ? null : pagingParams.Limit
				, pagingParams == null ? null : pagingParams.Offset
				, sorting == null ? null : string.Join(",", sorting.Select(x => string.Format("{0},{1}", (Expression<Func<CustomField, object>>)x.Key, x.Ascending)) ?? new List<string>())
				);
			if (_cachedFields.ContainsKey(key))
				return _cachedFields[key];

			// Test fields come from the JSON definition stored on the test run named by the
			// request FKId, not from the custom field repository. They are only available while
			// the request itself is on a Test entity.
			if (entityCode.Equals(EntityCode.Test))
			{
				if (_lorbevelRequestContext.EntityCode == EntityCode.Test && _lorbevelRequestContext.FKId != null)
				{
					var testRun = this._testRunsRepository.Get(_lorbevelRequestContext.FKId.Value);

					if (testRun != null && testRun.CustomFieldsDefinition != null)
					{

						// The stored JSON is deserialised with ServiceStack and each definition is
						// mapped to a CustomField.
						var cfs = JsonSerializer.DeserializeFromString<TestRunCustomFieldDefinition[]>(testRun.CustomFieldsDefinition)
							.Select(this._mapper.Map<TestRunCustomFieldDefinition, CustomField>)
							.ToList();

						if (cfs.Any())
						{
							foreach (var cf in cfs)
							{
								// The group is forced to the test run's project so that these
								// fields look like project fields to callers.
								cf.GroupId = testRun.ProjectId;
							}
							// Only a non-empty list is cached; a missing run or an empty
							// definition leaves the key unset, so the next call tries again.
							_cachedFields[key] = cfs;
						}
					}
				}
			}
			else
			{
				_cachedFields[key] = _customFieldRepository.GetCollection(x => x.EntityCode == entityCodeString
				&& x.GroupId == groupId, pagingParams, sorting);
			}

			// This check matters only on the Test path, where nothing may have been cached, and it
			// returns an empty list in that case.
			if (!_cachedFields.ContainsKey(key))
			{
				IEnumerable<CustomField> a = new List<CustomField>();
				return a;
			}
			return _cachedFields[key];
		}

		/// <summary>
		/// List fields are stored under the entity code List- followed by the list type code. The
		/// cache key appends the group directly, so code ABC in group 5 gives List-ABC5.
		/// </summary>
		private IEnumerable<CustomField> GetCustomFieldsByListTypeCode(string listTypeCode)
		{
			int groupId = _lorbevelRequestContext.GetCustomFieldGroupId();
			if (groupId == -1)
				return new List<CustomField>().AsEnumerable();

			string entityCodeString = string.Format(@"{0}-", EntityCode.List) + listTypeCode;

			string key = entityCodeString + groupId.ToString();

			if (_cachedFields.ContainsKey(key))
				return _cachedFields[key];

			// Goes through the base manager's GetCollection with no paging, so the whole set is
			// cached.
			_cachedFields[key] =
				this.GetCollection(
					cf => cf.EntityCode == entityCodeString && cf.GroupId == groupId);

			if (!_cachedFields.ContainsKey(key))
			{
				IEnumerable<CustomField> a = new List<CustomField>();
				return a;
			}
			return _cachedFields[key];
		}

		/// <summary>
		/// Gets list of projects we are going to update grids for
		/// </summary>
		/// <returns></returns>
		private List<int> GetProjIds()
		{
			var projIds = new List<int>();

			// Department-level entities affect every project in the current department; the query
			// fetches only project Ids.
			if (_lorbevelRequestContext.EntityCode.IsDeptSpecificEntity())  //Dept. set up entity
			{
				var deptId = _lorbevelRequestContext.DeptId;

				var projects = _projectRepository.GetCollection(x => x.DeptId == deptId, null,
					null , _fieldsParamsFactory.CreateFieldsParams<Project>(x => x.Id));

				var ids = projects.Select(x => x.Id);

				projIds.AddRange(ids);
			}
			else //Project set up entity
			{
				// Any other entity affects only the request's current project.
				projIds.Add(_lorbevelRequestContext.ProjId);
			}

			return projIds;
		}

		#region grids

		/// <summary>
		/// Rewrites every grid metadata row named CustomN for the field in one project, across the
		/// entity form and its related quick forms, and then backfills values for renamed Yes / No
		/// fields. isAddField enables the defaults that apply only when a field is first created.
		/// </summary>
		void UpdateGrids(CustomField customField, bool isAddField, int projId, string customSql, string targetScreen, string targetField)
		{
			#region Check if grids for custom field exist

			// For numbers above 10, a missing base grid row (user 0) triggers removal of any
			// partial rows and recreation from the Custom1 templates, which ensures the lookup
			// below finds rows to update.
			if (customField.Number > 10 && GetGridForCustomFieldByNumber(projId, customField.EntityCode, customField.Number) == null)
			{
				DeleteGridsForCustomFieldByNumber(projId, customField.EntityCode, customField.Number);

				AddGridsForCustomFieldByNumber(projId, customField.EntityCode, customField.Number);
			}

			#endregion

			#region Update dropdown sql
			var dropDownSql = _dropdownSqlHelper.GetDropDownSql(customField, projId, customSql);


			#endregion

			#region Update grids

			var fieldType = GetGridDataType(customField.FieldType, customField.FieldSize);

			var gridsForUpdateFieldName = string.Format(@"Custom{0}", customField.Number);

			var formNames = GetFormNamesForUpdateOfGrid(customField.EntityCode);

			var gridsForUpateCollection = this._metadataRepository.GetCollection(
				x => (formNames.Contains(x.EntityCode))
					&& (x.Name == gridsForUpdateFieldName)
					&& x.ProjectId == projId, null, null, null);

			var targetScreenId = 0;
			// For Field Look Up with both a target screen and a target field, the dropdown SQL is
			// rebuilt from the target base grid. If that grid is not found, the Id stays 0 and the
			// SQL is built for 0.
			if (string.Equals(customField.FieldType, @"Field Look Up", StringComparison.CurrentCultureIgnoreCase)
				&& (!string.IsNullOrWhiteSpace(targetScreen) && (!string.IsNullOrWhiteSpace(targetField))))
			{
				var targetGrid = _dropdownSqlHelper.GetBaseGrid(targetScreen, targetField, projId, _lorbevelRequestContext.DeptId);
				targetScreenId = targetGrid != null ? targetGrid.Id : 0;
				dropDownSql = _dropdownSqlHelper.CreateDropDownSqlForBaseGrid(targetScreenId);
			}

			foreach (var gridsForUpdate in gridsForUpateCollection)
			{
				//Set grid as required or not required as custom field
				gridsForUpdate.IsRequired = customField.IsRequired;
				gridsForUpdate.FieldType = fieldType.ToString();
				gridsForUpdate.IntFieldType = (int)fieldType;

				//Update col width
				gridsForUpdate.ColWidth = customField.FieldSize;

				//Update caption
				gridsForUpdate.Caption = customField.Name.Replace("'", "''");

				//Set IsInternalUseOnly to false.
				gridsForUpdate.IsInternalUseOnly = false;

				//Set new dropdown sql
				gridsForUpdate.DropDownSQL = dropDownSql;

				#region set grid as groupable
				// Grouping is switched on only when adding a field of size 100 or less; it is
				// never switched off here.
				if (customField.FieldSize < 101 & isAddField)
				{
					gridsForUpdate.AllowGrouping = true;
				}
				#endregion

				#region set 'based on grid' properties
				if (string.Equals(customField.FieldType, @"Field Look Up", StringComparison.CurrentCultureIgnoreCase))
				{
					gridsForUpdate.BasedOnGridId = targetScreenId;
					gridsForUpdate.IsFieldBasedChoiceList = true;
					gridsForUpdate.IsDetailedLinkVisible = true;
				}
				else
				{
					gridsForUpdate.BasedOnGridId = 0;
					gridsForUpdate.IsFieldBasedChoiceList = false;
					gridsForUpdate.IsDetailedLinkVisible = false;
				}
				#endregion

				#region  Update column visibility
				// Visibility is only ever turned on, for sizes below 100, so a field that grows to
				// 100 or more keeps its previous visibility.
				if (customField.FieldSize < 100)
				{
					gridsForUpdate.IsColVisible = true;
				}
				#endregion

				#region Default Columns Visible for Quick Edit
				if (isAddField)
				{
					gridsForUpdate.IsColVisibleQuickEdit = true;
				}
				#endregion

				#region update all other fields to their defaults as Custom Fields do not support those.

				// These columns are reset on every update because custom fields do not carry their
				// own values for them.
				gridsForUpdate.QuickEditSection = string.Empty;
				gridsForUpdate.DefaultValue = string.Empty;
				gridsForUpdate.Formula = string.Empty;
				gridsForUpdate.ListTypeCode = string.Empty;
				gridsForUpdate.DBConnection = "LOCAL";
				gridsForUpdate.ColDescription = string.Empty;

				#endregion

				this._metadataRepository.Update(gridsForUpdate);
			}
			#endregion

			// Backfill runs only for Yes / No fields whose name differs from the placeholder
			// CustomN. Numbers above 10 are written through the custom field values table, while
			// lower numbers are written on the entity itself.
			if (customField.FieldType == "Yes / No" && customField.Name != string.Format("Custom{0}",customField.Number))
			{
				if (customField.Number > 10)
					UpdateCustomFieldValuesTableForCheckBoxCustomField(projId, customField.EntityCode, customField.Number);
				else
					UpdateEntityTableForCheckBoxCustomField(projId, customField.EntityCode, customField.Number);
			}
		}


		/// <summary>
		/// Matches only the row with UserId 0 and loads only Id and Name, so per-user copies do not
		/// count as existing grids.
		/// </summary>
		Metadata GetGridForCustomFieldByNumber(int projId, string entityCode, int customFieldNumber)
		{
			var colName = string.Format(@"Custom{0}", customFieldNumber);

			var metadata = this._metadataRepository.GetCollection(x => x.EntityCode == entityCode
				&& x.ProjectId == projId
				&& x.Name == colName
				&& x.UserId == 0, null, null, this._fieldsParamsFactory.CreateFieldsParams<Metadata>(x => x.Id, x => x.Name)).FirstOrDefault();

			return metadata;
		}

		/// <summary>
		/// Deletes grids for CustomField
		/// </summary>
		/// <param name="entityCode"></param>
		/// <param name="customFieldNbr"></param>
		void DeleteGridsForCustomFieldByNumber(int projId, string entityCode, int customFieldNbr)
		{

			// Uses the table-based form list, which can differ from the list used by UpdateGrids.
			var formNames = GetFormNames(entityCode);

			var colName = string.Format(@"Custom{0}", customFieldNbr);

			// Every user's row is removed, one call per Id, because only Id and Name are loaded.
			var gridsIds = this._metadataRepository.GetCollection(x => x.ProjectId == projId
				&& formNames.Contains(x.EntityCode)
				&& x.Name == colName
				, null, null,
			this._fieldsParamsFactory.CreateFieldsParams<Metadata>(x => x.Id, x => x.Name)).Select(x => x.Id).ToArray();

			if (gridsIds.Any())
			{
				foreach (var id in gridsIds)
				{
					this._metadataRepository.Remove(id);
				}
			}
		}

		/// <summary>
		/// Clones each Custom1 row, for every form and user it exists for, into a new CustomN row
		/// for the project. If there are no Custom1 rows, nothing is added.
		/// </summary>
		void AddGridsForCustomFieldByNumber(int projId, string entityCode, int customFieldNbr)
		{
			var formNames = GetFormNames(entityCode);

			var metadataGrd1 = this._metadataRepository.GetCollection(x => x.ProjectId == projId
				&& formNames.Contains(x.EntityCode)
				&& x.Name == "Custom1", null, null, null).ToList();


			foreach (var metadata in metadataGrd1)

				this._metadataRepository.Add(new Metadata
				{
					UserId = metadata.UserId,
					EntityCode = metadata.EntityCode,
					GridName = @"grd",
					QuickEditSection = string.Empty,
					//Default values
					ColNbr = (short)(customFieldNbr + 22),
					ColNbrQuickEdit = (short)customFieldNbr,
					Name = string.Format(@"Custom{0}", customFieldNbr),
					Caption = string.Format(@"Custom{0}", customFieldNbr),
					ColWidth = Convert.ToInt16(100),
					FieldType = FieldTypes.Text.ToString(),
					IntFieldType = (int) FieldTypes.Text,
					IsColLocked = false,
					IsColVisible = false,
					IsColVisibleQuickEdit = true,
					IsRequired = false,
					DropDownSQL = null,
					RowHeight = Convert.ToInt16(300),
					MinValue = Decimal.Zero,
					MaxValue = Decimal.Zero,
					DefaultValue = string.Empty,
					Formula = string.Empty,
					ListTypeCode = string.Empty,
					IsFieldBasedChoiceList = false,
					BasedOnGridId = 0,
					IsDetailedLinkVisible = false,
					DBConnection = "LOCAL",
					ColDescription = string.Empty,

					//Set related for same entiy diffrent project types
					AllowGrouping = metadata.AllowGrouping,
						DisplayWidthPx = metadata.DisplayWidthPx,
						IsInternalUseOnly = metadata.IsInternalUseOnly,
						RptColWidth = metadata.RptColWidth,
						RptColDataType = metadata.RptColDataType,
						SubFormName = metadata.SubFormName,
						ProjectId = projId
				});
		}

		/// <summary>
		/// Maps field type names to grid types by exact, case-sensitive match, and any unknown name
		/// falls back to Text.
		/// </summary>
		FieldTypes GetGridDataType(string customFieldFieldType, int customFieldSize)
		{
			var fieldType = FieldTypes.Text;

			switch (customFieldFieldType)
			{
				case @"Numeric":
					fieldType = FieldTypes.Numeric;
					break;
				case @"Date":
				case @"Date-Flag Overdue Items":
					fieldType = FieldTypes.Date;
					break;
				case @"Text":
				case @"Phone":
				case @"SSN":
					// Size picks the text storage type: 100 or less gives Text, 101 to 255 gives
					// Memo255, and anything larger gives MemoUnlimited, so 200 becomes Memo255.
					if (customFieldSize <= 100)
					{
						fieldType = FieldTypes.Text;
					}
					else if (customFieldSize <= 255)
					{
						fieldType = FieldTypes.Memo255;
					}
					else
					{
						fieldType = FieldTypes.MemoUnlimited;
					}
					break;
				case @"Yes / No":
					fieldType = FieldTypes.Bool;
					break;
				case @"Look Up":
					fieldType = FieldTypes.ComboboxTextMapped;
					break;
				case @"Multiselect":
					fieldType = FieldTypes.MultiSelect;
					break;
				case @"Users-All Users":
					fieldType = FieldTypes.UserCombobox;
					break;
				case @"Users-Project Members":
					fieldType = FieldTypes.ProjectUsers;
					break;
				case @"Field Look Up":
					fieldType = FieldTypes.FixedLookup;
					break;
				case @"SQL Look Up":
					fieldType = FieldTypes.SQLLookup;
					break;
				case @"SQL Look Up Sub":
					fieldType = FieldTypes.SQLLookupSub;
					break;
				default:
					fieldType = FieldTypes.Text;
					break;
			}

			return fieldType;
		}

		/// <summary>
		/// Starts with the entity code (Follow becomes FollowUps) and adds every quick form on the
		/// same table as the entity's AdHoc form that is either that form or a form whose name
		/// starts with User and contains Rpt.
		/// </summary>
		string[] GetFormNamesForUpdateOfGrid(string entityCode)
		{
			var _entityCode = string.Equals(entityCode, EntityCode.Follow.ToString(), StringComparison.CurrentCultureIgnoreCase)
				? EntityCode.FollowUps.ToString()
				: entityCode;
			var formNames = new List<string>() { _entityCode };

			var formNameAdHoc = string.Format(@"{0}AdHoc", _entityCode);

			var tableName = this._quickFormRepository.GetCollection(x => x.FormName == formNameAdHoc, null, null,
				this._fieldsParamsFactory.CreateFieldsParams<QuickForm>(x => x.TableName)).Select(x => x.TableName).FirstOrDefault();

			// Without an AdHoc form, only the entity's own form is updated.
			if (tableName == null)
			{
				return formNames.ToArray();
			}

			var quickFormFormNames = this._quickFormRepository.GetCollection(
				x => (x.FormName == formNameAdHoc || (x.FormName.StartsWith("User") && x.FormName.Contains("Rpt"))) && x.TableName == tableName, null, null,
				this._fieldsParamsFactory.CreateFieldsParams<QuickForm>(x => x.FormName)).Select(x => x.FormName) ?? new List<string>();

			formNames.AddRange(quickFormFormNames);

			return formNames.ToArray();
		}
		#endregion


		//Hot fix
		void UpdateCustomFieldValuesTableForCheckBoxCustomField(int projId, string entityCode, int number)
		{
			// Uses the dynamic manager for the entity to collect every row of the target project,
			// then blanks are filled with No in the matching custom field values rows.
			IDynamicManagerContract dynMgr = this._dynamicManagerFactory.Create(entityCode.ToEntityCode());
			if (dynMgr == null)
			{
				return;
			}

			// The request ProjId is switched so that the dynamic manager reads the target project,
			// and it is put back straight after the read.
			var originalProjId = this._lorbevelRequestContext.ProjId;
			this._lorbevelRequestContext.ProjId = projId;

			var entities = dynMgr.GetCollection(null);

			//restore ProjId new way
			this._lorbevelRequestContext.ProjId = originalProjId;

			if (!entities.Any())
			{
				return;
			}

			var FkIds = entities.Select(x => ((IIdentifiableEntity<int>)x).Id).ToArray();
			// Custom field values for ProjectTasks are stored under the Tasks entity code.
			if (entityCode == "ProjectTasks")
				entityCode = "Tasks";

			var expression = (Expression<Func<CustomFieldValues, bool>>)(x => x.EntityCode == entityCode
			&& FkIds.Contains(x.FKId));

			// Only rows whose CustomN is null or empty are selected, so existing answers are never
			// overwritten.
			expression = expression.And(GetEmptyFieldExpression<CustomFieldValues>(string.Format(@"Custom{0}", number)));


			IEnumerable<CustomFieldValues> cfValues = _customFieldValuesManager.GetCollection(expression);

			if (!cfValues.Any())
			{
				return;
			}

			foreach (var cfv in cfValues)
			{
				// The property is set by name through reflection; if it is missing or read-only,
				// the row is still passed to Update unchanged.
				var property = cfv.GetType().GetProperty(string.Format(@"Custom{0}", number), BindingFlags.Instance | BindingFlags.Public);
				if (null != property && property.CanWrite)
				{
					property.SetValue(cfv, "No", null);
				}

				_customFieldValuesManager.Update(cfv);

			}
		}


		/// <summary>
		/// Fills null or empty CustomN values with No directly on the entity rows of the target
		/// project. ProjId and FKId on the shared request context are both overridden during the
		/// loop and restored at the end.
		/// </summary>
		void UpdateEntityTableForCheckBoxCustomField(int projId, string entityCode, int number)
		{
			IDynamicManagerContract dynMgr = this._dynamicManagerFactory.Create(entityCode.ToEntityCode());

			if (dynMgr == null)
			{
				return;
			}

			var originalProjId = this._lorbevelRequestContext.ProjId;
			var originalFKId = this._lorbevelRequestContext.FKId;

			this._lorbevelRequestContext.ProjId = projId;

			var entityType = entityCode.GetEntityType();

			// The entity type is known only at run time, so the generic filter builder is closed
			// over that type through reflection.
			var expression = (LambdaExpression)GetType().GetMethod("GetEmptyFieldExpression",
					BindingFlags.NonPublic | BindingFlags.Instance)
					.MakeGenericMethod(entityType)
					.Invoke(this, BindingFlags.NonPublic, null, new object[] { string.Format(@"Custom{0}", number) }, CultureInfo.CurrentCulture);

			var entities = dynMgr.GetCollection(expression);

			if (entities.Any())
			{
				foreach (var e in entities)
				{
					var property = e.GetType().GetProperty(string.Format(@"Custom{0}", number), BindingFlags.Instance | BindingFlags.Public);
					if (null != property && property.CanWrite)
					{
						property.SetValue(e, "No", null);
					}

					var idEntity = e as IIdentifiableEntity<int>;

					if (idEntity != null)
					{
						// FKId is set to each entity's Id before its update, so that work running
						// during Update sees the row being saved.
						this._lorbevelRequestContext.FKId = idEntity.Id;
					}

					dynMgr.Update(e);
				}
			}

			//restore contexts
			this._lorbevelRequestContext.ProjId = originalProjId;
			this._lorbevelRequestContext.FKId = originalFKId;
		}

		/// <summary>
		/// Causes redundancy just the grid.Edittype is not set to readonly, if it is we need to update this as well!
		/// Only called for yesno customfield
		/// </summary>
		/// <param name="entityCode"></param>
		/// <returns></returns>
		string[] GetFormNames(string entityCode)
		{

			// Follow also gets FollowUps added after the quick forms, so grids under either code
			// are included.
			var formNames = new List<string>() { entityCode };

			// The comparison ignores case, so tasks still yields View_TasksAdHoc, whereas other
			// codes keep their casing, for example View_BugsAdHoc.
			var tableName = string.Equals(entityCode, EntityCode.Tasks
				.ToString(), StringComparison.CurrentCultureIgnoreCase)
				? @"View_TasksAdHoc" : string.Format(@"View_{0}AdHoc", entityCode);

			var quickFormFormNames = this._quickFormRepository.GetCollection(
				x => x.TableName == tableName, null, null,
			this._fieldsParamsFactory.CreateFieldsParams<QuickForm>(x => x.FormName))
				.Select(x => x.FormName);

			formNames.AddRange(quickFormFormNames);

			if (string.Equals(entityCode, EntityCode.Follow.ToString(), StringComparison.CurrentCultureIgnoreCase))
			{
				formNames.Add(EntityCode.FollowUps.ToString());
			}

			return formNames.ToArray();
		}

		#endregion

		/// <summary>
		/// Builds x =&gt; x.Field == "" | x.Field == null for a property named by fieldName. The
		/// property must be a public string member of T, or Expression.Property or Expression.Equal
		/// throws.
		/// </summary>
		private Expression<Func<T, bool>> GetEmptyFieldExpression<T>(string fieldName)
		{
			var param = Expression.Parameter(typeof(T), @"");
			var customField = Expression.Property(param, fieldName);

			var emptyBody = Expression.Constant(@"", typeof(string));
			var nullBody = Expression.Constant(null, typeof(string));

			Expression emptyEqual = Expression.Equal(customField, emptyBody);
			Expression nullEqual = Expression.Equal(customField, nullBody);

			// Expression.Or on two booleans gives a logical or, which repositories receive as a
			// single predicate.
			var emptyLambda = Expression.Or(emptyEqual, nullEqual); ;
			return Expression.Lambda<Func<T, bool>>(emptyLambda, param);
		}


	}

}
