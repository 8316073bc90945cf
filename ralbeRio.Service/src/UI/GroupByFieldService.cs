/*
 * Answers two kinds of grouping requests for each artifact type: which fields may be grouped by,
 * and which distinct values those fields hold with a row count for each. Each public Get overload
 * hands a lambda to the inherited ExecuteRequest, and the lambda calls one of four private
 * helpers. Field lists come from the manager and are mapped to DTOs, then their names are
 * rewritten for the current entity code. Value requests first translate incoming field names
 * through the ReplaceFieldHelper table, then query the manager with a view name and a filter built
 * from the request, and finally turn the returned dictionary into a sorted, decoded collection.
 * List requests also carry a list manager id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.Field.GroupBy;
using ralbeRio.Service.Entity.UI.Field.GroupBy.Defect;
using ralbeRio.Service.Entity.UI.Field.GroupBy.List;
using ralbeRio.Service.Entity.UI.Field.GroupBy.ProjectTask;
using ralbeRio.Service.Entity.UI.Field.GroupBy.Release;
using ralbeRio.Service.Entity.UI.Field.GroupBy.Requirement;
using ralbeRio.Service.Entity.UI.Field.GroupBy.Test;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestConfiguration;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestHost;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestRun;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule;
using ralbeRio.Service.Entity.UI.Field.GroupBy.TestSet;
using ralbeRio.Service.Entity.UI.List;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.UI.Requirement;
using ralbeRio.Service.Entity.UI.Task;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ralbeRio.Service.Entity.UI.TestHost;
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ralbeRio.Service.Entity.UI.TestSet;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Apart from its injected dependencies and fixed view names this class keeps no state; the
    /// request-specific data it uses comes from the request object and from _requestContext
    /// (EntityCode, ProjId).
    /// </summary>
    public class GroupByFieldService : SecureRequestServiceBase
    {
        private readonly IGroupByFieldManager _groupByFieldManager;
        /// <summary>
        /// Applied to every grouping value response just before it is returned, after sorting.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Turns the manager's field collection into response DTOs with collection metadata.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Also handed to the base constructor; kept here so the helpers can read EntityCode and
        /// ProjId.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Builds the LINQ filter expression from a grouping values request for a given
        /// response/entity type pair.
        /// </summary>
        private readonly IServiceHelpers _serviceHelpers;
        /// <summary>
        /// Used only by the list grouping values request, to look up the list's type code.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// View names passed to the manager as the tableName argument; each non-list grouping
        /// values overload picks the one for its artifact type, and ListsTableName is used only by
        /// the list overload.
        /// </summary>
        private readonly string BugsTableName = "View_Bugs";
        private readonly string FunctionalSpecsTableName = "View_FunctionalSpecs";
        private readonly string ReleasesTableName = "View_Releases";
        private readonly string TestsTableName = "View_Tests";
        private readonly string TestSetsTableName = "View_TestSets";
        private readonly string TestConfigurationsTableName = "View_TestConfigurations";
        private readonly string TestRunsTableName = "View_TestRuns";
        private readonly string TestHostsTableName = "View_TestHosts";
        private readonly string TestSchedulesTableName = "View_TestSchedules";
        private readonly string ProjectTasksTableName = "View_Tasks";
        private readonly string ListsTableName = "View_Lists";

        /// <summary>
        /// Five of the dependencies go to the base class; the rest are stored for the helpers, and
        /// requestContext is both passed on and stored.
        /// </summary>
        public GroupByFieldService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IGroupByFieldManager groupByFieldManager,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IUnicodeHelper unicodeHelper, IQacServiceCache qacServiceCache, ICachingContext cachingContext, 
            IServiceHelpers serviceHelpers, IListManagerEntityManager listManagerEntityManager) 
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext) 
        {
            _groupByFieldManager = groupByFieldManager;
            _unicodeHelper = unicodeHelper;
            _mapper = mapper;
            _requestContext = requestContext;
            _serviceHelpers = serviceHelpers;
            _listManagerEntityManager = listManagerEntityManager;
        }

        #region GetAll

        /// <summary>
        /// Shared by every non-list field request: the manager call takes no arguments, so the
        /// request object plays no part in which fields come back.
        /// </summary>
        private ResponseGroupByFieldCollection GetAll()
        {
            var fieldsForGrouping = _groupByFieldManager.GetFieldsForGrouping();
            // The item count is passed as the third argument and no filter object is given, so the
            // metadata reflects the full unpaged set.
            var response = _mapper.MapToResponse<GroupByFieldResponse, Metadata>(fieldsForGrouping, null, fieldsForGrouping.Count);
            // Rewrites field names in the mapped results using the mapping for the current entity
            // code, so the caller sees names in the form its entity expects.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_requestContext.EntityCode, response.Results, true);

            // A null Results from the mapper becomes an empty list, so callers always receive a
            // list.
            return new ResponseGroupByFieldCollection {
                Metadata = response.Metadata,
                Results = response.Results?.ToList() ?? new List<GroupByFieldResponse>()
            };
        }

        /// <summary>
        /// Same steps as GetAll, but the manager picks the groupable fields for one list manager
        /// id.
        /// </summary>
        private ResponseGroupByFieldCollection GetAllForList(int listManagerId)
        {
            var fieldsForGrouping = _groupByFieldManager.GetFieldsForGroupingForList(listManagerId);
            var response = _mapper.MapToResponse<GroupByFieldResponse, Metadata>(fieldsForGrouping, null, fieldsForGrouping.Count);
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_requestContext.EntityCode, response.Results, true);

            return new ResponseGroupByFieldCollection
            {
                Metadata = response.Metadata,
                Results = response.Results?.ToList() ?? new List<GroupByFieldResponse>()
            };
        }

        #endregion

        #region GetGroupingValues

        /// <summary>
        /// Takes up to three field names with matching values; the manager receives them as
        /// interleaved name/value pairs, which is a different order from this method's parameters.
        /// </summary>
        private ResponseGroupingValuesCollection GetGroupingValues(string tableName, string fieldName1, string fieldName2, string fieldName3, string fieldValue1, 
                                                                        string fieldValue2, string fieldValue3, bool? showInactive, System.Linq.Expressions.LambdaExpression whereExpression)
        {
            // Looks up the name mapping for the current entity code; if none exists, the field
            // names reach the manager unchanged.
            var informationForReplaceOperation = ReplaceFieldHelper.InformationForReplaceOperationsFromExternalValue.FirstOrDefault(x => x.CodeOfEntity == _requestContext.EntityCode);

            if (informationForReplaceOperation != null)
            {
                // Drops the FolderName and ParentName mappings before the loop, so these two names
                // are never translated here; GetGroupingValuesForList does not drop them.
                if (informationForReplaceOperation.FieldsForReplace.ContainsKey("FolderName"))
                {
                    informationForReplaceOperation.FieldsForReplace.Remove("FolderName");
                }
                if (informationForReplaceOperation.FieldsForReplace.ContainsKey("ParentName"))
                {
                    informationForReplaceOperation.FieldsForReplace.Remove("ParentName");
                }

                // Each mapping is checked against all three names on its own. For example, a
                // mapping "A"→"B" with fieldName2 == "A" sets fieldName2 to "B". A later mapping
                // whose key is "B" would then apply to it again, so the result depends on
                // enumeration order.
                foreach (var fieldForReplace in informationForReplaceOperation.FieldsForReplace)
                {
                    if (fieldName1 == fieldForReplace.Key)
                    {
                        fieldName1 = fieldForReplace.Value;
                    }
                    if (fieldName2 == fieldForReplace.Key)
                    {
                        fieldName2 = fieldForReplace.Value;
                    }
                    if (fieldName3 == fieldForReplace.Key)
                    {
                        fieldName3 = fieldForReplace.Value;
                    }
                }
            }

            // A null showInactive is sent as false, so inactive values are left out unless the
            // caller asks for them.
            var groupingValues = _groupByFieldManager.GetValuesForGrouping(
                _requestContext.ProjId, _requestContext.EntityCode, tableName, fieldName1, fieldValue1, fieldName2, fieldValue2, 
                fieldName3, fieldValue3, showInactive ?? false, whereExpression);
            // The dictionary the manager returns is shaped into the response the same way for list
            // and non-list requests.
            return GetGroupingValuesResponse(groupingValues);
        }

        /// <summary>
        /// Same translation step as GetGroupingValues but without removing FolderName/ParentName;
        /// the manager is called with listId instead of EntityCode.
        /// </summary>
        private ResponseGroupingValuesCollection GetGroupingValuesForList(int listId, string tableName, string fieldName1, string fieldName2, string fieldName3, 
                                                                              string fieldValue1, string fieldValue2, string fieldValue3, bool? showInactive, System.Linq.Expressions.LambdaExpression whereExpression)
        {
            var informationForReplaceOperation = ReplaceFieldHelper.InformationForReplaceOperationsFromExternalValue.FirstOrDefault(x => x.CodeOfEntity == _requestContext.EntityCode);

            if (informationForReplaceOperation != null)
            {
                foreach (var fieldForReplace in informationForReplaceOperation.FieldsForReplace)
                {
                    if (fieldName1 == fieldForReplace.Key)
                    {
                        fieldName1 = fieldForReplace.Value;
                    }
                    if (fieldName2 == fieldForReplace.Key)
                    {
                        fieldName2 = fieldForReplace.Value;
                    }
                    if (fieldName3 == fieldForReplace.Key)
                    {
                        fieldName3 = fieldForReplace.Value;
                    }
                }
            }

            var groupingValues = _groupByFieldManager.GetValuesForGroupingForList(
                listId, _requestContext.ProjId, tableName, fieldName1, fieldValue1, fieldName2, fieldValue2,
                fieldName3, fieldValue3, showInactive ?? false, whereExpression);
            return GetGroupingValuesResponse(groupingValues);
        }

        /// <summary>
        /// Each dictionary entry becomes one response row: the key's ToString is the displayed
        /// value and the entry's value is the count.
        /// </summary>
        private ResponseGroupingValuesCollection GetGroupingValuesResponse(Dictionary<object,object> groupingValues)
        {
            var groupingValuesResponse = new List<GroupingValuesResponse>();
            foreach (var groupingValue in groupingValues)
            {
                // Convert.ToInt32 throws if a count does not fit in an int or cannot be converted.
                groupingValuesResponse.Add(
                    new GroupingValuesResponse
                        {
                            Value = groupingValue.Key.ToString(),
                            Count = Convert.ToInt32(groupingValue.Value)
                        });
            }

            // Rows are ordered by their string Value, not by number, so "10" sorts before "9".
            // Count and Total are both the number of distinct values, because no paging is
            // applied.
            var response = new CollectionResponseBase<GroupingValuesResponse>
            {
                Results =
                    groupingValuesResponse.OrderBy(c => c.Value).ToArray(),
                    Metadata = new CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata
                        {
                            Count = groupingValuesResponse.Count,
                            Total = groupingValuesResponse.Count
                        }
                    }
            };

            if (response.Results != null)
            {
                // Decoding happens after sorting, so the order follows the values as stored,
                // before decoding.
                foreach (var r in response.Results)
                {
                    _unicodeHelper.Decode(r);
                }
            }
                

            // Copies the metadata and results into the collection type the public overloads
            // return, giving an empty list if Results is null.
            return new ResponseGroupingValuesCollection
            {
                Metadata = response.Metadata,
                Results = response.Results?.ToList() ?? new List<GroupingValuesResponse>()
            };
        }

        #endregion

        #region Defects

        /// <summary>
        /// The request contents are not read; the entity-specific field list rests on the manager
        /// and on EntityCode in the request context.
        /// </summary>
        public ResponseGroupByFieldCollection Get(DefectGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region Releases

        public ResponseGroupByFieldCollection Get(ReleaseGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region Requirements

        public ResponseGroupByFieldCollection Get(RequirementGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region Tests

        public ResponseGroupByFieldCollection Get(TestGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region TestSets

        public ResponseGroupByFieldCollection Get(TestSetGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region TestConfigurations

        public ResponseGroupByFieldCollection Get(TestConfigurationGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region TestRuns

        public ResponseGroupByFieldCollection Get(TestRunGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region TestHosts

        public ResponseGroupByFieldCollection Get(TestHostGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region TestSchedules

        public ResponseGroupByFieldCollection Get(TestScheduleGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region ProjectTasks

        public ResponseGroupByFieldCollection Get(ProjectTaskGroupByFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetAll());
        }

        #endregion
        #region Lists

        public ResponseGroupByFieldCollection Get(ListGroupByFieldGetRequest request)
        {
            // Only the list request passes a value on, ListManagerId, which selects that list's
            // groupable fields.
            return ExecuteRequest(request, r => GetAllForList(r.ListManagerId));
        }

        #endregion

        #region Defects

        /// <summary>
        /// Each grouping values overload pairs its view name with a filter built from the request
        /// for its own response/entity type pair, so counts cover only the rows the caller's filter
        /// matches.
        /// </summary>
        public ResponseGroupingValuesCollection Get(DefectGroupingValuesGetRequest request)
        {
            return ExecuteRequest(request, r => GetGroupingValues(
                 BugsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<DefectDataResponse, Defect>(r)));
        }

        #endregion

        #region Releases

        public ResponseGroupingValuesCollection Get(ReleaseGroupingValuesGetRequest request)
        {
           // Counts come from View_Releases, filtered through the Release entity expression.
           return ExecuteRequest(request, r => GetGroupingValues(
                 ReleasesTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<ReleaseResponseSingle, Release>(r)));
        }

        #endregion

        #region Requirements

        public ResponseGroupingValuesCollection Get(RequirementGroupingValuesGetRequest request)
        {
            // Requirements are counted from the FunctionalSpecs view.
            return ExecuteRequest(request, r => GetGroupingValues(
                 FunctionalSpecsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<RequirementResponseSingle, Requirement>(r)));
        }

        #endregion

        #region Tests

        public ResponseGroupingValuesCollection Get(TestGroupingValuesGetRequest request)
        {
            // Counts come from View_Tests, filtered through the Test entity expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TestResponseSingle, Test>(r)));
        }

        #endregion

        #region TestSets

        public ResponseGroupingValuesCollection Get(TestSetGroupingValuesGetRequest request)
        {
            // Counts come from View_TestSets, filtered through the TestSet entity expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestSetsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TestSetResponseSingle, TestSet>(r)));
        }

        #endregion

        #region TestConfigurations

        public ResponseGroupingValuesCollection Get(TestConfigurationGroupingValuesGetRequest request)
        {
            // Counts come from View_TestConfigurations, filtered through the TestConfiguration
            // entity expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestConfigurationsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TestConfigurationResponseSingle, TestConfiguration>(r)));
        }

        #endregion

        #region TestRuns

        public ResponseGroupingValuesCollection Get(TestRunGroupingValuesGetRequest request)
        {
            // Counts come from View_TestRuns, filtered through the TestRun entity expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestRunsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TestRunResponseSingle, TestRun>(r)));
        }

        #endregion

        #region TestHosts

        public ResponseGroupingValuesCollection Get(TestHostGroupingValuesGetRequest request)
        {
            // Counts come from View_TestHosts, filtered through the TestHost entity expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestHostsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TestHostResponseSingle, TestHost>(r)));
        }

        #endregion

        #region TestSchedules

        public ResponseGroupingValuesCollection Get(TestScheduleGroupingValuesGetRequest request)
        {
            // Passes true for showInactive instead of r.ShowInactive, so schedule counts include
            // inactive values whatever the request says.
            return ExecuteRequest(request, r => GetGroupingValues(
                 TestSchedulesTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, true, _serviceHelpers.CreateFilterExpressionFromRequest<TestScheduleResponseSingle, TestSchedule>(r)));
        }

        #endregion

        #region ProjectTasks

        public ResponseGroupingValuesCollection Get(ProjectTaskGroupingValuesGetRequest request)
        {
            // Project tasks are counted from View_Tasks, filtered through the ProjectTask entity
            // expression.
            return ExecuteRequest(request, r => GetGroupingValues(
                 ProjectTasksTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, _serviceHelpers.CreateFilterExpressionFromRequest<TaskResponseSingle, ProjectTask>(r)));
        }

        #endregion

        #region Lists

        public ResponseGroupingValuesCollection Get(ListGroupingValuesGetRequest request)
        {
            // The list overload needs a block lambda because the list must be loaded before its
            // filter can be built.
            return ExecuteRequest(request, r =>
            {
                // Loads the list definition to get its ListTypeCode.
                var list = _listManagerEntityManager.Get(r.ListManagerId);
                // Joins a type-code match with the request's own filter, so only List rows of the
                // same type as this list are counted.
                var whereExpression = ExpressionExtension.And<List>(x => x.ListTypeCode == list.ListTypeCode,
                                            _serviceHelpers.CreateFilterExpressionFromRequest<ListDataResponse, List>(r));

                // Goes through the list variant, which passes the list manager id on to the
                // manager and uses the combined filter.
                return GetGroupingValuesForList(
                        r.ListManagerId, ListsTableName, r.FieldName1, r.FieldName2, r.FieldName3, r.FieldValue1, r.FieldValue2, r.FieldValue3, r.ShowInactive, whereExpression);
            });
        }
        #endregion
    }
}
