/*
 * Builds tabular report data and column definitions for one entity type. GetData turns each
 * project's saved filter into a SQL where clause, narrows it by project and release, and loads the
 * matching entities through the manager contract. It then sorts the combined rows in memory with a
 * chain of Queryable OrderBy and ThenBy calls. GetColumns merges per-project form metadata with
 * traceability, special and synthetic note fields, and keeps only field names whose caption and
 * type agree across projects. The form name passed in sets both the metadata lookup key and the
 * shape of the release filter.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ReportEngine.Data.Contracts;
using ReportEngine.Entity;
using ReportEngine.Entity.Enum;
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common.Contracts;

using ZALNETIA.Core.Contracts.Manager.Helpers;

namespace ReportEngine.Data
{
    public class EntityDataProvider<TEntity, TId> : IEntityDataProvider<TEntity, TId>, IEntityDataProvider
        where TEntity : class, IIdentifiableEntity<TId>, IEntity, new()
        where TId : IEquatable<TId>
    {
        private readonly IManagerContract<TEntity, TId> _managerContract;
        /// <summary>
        /// Form name used as the metadata EntityCode key and to pick how release filtering is
        /// written into the where clause.
        /// </summary>
        private readonly string _formName;
        private readonly IMetadataManager _metadataManager;
        private readonly IFilterManager _filterManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private readonly IPreferenceManager _preferenceManager;

        public EntityDataProvider(
            IManagerContract<TEntity, TId> managerContract,
            string formName,
            IMetadataManager metadataManager,
            IFilterManager filterManager,
            IReleaseManager releaseManager,
            IPropertyNameHelper propertyNameHelper,
            IPreferenceManager preferenceManager)
        {
            _managerContract = managerContract;
            _formName = formName;
            _metadataManager = metadataManager;
            _filterManager = filterManager;
            _propertyNameHelper = propertyNameHelper;
            _preferenceManager = preferenceManager;
            _releaseManager = releaseManager;
        }

        /// <summary>
        /// Derived from TEntity on every read, not from the form name, so two providers for one
        /// entity type with different forms share it.
        /// </summary>
        public EntityCode EntityCode
        {
            get { return ZALNETIA.Common.Extensions.EntityExtension.GetEntityCode<TEntity>(); }
        }

        /// <summary>
        /// Retrieve the data associated with the provided parameters.
        /// </summary>
        public IEnumerable<object> GetData(List<int> projectIds, int deptId, int filterId, int releaseId, int userId, List<SortingListItem> sorting)
        {
            // Rows from all projects accumulate here in project order before any sorting is
            // applied.
            var entities = new List<TEntity>();
            var IsProjectSpecific = typeof(TEntity).HasInterface(typeof(IProjectSpecificDomainEntity));
            var type = typeof(TEntity);
            foreach (var projectId in projectIds)
            {
                string whereClause = _filterManager.GetFilterString(filterId, EntityCode.ToString(),
                    projectId, deptId, userId);
                // An empty or blank filter becomes the always-true "1=1" so it can still be
                // wrapped with AND. For example, a project-specific entity in project 5 with no
                // filter ends up with "(ProjId = 5) AND (1=1)".
                if (String.IsNullOrWhiteSpace(whereClause))
                    whereClause = "1=1";
                // Only entities marked project-specific get a ProjId condition; others are loaded
                // only once when no release filter ties them to a project.
                if (IsProjectSpecific)
                    whereClause = string.Format("(ProjId = {1}) AND ({0})", whereClause, projectId);

                // Any value other than AllReleases adds a release condition; NotAssigned and
                // Active stand for sets of release ids and are resolved per project.
                if (releaseId != (int)SpecificReleaseOptions.AllReleases)
                {
                    var specificReleases = new int[] {(int) SpecificReleaseOptions.NotAssigned, (int) SpecificReleaseOptions.Active};
                    var releases = new List<int>();
                    if (specificReleases.Contains(releaseId))
                    {
                        switch (releaseId)
                        {
                            case (int)SpecificReleaseOptions.NotAssigned:
                                releases = _releaseManager
                                    .GetCollection(rel => rel.ProjectId == projectId && !rel.IsActive)
                                    .Select(rel => rel.Id).ToList();
                                break;
                            case (int) SpecificReleaseOptions.Active:
                                releases = _releaseManager
                                    .GetCollection(rel => rel.ProjectId == projectId && rel.IsActive)
                                    .Select(rel => rel.Id).ToList();
                                break;
                            case (int) SpecificReleaseOptions.AllReleases:
                                releases = _releaseManager
                                    .GetCollection(rel => rel.ProjectId == projectId)
                                    .Select(rel => rel.Id).ToList();
                                break;
                            default:
                                throw new ArgumentException("Thou shall not pass!!!");
                        }
                    }
                    else
                    {
                        // A concrete release id is used as is, giving a one-element list such as
                        // [42].
                        releases.Add(releaseId);
                    }

                    // When a project has no releases matching the chosen option, that project is
                    // skipped and nothing is queried for it.
                    if (!releases.Any()) continue;
                    // For example, ids [3, 7] become "3, 7" for the SQL IN lists below.
                    var strReleases = String.Join(", ", releases.Select(rid => rid.ToString()));
                    // The test-runs ad hoc form filters on its own ReleaseId column directly, so
                    // no link-table lookup is needed.
                    if (String.Equals(_formName, "TestRunsAdHoc", StringComparison.CurrentCultureIgnoreCase))
                    {
                        var releaseWhere = String.Format("ReleaseId IN ({0})", strReleases);
                        whereClause = String.Format("({0}) AND ({1})", whereClause, releaseWhere);
                    }
                    else
                    {
                        // Maps the form name to the entity code used in the link table. For
                        // example, "View_TasksAdHoc" becomes "ProjectTasks", "DefectsAdHoc"
                        // becomes "Defects" and "View_Requirements" becomes "Requirements".
                        var entityCode = _formName.Replace("View_TasksAdHoc", "ProjectTasks").Replace("AdHoc", "").Replace("View_", "");
                        List<string> dbColumns;
                        // The Id property is resolved to its database column name. When the helper
                        // reports mapped columns, the first one is used instead.
                        var idDbName = _propertyNameHelper.GetDbPropertyName(type, "Id", out dbColumns);
                        if (dbColumns.Any())
                            idDbName = dbColumns[0];
                        // Keeps items linked to any release whose Id, ParentId or ReleaseId is in
                        // the list, so releases nested under a chosen release also count.
                        var releaseWhere = String.Format(
                            "{0} IN (SELECT FKId FROM View_LinkedItems WHERE ProjId = {3} AND EntityCode = '{1}' AND LinkedEntityCode='Releases' AND LinkedFKId IN (SELECT Id FROM View_Releases WHERE Id IN ({2}) OR ParentId IN ({2}) OR ReleaseId IN ({2})))",
                            idDbName, entityCode, strReleases, projectId);
                        whereClause = String.Format("({0}) AND ({1})", whereClause, releaseWhere);
                    }
                }

                // The finished where clause is run once per project, and the results are appended
                // to the shared list.
                entities.AddRange(_managerContract.GetCollectionWithCustomWhere(whereClause));
                if (!IsProjectSpecific && releaseId == (int)SpecificReleaseOptions.AllReleases)
                    break;
            }

            // Sort field names from the caller are mapped through ProcessPropertyName and then to
            // domain property names, so they can be found by reflection on TEntity.
            var sortedValues = sorting
                .Select(sli => new SortingListItem
                {
                    Sorting = sli.Sorting,
                    FieldName = _propertyNameHelper.GetDomainPropertyName(type, (ProcessPropertyName(sli.FieldName))),
                }).ToList();

            IQueryable<TEntity> queryable = entities.AsQueryable();
            var sortingCounter = 0;
            // Each criterion wraps the previous query expression: the first uses OrderBy or
            // OrderByDescending and later ones use ThenBy variants. For example, [Name asc, Id
            // desc] yields OrderBy(p => p.Name).ThenByDescending(p => p.Id).
            foreach (SortingListItem criterion in sortedValues)
            {
                var command = "";
                // Sort direction is compared case-insensitively, so "ASC" and "asc" both work. Any
                // other value stops the whole call with an ArgumentException.
                switch (criterion.Sorting.ToLower())
                {
                    case "asc":
                        command = sortingCounter == 0 ? "OrderBy" : "ThenBy";
                        break;
                    case "desc":
                        command = sortingCounter == 0 ? "OrderByDescending" : "ThenByDescending";
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unknown sorting type for field {0}. Possible types are ASC and DESC.", criterion.FieldName));
                }
                sortingCounter++;
                // FieldName must exactly match, case included, a public property of TEntity for
                // GetProperty to find it.
                PropertyInfo prop = type.GetProperty(criterion.FieldName);
                var parameter = Expression.Parameter(type, "p");
                // Builds the lambda p => p.Field, which the Queryable method receives in quoted
                // form as Expression.Call requires.
                var lambdaExpression = Expression.Lambda(Expression.MakeMemberAccess(parameter, prop), parameter);
                MethodCallExpression resultExp = Expression.Call(typeof(Queryable), command,
                    new[] { type, prop.PropertyType },
                    queryable.Expression, Expression.Quote(lambdaExpression));
                queryable = queryable.Provider.CreateQuery<TEntity>(resultExp);
            }

            // The expression tree runs only here, over the in-memory list. With no sorting
            // criteria, rows keep their project-then-load order.
            return queryable.ToList();
        }

        /// <summary>
        /// Retrieve a given type's child types. Not every entity data provider has child types, so return an empty list by default.
        /// </summary>
        public virtual IEnumerable<object> GetSubData(int[] itemsIds,
            List<ReportColumnInfo> reportColumns)
        {
            // Returning an empty list rather than null lets callers enumerate the result without
            // checks.
            return new List<object>();
        }
        /// <summary>
        /// The second overload follows the same default of an empty list.
        /// </summary>
        public virtual IEnumerable<object> GetSubData(IEnumerable<object> childEntities, int itemId)
        {
            return new List<object>();
        }

        /// <summary>
        /// Retrieve the columns to use for a certain type for a generic report for a given product and department.
        /// </summary>
        public IEnumerable<ReportColumnInfo> GetColumns(List<int> projectIds, int deptId)
        {
            var metadataList = new List<Metadata>();
            // Traceability and special fields do not depend on the project, so they are fetched
            // once and reused in every loop pass.
            var traceableFields = _metadataManager.GetTraceabilityFields(EntityCode).ToList(); 
            var specialFileds = _metadataManager.GetSpecialFields(EntityCode).ToList();
            foreach (var projectId in projectIds)
            {
                // Only shared metadata (UserId 0) for this form in this project is used, not
                // per-user layouts.
                var metadataForProject = _metadataManager.GetCollection(x => x.UserId == 0 && x.ProjectId == projectId && x.EntityCode == _formName).ToList();
                // Name-based deduplication means a project's own metadata wins over a traceability
                // or special field with the same name.
                metadataForProject.AddRange(traceableFields.Where(x => metadataForProject.All(c => c.Name != x.Name)));
                metadataForProject.AddRange(specialFileds.Where(x => metadataForProject.All(c => c.Name != x.Name)));
                // A project with no metadata at all adds nothing, not even the synthetic note and
                // project columns below.
                if (!metadataForProject.Any()) continue;
                if (EntityCode == EntityCode.TestRun)
                {
                    // For test runs, the test custom fields chosen in preferences are shown as
                    // extra columns. Each number n is matched to the Test field named "Custom" +
                    // n, and numbers without a matching field are dropped.
                    var testCustomFields = _preferenceManager.GetTestCustomsInTestRun(projectId, deptId);
                    var customProjectFields = _metadataManager.GetCustomProjectFields(EntityCode.Test, projectId).ToList();
                    foreach (var fieldNumber in testCustomFields)
                    {
                        var field = customProjectFields.FirstOrDefault(x => x.Name == string.Format("Custom{0}", fieldNumber));
                        if (field != null)
                            metadataForProject.Add(field);
                    }
                }

                // Entries already collected take RptColWidth as their width when it is set and
                // keep ColWidth otherwise.
                metadataList.ForEach(x => x.ColWidth = x.RptColWidth ?? x.ColWidth);
                metadataList.AddRange(metadataForProject);
                // Synthetic columns are added once per project that lacks them. Duplicates across
                // projects share a name and collapse during the grouping below.
                if (metadataForProject.All(g => g.Name != "NotesDescription"))
                {
                    metadataList.Add(new Metadata
                    {
                        UserId = 0,
                        ProjectId = projectId,
                        EntityCode = _formName,
                        Name = "NotesDescription",
                        Caption = "Latest Note",
                        ColWidth = 7000,
                        FieldType = FieldTypes.HtmlRte.ToString(),
                        IntFieldType = (int)FieldTypes.HtmlRte,
                        RowHeight = 300,
                    });
                }
                if (metadataForProject.All(g => g.Name != "ProjName"))
                {
                    metadataList.Add(new Metadata
                    {
                        EntityCode = _formName,
                        Name = "ProjName",
                        Caption = "Project",
                        ColWidth = 100,
                        FieldType = FieldTypes.Textbox.ToString(),
                        IntFieldType = (int)FieldTypes.Textbox,
                        RowHeight = 100,
                    });
                }
                metadataList.Add(new Metadata
                {
                    EntityCode = _formName,
                    Name = "AllNotes",
                    Caption = "All Notes",
                    ColWidth = 7000,
                    FieldType = FieldTypes.HtmlRte.ToString(),
                    IntFieldType = (int)FieldTypes.HtmlRte,
                    RowHeight = 300,
                });
                if (EntityCode == EntityCode.Test)
                {
                    metadataList.Add(new Metadata
                    {
                        EntityCode = _formName,
                        Name = "StepsExpanded",
                        Caption = "Steps (Expand call test steps)",
                        SubFormName = "TestSteps",
                        ColWidth = 100,
                        FieldType = FieldTypes.HtmlRte.ToString(),
                        IntFieldType = (int)FieldTypes.HtmlRte,
                        RowHeight = 100,
                    });
                    metadataList.Add(new Metadata
                    {
                        EntityCode = _formName,
                        Name = "ExpectedResultExpanded",
                        Caption = "ExpectedResults (Expand call test steps)",
                        SubFormName = "TestSteps",
                        ColWidth = 100,
                        FieldType = FieldTypes.HtmlRte.ToString(),
                        IntFieldType = (int)FieldTypes.HtmlRte,
                        RowHeight = 100,
                    });
                }
            }

            // Empty when projectIds is empty or no project produced any metadata.
            if (!metadataList.Any())
            {
                return new List<ReportColumnInfo>();
            }

            // Groups by field name and keeps one entry per name, but only when every entry in the
            // group has the same Caption and IntFieldType. A field that differs between projects
            // is dropped entirely.
            var equalFields = metadataList.GroupBy(mtd => mtd.Name)
                    .Where(EqualityInGroup)
                    .Select(grp => grp.First()).ToList();
            var useRtePref = GetUseRtePref(deptId);
            if (!equalFields.Any())
                throw new ArgumentException("No equal fields for multiple projects!");

            // Widths are capped at 200 when computing weights. For example, with a largest
            // ColWidth of 7000, maxWidth is 200: a 100-wide field gets weight 0.5, a 7000-wide
            // field gets 1.0, and a 10-wide field gets 0.05, which is raised to the floor of 0.1.
            var maxWidth = Math.Min(equalFields.Max(field => field.ColWidth), 200);
            return equalFields.Select(equalField =>
                new ReportColumnInfo
                {
                    PropertyName = _propertyNameHelper.GetDomainPropertyName(typeof(TEntity), (ProcessPropertyName(equalField.Name))),
                    HeaderText = equalField.Caption,
                    Weight = Math.Max(Math.Min(equalField.ColWidth, 200) * 1.0 / (maxWidth * 1.0), 0.1),
                    Order = equalField.ColNbr,
                    ColumnType =
                        String.IsNullOrWhiteSpace(equalField.SubFormName)
                        ? ReportEngine.Entity.FieldTypeHelper.GetColumnTypeFromInt(equalField.IntFieldType, useRtePref)
                        : ReportEngine.Entity.FieldTypeHelper.GetColumnTypeFromInt(equalField.IntFieldType,
                            GetUseRtePref(equalField.SubFormName, deptId)),
                    IsChildField = !String.IsNullOrWhiteSpace(equalField.SubFormName),
                    IsNbrLinkedField = equalField.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase),
                }
            );
        }

        /// <summary>
        /// Resolves the entity code from TEntity, prepares it as a string and reads the
        /// department's preference for it.
        /// </summary>
        public bool GetUseRtePref(int deptId)
        {
            var entityCode = ZALNETIA.Common.Extensions.EntityExtension.GetEntityCode<TEntity>();
            var entityCodeStr = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(entityCode.ToString());
            return GetUseRtePref(entityCodeStr, deptId);
        }

        private bool GetUseRtePref(string entityCode, int deptId)
        {
            // The preference code is the entity code followed by "-RichTextEditorPref". If there
            // is no preference, the result is true; otherwise only the value "Y" gives true.
            var prefName = entityCode + "-RichTextEditorPref";
            var preference = _preferenceManager.GetCollection(pref => pref.DeptId == deptId && pref.Code == prefName).FirstOrDefault();
            //default is Rte - Y
            if (preference == null)
                return true;
            else return preference.Value == "Y";
        }

        private string ProcessPropertyName(string name)
        {
            // FolderId is matched case-insensitively and shown through FolderName.
            if (String.Equals(name, "FolderId", StringComparison.InvariantCultureIgnoreCase))
                return "FolderName";
            return name;
        }

        /// <summary>
        /// Retrieve the columns to use for a certain type for a generic report
        /// for a given department, site, user, and field list.
        /// </summary>
        public IEnumerable<ReportColumnInfo> GetColumns(List<int> projectIds, List<string> fieldsList, int deptId, bool withStatusFields)
        {
            // The method is an iterator, so this call and everything below run only when the
            // result is enumerated.
            var defaultFields = GetColumns(projectIds, deptId).ToList();
            int order = 0;
            // Output order follows fieldsList, and each yielded column gets the next order number.
            // Names not found among the default columns are skipped.
            foreach (var field in fieldsList)
            {
                if (withStatusFields && field.StartsWith("__TimeIn"))
                {
                    // "__TimeIn" is eight characters, so "__TimeInOpen" yields status "Open", with
                    // header "Status: Open" and StatusCode "open". A bare "__TimeIn" gives an
                    // empty status and the header "Total".
                    var statusCode = field.Substring(8);
                    yield return new ReportColumnInfo
                    {
                        PropertyName = field,
                        HeaderText = statusCode.Length > 0 ? string.Format("Status: {0}", statusCode) : "Total",
                        Weight = .5,
                        Order = order++,
                        ColumnType = FieldType.Numeric,
                        IsChildField = false,
                        StatusCode = statusCode.ToLower(),
                    };
                }
                // Even after yielding a status column, the same name is still looked up among the
                // default columns.
                var matchingDefaultField = defaultFields.FirstOrDefault(f => f.PropertyName == _propertyNameHelper.GetDomainPropertyName(typeof(TEntity), ProcessPropertyName(field)));
                if (matchingDefaultField != null)
                {
                    // Overwrites the metadata column number so that the caller's field order
                    // decides the column order.
                    matchingDefaultField.Order = order++;
                    yield return matchingDefaultField;
                }
            }
        }

        private bool EqualityInGroup(IGrouping<string, Metadata> grp)
        {
            // A name seen only once, as with a single project, is always kept.
            if (grp.Count() == 1)
                return true;
            var firstMtd = grp.First();
            foreach (var mtd in grp)
            {
                if (firstMtd.Caption != mtd.Caption)
                    return false;
                if (firstMtd.IntFieldType != mtd.IntFieldType)
                    return false;
            }
            return true;
        }
    }
}
