/*
 * Builds test-coverage report rows and column definitions for a single entity type. GetData turns
 * each project into a SQL where-clause string: the saved filter, an optional release restriction
 * and a condition on runs that have a status. It fetches the matching rows through the injected
 * manager, combines all projects into one list and sorts that list in memory using Queryable calls
 * built at runtime. GetColumns reads the coverage field metadata and turns it into weighted
 * ReportColumnInfo entries. The sub-data methods and both preference lookups return fixed values.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ReportEngine.Data.Contracts;
using ReportEngine.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ReportEngine.Data
{
    /// <summary>
    /// GetData only handles the FunctionalSpecs, TestConfiguration and TestSet entity codes. For
    /// any other code it throws ArgumentException while building the clause for the first project,
    /// so with an empty project list it does not throw.
    /// </summary>
    public class TestCoverageDataProvider<TEntity, TId> : ReportEngine.Data.Contracts.IEntityDataProvider<TEntity, TId> where TEntity : class, ZALNETIA.Common.Contracts.IIdentifiableEntity<TId>, ZALNETIA.Common.Contracts.IEntity, new() where TId : System.IEquatable<TId>
    {
        /// <summary>
        /// All six collaborators come in through the constructor and are never reassigned. Only the
        /// metadata, filter, release and property-name helpers and the entity manager are used in
        /// the shown code.
        /// </summary>
        private readonly ZALNETIA.Core.Contracts.Manager.IManagerContract<TEntity, TId> _manager;
        private readonly ZALNETIA.Core.Contracts.Manager.IMetadataManager _metadataManager;
        private readonly ZALNETIA.Core.Contracts.Manager.IFilterManager _filterManager;
        private readonly ZALNETIA.Core.Contracts.Manager.IReleaseManager _releaseManager;
        private readonly ZALNETIA.Core.Contracts.Manager.Helpers.IPropertyNameHelper _propertyNameHelper;
        private readonly ZALNETIA.Core.Contracts.Manager.IPreferenceManager _preferenceManager;

        /// <summary>
        /// Stores each dependency as given, with no null checks, so a missing one fails only when a
        /// method first uses it.
        /// </summary>
        public TestCoverageDataProvider(ZALNETIA.Core.Contracts.Manager.IManagerContract<TEntity, TId> manager, ZALNETIA.Core.Contracts.Manager.IMetadataManager metadataManager, ZALNETIA.Core.Contracts.Manager.IFilterManager filterManager, ZALNETIA.Core.Contracts.Manager.IReleaseManager releaseManager, ZALNETIA.Core.Contracts.Manager.Helpers.IPropertyNameHelper propertyNameHelper, ZALNETIA.Core.Contracts.Manager.IPreferenceManager preferenceManager)
        {
            _manager = manager;
            _metadataManager = metadataManager;
            _filterManager = filterManager;
            _releaseManager = releaseManager;
            _propertyNameHelper = propertyNameHelper;
            _preferenceManager = preferenceManager;
        }

        /// <summary>
        /// Worked out from TEntity on every read. GetData uses its ToString() form both in the
        /// filter lookup and inside the generated SQL text.
        /// </summary>
        public ZALNETIA.Common.Constants.EntityCode EntityCode
        {
            get
            {
                return ZALNETIA.Common.Extensions.EntityExtension.GetEntityCode<TEntity>();
            }
        }

        /// <summary>
        /// Rows for every project are appended to one list before any sorting, so the final order
        /// depends only on the sort keys. LINQ ordering is stable, so rows that tie on every key
        /// keep their project order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> GetData(System.Collections.Generic.List<int> projectIds, int deptId, int filterId, int releaseId, int userId, System.Collections.Generic.List<ReportEngine.Entity.SortingListItem> sorting)
        {
            var result = new List<TEntity>();
            var type = typeof(TEntity);
            foreach (var projectId in projectIds)
            {
                var customWhereClause = this._filterManager.GetFilterString(filterId, this.EntityCode.ToString(), projectId, deptId, userId);
                // An empty filter becomes the always-true "1=1", so wrapping it in parentheses
                // below still gives valid SQL.
                if (string.IsNullOrWhiteSpace(customWhereClause))
                {
                    customWhereClause = "1=1";
                }
                // For example, filter "Status = 'Open'" and project 5 give "(ProjId = 5) AND
                // (Status = 'Open')".
                customWhereClause = string.Format("(ProjId = {1}) AND ({0})", customWhereClause, projectId);
                // A releaseId of 9999999 leaves out the release restriction entirely, so every row
                // that passes the filter for the project is kept.
                if (releaseId != 9999999)
                {
                    // The two listed values are expanded into the project's release ids, where
                    // 9999997 selects releases with IsActive false and 9999998 selects those with
                    // IsActive true. Any other value is used as a single release id.
                    var specialReleaseIds = new[] { 9999997, 9999998 };
                    var releases = new List<int>();
                    if (specialReleaseIds.Contains(releaseId))
                    {
                        switch (releaseId)
                        {
                            case 9999997:
                                releases = this._releaseManager.GetCollection(rel => rel.ProjectId == projectId && !rel.IsActive).Select(rel => rel.Id).ToList();
                                break;
                            case 9999998:
                                releases = this._releaseManager.GetCollection(rel => rel.ProjectId == projectId && rel.IsActive).Select(rel => rel.Id).ToList();
                                break;
                            case 9999999:
                                releases = this._releaseManager.GetCollection(rel => rel.ProjectId == projectId).Select(rel => rel.Id).ToList();
                                break;
                            default:
                                throw new ArgumentException("Thou shall not pass!!!");
                        }
                    }
                    else
                    {
                        releases.Add(releaseId);
                    }
                    // If the expansion finds no releases, the whole project is skipped and
                    // contributes no rows, rather than being queried without the release
                    // condition.
                    if (!releases.Any())
                    {
                        continue;
                    }
                    // For example, releases [3, 7] become "3, 7", which is placed inside each IN
                    // (...) below.
                    var releasesAsSqlString = string.Join(", ", releases.Select(rid => rid.ToString()));
                    string idColumn;
                    // Picks the entity's own key column, which is matched against FKId in the
                    // linked-items view.
                    switch (this.EntityCode)
                    {
                        case EntityCode.FunctionalSpecs:
                            idColumn = "FunctSpecId";
                            break;
                        case EntityCode.TestConfiguration:
                            idColumn = "ConfigId";
                            break;
                        case EntityCode.TestSet:
                            idColumn = "TestSetId";
                            break;
                        default:
                            throw new ArgumentException(string.Format("unsupported entity code {0}", this.EntityCode));
                    }
                    // An item qualifies if it is linked to a release whose Id, ParentId or
                    // ReleaseId is in the list, so entries under a listed release also count. For
                    // TestSet, project 5 and releases "3, 7" this starts "TestSetId IN (SELECT
                    // FKId FROM View_LinkedItems WHERE ProjId = 5 AND EntityCode = 'TestSet' ...".
                    var inClause = string.Format("{0} IN (SELECT FKId FROM View_LinkedItems WHERE ProjId = {3} AND EntityCode = '{1}' AND LinkedEntityCode='Releases' AND LinkedFKId IN (SELECT Id FROM View_Releases WHERE Id IN ({2}) OR ParentId IN ({2}) OR ReleaseId IN ({2})))", idColumn, this.EntityCode, releasesAsSqlString, projectId);
                    customWhereClause = string.Format("({0}) AND ({1})", customWhereClause, inClause);
                }

                // Keeps only rows that have both a test run and a status code.
                var isNotExecutedClause = "TestRunId IS NOT NULL AND StatusCode IS NOT NULL";
                // Everything built so far runs against the entity's own view and becomes a
                // subquery. The outer clause uses the key column name of the rows the manager
                // returns, such as RequirementId for FunctionalSpecs and ConfigurationId for
                // TestConfiguration.
                switch (this.EntityCode)
                {
                    case EntityCode.TestSet:
                        {
                            customWhereClause = string.Format("TestSetId IN (SELECT TestSetId FROM View_TestSets WHERE {0}) AND {1}", customWhereClause, isNotExecutedClause);
                            break;
                        }
                    case EntityCode.FunctionalSpecs:
                        {
                            customWhereClause = string.Format("RequirementId IN (SELECT FunctSpecId FROM View_FunctionalSpecs WHERE {0}) AND {1}", customWhereClause, isNotExecutedClause);
                            break;
                        }
                    case EntityCode.TestConfiguration:
                        {
                            customWhereClause = string.Format("ConfigurationId IN (SELECT ConfigId FROM View_TestConfigurations WHERE {0}) AND {1}", customWhereClause, isNotExecutedClause);
                            break;
                        }
                    default:
                        throw new ArgumentException(string.Format("unsupported entity code {0}", this.EntityCode));
                }

                // The finished where string goes to the manager as is, and each project's rows are
                // appended to the result.
                result.AddRange(this._manager.GetCollectionWithCustomWhere(customWhereClause));
            }

            // Each supported entity gets fixed leading sort keys. Each key's direction comes from
            // the caller's entry with the same FieldName and falls back to "asc" when there is
            // none.
            var domainSorting = new List<ReportEngine.Entity.SortingListItem>();
            if (this.EntityCode == EntityCode.TestSet)
            {
                domainSorting.AddRange(new[]
                {
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "TestSetName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "TestSetName")?.Sorting ?? "asc"
                    },
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "ConfigurationName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "ConfigurationName")?.Sorting ?? "asc"
                    }
                });
            }
            else if (this.EntityCode == EntityCode.TestConfiguration)
            {
                domainSorting.AddRange(new[]
                {
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "ConfigurationName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "ConfigurationName")?.Sorting ?? "asc"
                    },
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "TestSetName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "TestSetName")?.Sorting ?? "asc"
                    }
                });
            }
            else if (this.EntityCode == EntityCode.FunctionalSpecs)
            {
                domainSorting.AddRange(new[]
                {
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "RequirementTitle"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "RequirementTitle")?.Sorting ?? "asc"
                    },
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "TestSetName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "TestSetName")?.Sorting ?? "asc"
                    },
                    new SortingListItem
                    {
                        FieldName = _propertyNameHelper.GetDomainPropertyName(type, "ConfigurationName"),
                        Sorting = sorting.FirstOrDefault(x => x.FieldName == "ConfigurationName")?.Sorting ?? "asc"
                    }
                });
            }

            // Caller entries whose FieldName differs from every FieldName already in domainSorting
            // come after the defaults, in the caller's order, mapped to domain property names.
            domainSorting.AddRange(sorting.Where(x => domainSorting.All(d => d.FieldName != x.FieldName)).Select(sli => new SortingListItem
            {
                Sorting = sli.Sorting,
                FieldName = this._propertyNameHelper.GetDomainPropertyName(type, sli.FieldName),
            }));

            // Wraps the in-memory list so each sort key can be added as a Queryable call on top of
            // the previous expression.
            var collection = result.AsQueryable();
            bool firstIteration = true;
            foreach (var sort in domainSorting)
            {
                var sortCommand = "";
                // The direction is matched without regard to case, so "ASC" and "Desc" are
                // accepted. Any other value throws and names the field.
                switch (sort.Sorting.ToLower())
                {
                    case "asc":
                        sortCommand = firstIteration ? "OrderBy" : "ThenBy";
                        break;
                    case "desc":
                        sortCommand = firstIteration ? "OrderByDescending" : "ThenByDescending";
                        break;
                    default:
                        throw new ArgumentException(string.Format("Unknown sorting type for field {0}. Possible types are ASC and DESC.", sort.FieldName));
                }
                // After the first key every later key uses ThenBy, so it refines the earlier order
                // instead of replacing it.
                firstIteration = false;

                // Builds p => p.Field and calls the chosen method with TEntity and the property
                // type as type arguments. For example, keys [TestSetName asc, ConfigurationName
                // desc] give OrderBy(p => p.TestSetName).ThenByDescending(p =>
                // p.ConfigurationName).
                var property = type.GetProperty(sort.FieldName);
                var parameter = System.Linq.Expressions.Expression.Parameter(type, "p");
                var fieldLambda = System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.MakeMemberAccess(parameter, property), parameter);
                var callExpression = System.Linq.Expressions.Expression.Call(typeof(Queryable),
                sortCommand,
                new[] { type, property.PropertyType },
                collection.Expression,
                System.Linq.Expressions.Expression.Quote(fieldLambda));
                collection = collection.Provider.CreateQuery<TEntity>(callExpression);
            }

            // Running the composed expression over the in-memory list yields the sorted rows.
            return collection.ToList();
        }

        /// <summary>
        /// Gives no sub data: returns a new empty list whatever the inputs.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> GetSubData(int[] itemsIds, System.Collections.Generic.List<ReportEngine.Entity.ReportColumnInfo> reportColumns)
        {
            return new List<object>();
        }

        /// <summary>
        /// Returns a new empty list, just like the other overload.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> GetSubData(System.Collections.Generic.IEnumerable<object> childEntities, int itemId)
        {
            return new List<object>();
        }

        /// <summary>
        /// Builds one column per coverage field from the metadata manager, using the department's
        /// preference to pick each column type.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ReportEngine.Entity.ReportColumnInfo> GetColumns(System.Collections.Generic.List<int> projectIds, int deptId)
        {
            var columns = this._metadataManager.GetTestCoverageFields(this.EntityCode);
            var useRtePref = this.GetUseRtePref(deptId);
            // Widths are capped at 200 before the weight is worked out. For example, a max width
            // of 250 becomes 200, so a 100-wide field gets 0.5, and a 10-wide field gets 0.05,
            // which is raised to the 0.1 floor.
            var maxWidth = columns.Max(field => field.ColWidth);
            maxWidth = Math.Min(maxWidth, 200);
            return columns.Select(equalField =>
            {
                return new ReportEngine.Entity.ReportColumnInfo
                {
                    PropertyName = this._propertyNameHelper.GetDomainPropertyName(typeof(TEntity), equalField.Name),
                    HeaderText = equalField.Caption,
                    Weight = Math.Max((Math.Min(equalField.ColWidth, 200) * 1.0) / (maxWidth * 1.0), 0.1),
                    Order = equalField.ColNbr,
                    ColumnType = string.IsNullOrWhiteSpace(equalField.SubFormName) ? ReportEngine.Entity.FieldTypeHelper.GetColumnTypeFromInt(equalField.IntFieldType, useRtePref) : ReportEngine.Entity.FieldTypeHelper.GetColumnTypeFromInt(equalField.IntFieldType, this.GetUseRtePref(equalField.SubFormName, deptId)),
                    IsChildField = !string.IsNullOrWhiteSpace(equalField.SubFormName),
                    IsNbrLinkedField = equalField.Name.StartsWith("NbrLinked", StringComparison.CurrentCultureIgnoreCase),
                } ;
            });
        }

        /// <summary>
        /// Yields the default columns in fieldsList order and renumbers Order from 0, skipping
        /// names that match no column. Because this is an iterator, nothing runs until the result
        /// is enumerated, and each enumeration builds fresh columns. If a name appears twice, the
        /// same object is yielded twice and ends up with the later Order value.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ReportEngine.Entity.ReportColumnInfo> GetColumns(System.Collections.Generic.List<int> projectIds, System.Collections.Generic.List<string> fieldsList, int deptId, bool withStatusFields = false)
        {
            var defaultFields = this.GetColumns(projectIds, deptId).ToList();
            var order = 0;
            foreach (var field in fieldsList)
            {
                var column = defaultFields.FirstOrDefault(f => f.PropertyName == this._propertyNameHelper.GetDomainPropertyName(typeof(TEntity), field));
                if(column != null)
                {
                    column.Order = order++;
                    yield return column;
                }
            }
        }

        /// <summary>
        /// Always returns false, so GetColumns resolves column types with the preference turned
        /// off.
        /// </summary>
        public bool GetUseRtePref(int deptId)
        {
            return false;
        }

        /// <summary>
        /// Returns false for any sub-form and department.
        /// </summary>
        private bool GetUseRtePref(string entityCode, int deptId)
        {
            return false;
        }
    }
}
