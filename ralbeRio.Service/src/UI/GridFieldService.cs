/*
 * Builds, looks up and saves the column definitions that UI grids show for each kind of record,
 * such as defects, tests, test runs, lists and work hours. Each public Get, Patch and Put overload
 * only picks the user, department and project ids, from the request or from the request context,
 * and hands them to a shared private helper. GetAllFields and GetField start from project,
 * traceability and special metadata, or from the user's saved layout, then rename or drop fields
 * per entity and map the result to response objects. SaveUserFields (Put) and
 * UpdateAndSaveUserFields (Patch) write column names and widths back through the metadata manager.
 * Lists, projects and persons each take their own metadata-manager calls instead of the generic
 * entity-code ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ralbeRio.Service.Entity.UI.Field.Grid.Defect;
using ralbeRio.Service.Entity.UI.Field.Grid.DeptPerson;
using ralbeRio.Service.Entity.UI.Field.Grid.EmailAlerts;
using ralbeRio.Service.Entity.UI.Field.Grid.List;
using ralbeRio.Service.Entity.UI.Field.Grid.ListManager;
using ralbeRio.Service.Entity.UI.Field.Grid.Project;
using ralbeRio.Service.Entity.UI.Field.Grid.ProjectTask;
using ralbeRio.Service.Entity.UI.Field.Grid.Release;
using ralbeRio.Service.Entity.UI.Field.Grid.Requirement;
using ralbeRio.Service.Entity.UI.Field.Grid.Test;
using ralbeRio.Service.Entity.UI.Field.Grid.TestConfiguration;
using ralbeRio.Service.Entity.UI.Field.Grid.TestHost;
using ralbeRio.Service.Entity.UI.Field.Grid.TestRun;
using ralbeRio.Service.Entity.UI.Field.Grid.TestSchedule;
using ralbeRio.Service.Entity.UI.Field.Grid.TestSet;
using ralbeRio.Service.Entity.UI.Field.Grid.WorkHour;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;


namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Request service that serves and stores per-user grid column layouts; every public member
    /// runs its work inside the inherited ExecuteRequest.
    /// </summary>
    public class GridFieldService : SecureRequestServiceBase
    {
        /// <summary>
        /// Turns Metadata records into GridFieldResponse objects, both singly and as a collection
        /// with result-set metadata.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Source of every field list here (project, default, traceability, special and user-saved
        /// fields) and the target of every save.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        private readonly IPreferenceManager _preferenceManager;

        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        /// <summary>
        /// Gives the current user and department ids for every request, and the project id for the
        /// overloads that don't read it from the request.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        /// <summary>
        /// Used only by the test-set tests overload, to decide whether its per-item columns may be
        /// edited.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Resolves a list-manager id to the entity whose ListTypeCode the list-specific metadata
        /// calls need.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;
        /// <summary>
        /// The request context goes both to the base class and into _requestContext, so handlers
        /// here read the same context the base was given.
        /// </summary>
        public GridFieldService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IMetadataManager metadataManager, IPreferenceManager preferenceManager, IListManagerEntityManager listManagerEntityManager, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, ISecurityProvider securityProvider, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _metadataManager = metadataManager;
            _mapper = mapper;
            _preferenceManager = preferenceManager;
            _listManagerEntityManager = listManagerEntityManager;
            _globalSettingsProvider = globalSettingsProvider;
            _requestContext = requestContext;
            _securityProvider = securityProvider;
        }

        #region Get Collections
        /// <summary>
        /// Person columns are not tied to a request project; the project id comes from the request
        /// context.
        /// </summary>
        public ResponseGridFieldCollection Get(DeptPersonFieldGetRequest request)
        {
            // The lambda receives the same request as r and its return value becomes the response.
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                // The three request flags pick the source in GetAllFields: OnlyDefaultFields wins
                // over GetAll, and OnlyBaseFields only matters when GetAll alone is set.
                return GetAllFields<Person>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// Project columns also take the project id from the request context; for
        /// EntityCode.Project GetProjectFields ignores it anyway.
        /// </summary>
        public ResponseGridFieldCollection Get(ProjectFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<Project>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// From here on most overloads take the project from the request itself, so the client
        /// chooses which project's field set is returned.
        /// </summary>
        public ResponseGridFieldCollection Get(DefectFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<Defect>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(ReleaseFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<Release>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(RequirementFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<Requirement>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(TestFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<Test>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// Builds the columns for the grid of tests inside a test set: the full test field list,
        /// read-only, plus three editable per-item columns and a few renamed or rewired test
        /// columns.
        /// </summary>
        public ResponseGridFieldCollection Get(TestSetTestsFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;
                // Edit rights on test sets, not on tests, decide whether the per-item columns and
                // the assignee and host columns can be edited.
                var canEditTestCase = _securityProvider.HasAccess<TestSet>(AccessType.Edit);

                // Always asks for all fields with traceability and special fields included,
                // whatever flags the request carries, and ignores the user's saved layout.
                var fiels = GetAllFields<Test>(false, true, false, userId, projectId, deptId);
                // Drops every field whose name starts with "nbrlinked", ignoring case, so columns
                // such as a "NbrLinkedDefects" field would not appear.
                fiels.Results = fiels.Results.Where(x => !x.Name.StartsWith("nbrlinked", StringComparison.CurrentCultureIgnoreCase)).ToList();
                // Count and Total are set from the filtered list here, before the three fixed
                // columns are inserted below, so they cover only the test fields.
                fiels.Metadata.ResultSet.Count = fiels.Results.Count;
                fiels.Metadata.ResultSet.Total = fiels.Results.Count;
                // Every test column starts read-only; only the columns set up below get Editable
                // back from canEditTestCase.
                foreach (var gridFieldResponse in fiels.Results)
                {
                    gridFieldResponse.Editable = false;
                }

                // Sequence, active flag and stop-on-failure belong to the test-set item rather
                // than the test, so they are added by hand and marked Fixed.
                fiels.Results.InsertRange(0, new List<GridFieldResponse>
                {
                    new GridFieldResponse
                    {
                        Caption = "Seq",
                        Name = "Seq",
                        Type = FieldTypes.Integer.ToString(),
                        Width = 60,
                        Fixed = true
                    },
                    new GridFieldResponse
                    {
                        Caption = "Is Active?",
                        Name = "IsTestSetItemActive",
                        Type = FieldTypes.Boolean.ToString(),
                        Width = 100,
                        Editable = canEditTestCase,
                        Fixed = true
                    },
                    new GridFieldResponse
                    {
                        Caption = "Stop on Failure?",
                        Name = "IsStoppedOnFail",
                        Type = FieldTypes.Boolean.ToString(),
                        Width = 100,
                        Editable = canEditTestCase,
                        Fixed = true
                    }
                });
                // Renamed so the test's own IsActive column does not share a name or caption with
                // the item's "Is Active?" column added above.
                var isActiveField = fiels.Results.FirstOrDefault(x => x.Name == "IsActive");
                if (isActiveField != null)
                {
                    isActiveField.Name = "TestIsActive";
                    isActiveField.Caption = "Is Test Active?";
                }

                // The test's Id becomes TestId, presumably so the grid row's own identifier stays
                // separate; after this no column is named Id.
                var testIdField = fiels.Results.FirstOrDefault(x => x.Name == "Id");
                if (testIdField != null)
                {
                    testIdField.Name = "TestId";
                }

                // Assignee becomes editable per item, and Source points the grid at the
                // AssigneeUserId value behind the displayed name.
                var assignedToName = fiels.Results.FirstOrDefault(x => x.Name == "AssignedToName");
                if (assignedToName != null)
                {
                    assignedToName.Editable = canEditTestCase;
                    assignedToName.Source = "AssigneeUserId";
                }

                // Same wiring for the default host: the name is shown and DefaultHostId is the
                // value the grid edits.
                var defaultHostName = fiels.Results.FirstOrDefault(x => x.Name == "DefaultHostName");
                if (defaultHostName != null)
                {
                    defaultHostName.Editable = canEditTestCase;
                    defaultHostName.Source = "DefaultHostId";
                }

                // Sorting by caption runs last, so the inserted columns end up among the others:
                // for example "Is Active?", "Is Test Active?", "Seq", "Stop on Failure?" in that
                // order.
                fiels.Results = fiels.Results.OrderBy(x => x.Caption).ToList();

                return fiels;
            });
        }

        public ResponseGridFieldCollection Get(TestSetFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<TestSet>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(TestConfigurationFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<TestConfiguration>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(TestScheduleFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<TestSchedule>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// Test hosts use the project from the request context, like persons and projects.
        /// </summary>
        public ResponseGridFieldCollection Get(TestHostFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<TestHost>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// The collection Get for test runs reads the project from the request context, while the
        /// by-name, Patch and Put overloads for test runs read r.ProjectId.
        /// </summary>
        public ResponseGridFieldCollection Get(TestRunFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<TestRun>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        public ResponseGridFieldCollection Get(ProjectTaskFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<ProjectTask>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// Lists also pass ListManagerId, which selects the list's own field set and its
        /// ListTypeCode further down.
        /// </summary>
        public ResponseGridFieldCollection Get(ListFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<List>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId, deptId, r.ListManagerId);
            });
        }

        /// <summary>
        /// List-manager columns have the AppCode field removed in GetAllFields.
        /// </summary>
        public ResponseGridFieldCollection Get(ListManagerFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<ListManagerEntity>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId,
                    deptId);
            });
        }

        /// <summary>
        /// Work-hour columns have UserId and ProjPlanName removed in GetAllFields.
        /// </summary>
        public ResponseGridFieldCollection Get(WorkHourFieldGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                return GetAllFields<WorkHour>(r.OnlyDefaultFields, r.GetAll, r.OnlyBaseFields, userId, projectId,
                    deptId);
            });
        }

        #endregion

        #region Get Single Item
        /// <summary>
        /// Single-field lookup by name; GetField throws if the name matches no field after
        /// renaming, so the caller receives an error rather than null.
        /// </summary>
        public GridFieldResponse Get(DeptPersonFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;

                var name = r.Name;

                return GetField(EntityCode.Person, name, projectId);
            });
        }

        /// <summary>
        /// Project field lookup, with the project id taken from the request context.
        /// </summary>
        public GridFieldResponse Get(ProjectFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;

                var name = r.Name;

                return GetField(EntityCode.Project, name, projectId);
            });
        }

        public GridFieldResponse Get(DefectFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.Defect, name, projectId);
            });
        }

        /// <summary>
        /// Release fields are looked up under EntityCode.ReqSet, as are release Patch and Put.
        /// </summary>
        public GridFieldResponse Get(ReleaseFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.ReqSet, name, projectId);
            });
        }

        public GridFieldResponse Get(RequirementFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.Requirement, name, projectId);
            });
        }

        public GridFieldResponse Get(TestFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.Test, name, projectId);
            });
        }

        public GridFieldResponse Get(TestSetFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.TestSet, name, projectId);
            });
        }

        public GridFieldResponse Get(TestConfigurationFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.TestConfigurations, name, projectId);
            });
        }

        public GridFieldResponse Get(TestScheduleFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.TestSchedule, name, projectId);
            });
        }

        /// <summary>
        /// Test host lookups take the project from the request context rather than the request.
        /// </summary>
        public GridFieldResponse Get(TestHostFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;

                var name = r.Name;

                return GetField(EntityCode.TestHost, name, projectId);
            });
        }

        public GridFieldResponse Get(TestRunFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.TestRun, name, projectId);
            });
        }

        public GridFieldResponse Get(ProjectTaskFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.ProjectTask, name, projectId);
            });
        }

        /// <summary>
        /// List lookups pass ListManagerId; with an id of zero or less, GetProjectFields returns no
        /// list fields at all.
        /// </summary>
        public GridFieldResponse Get(ListFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.List, name, projectId, r.ListManagerId);
            });
        }

        public GridFieldResponse Get(ListManagerFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.ListManagerEntity, name, projectId);
            });
        }

        public GridFieldResponse Get(WorkHourFieldByNameGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;

                var name = r.Name;

                return GetField(EntityCode.WorkHour, name, projectId);
            });
        }
        #endregion

        #region Patch

        /// <summary>
        /// Patch changes column widths inside the user's current saved layout; Put, further down,
        /// replaces it with the fields sent.
        /// </summary>
        public void Patch(DeptPersonFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                // UpdateAndSaveUserFields takes projectId before userId, the reverse of
                // SaveUserFields.
                UpdateAndSaveUserFields(EntityCode.Person, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(ProjectFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.Project, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(DefectFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.Defect, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(ReleaseFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.ReqSet, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(RequirementFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.Requirement, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.Test, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestSetFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.TestSet, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestConfigurationFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.TestConfigurations, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestScheduleFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.TestSchedule, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestHostFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.TestHost, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(TestRunFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.TestRun, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(ProjectTaskFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.ProjectTask, r.Fields, projectId, userId, deptId);
            });
        }

        /// <summary>
        /// ListManagerId selects which list's saved layout is loaded and under which ListTypeCode
        /// it is written back.
        /// </summary>
        public void Patch(ListFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.List, r.Fields, projectId, userId, deptId, r.ListManagerId);
            });
        }

        public void Patch(ListManagerFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.ListManagerEntity, r.Fields, projectId, userId, deptId);
            });
        }

        public void Patch(WorkHourFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.WorkHour, r.Fields, projectId, userId, deptId);
            });
        }

        /// <summary>
        /// Email-alert columns have a Patch handler under EntityCode.Alert but no Get or Put
        /// overload in this class.
        /// </summary>
        public void Patch(EmailAlertsFieldPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                UpdateAndSaveUserFields(EntityCode.Alert, r.Fields, projectId, userId, deptId);
            });
        }

        #endregion

        #region Put

        /// <summary>
        /// Put sends only the names and widths in the request, so the stored layout is built from
        /// exactly that list.
        /// </summary>
        public void Put(DeptPersonFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                // Argument order here is userId then projectId, which matches SaveUserFields.
                SaveUserFields(EntityCode.Person, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(ProjectFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.Project, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(DefectFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.Defect, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(ReleaseFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.ReqSet, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(RequirementFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.Requirement, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(TestFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.Test, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(TestSetFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.TestSet, r.Fields, userId, projectId, deptId);
            });
        }
        public void Put(TestConfigurationFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.TestConfigurations, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(TestScheduleFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.TestSchedule, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(TestHostFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = _requestContext.ProjId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.TestHost, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(TestRunFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.TestRun, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(ProjectTaskFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.ProjectTask, r.Fields, userId, projectId, deptId);
            });
        }

        /// <summary>
        /// The list-manager id passes through so SaveUserFields can find the ListTypeCode; an
        /// unknown id saves nothing.
        /// </summary>
        public void Put(ListFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.List, r.Fields, userId, projectId, deptId, r.ListManagerId);
            });
        }

        public void Put(ListManagerFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.ListManagerEntity, r.Fields, userId, projectId, deptId);
            });
        }

        public void Put(WorkHourFieldPutRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var projectId = r.ProjectId;
                int userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                SaveUserFields(EntityCode.WorkHour, r.Fields, userId, projectId, deptId);
            });
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Grid columns that show a user name; after mapping, their Type is forced to ComboBox
        /// whatever the metadata says, e.g. an OwnerName field typed as text goes out as ComboBox.
        /// </summary>
        private readonly Dictionary<string, string> _replaceFieldTypeDictionary = new Dictionary<string, string>
        {
            {"ClosedByName", "ComboBox"},
            {"OpenedByName", "ComboBox"},
            {"UserName", "ComboBox"},
            {"OwnerName", "ComboBox"},
            {"AssignedToName", "ComboBox"},
            {"ResolvedByName", "ComboBox"}
        };
        /// <summary>
        /// Saves the given columns as the user's layout, keeping only Name and Width from each
        /// item; nothing is saved when fields is null or empty.
        /// </summary>
        private void SaveUserFields(EntityCode entityCode, List<UpdateFieldItem> fields, int userId, int projectId, int deptId, int listManagerId = 0)
        {
            // Field names are rewritten with ReplaceExternalValueOfFieldName before saving, the
            // counterpart of the ReplaceInternalValueOfFieldName step used when fields are read.
            ReplaceFieldHelper.ReplaceExternalValueOfFieldName(entityCode, fields);

            if (fields != null && fields.Any())
            {
                // Lists are stored by the list manager's ListTypeCode, so the manager entity must
                // be found first.
                if (entityCode == EntityCode.List)
                {
                    var listManagerEntity = _listManagerEntityManager.Get(listManagerId);
                    // If no list manager has that id, the request does nothing and raises no
                    // error.
                    if (listManagerEntity != null)
                    {
                        // Each item is turned into a fresh Metadata record with just Name and
                        // UserColWidth set; column order follows the request order.
                        _metadataManager.SaveListUserFields(fields.Select(x => new Metadata
                        {
                            Name = x.Name,
                            UserColWidth = x.Width
                        }), listManagerEntity.ListTypeCode, userId, projectId, deptId);
                    }
                }
                else if (entityCode == EntityCode.Project)
                {
                    // Project layouts are stored per user and department only; projectId is not
                    // passed.
                    _metadataManager.SaveUserFieldsForProjects(fields.Select(x => new Metadata
                    {
                        Name = x.Name,
                        UserColWidth = x.Width
                    }), userId, deptId);
                }
                else if (entityCode == EntityCode.Person)
                {
                    // Person layouts are likewise stored per user and department without a
                    // project.
                    _metadataManager.SaveUserFieldsForPersons(fields.Select(x => new Metadata
                    {
                        Name = x.Name,
                        UserColWidth = x.Width
                    }), userId, deptId);
                }
                else
                {
                    // All other entities save by entity code, user, project and department.
                    _metadataManager.SaveUserFields(fields.Select(x => new Metadata
                    {
                        Name = x.Name,
                        UserColWidth = x.Width
                    }), entityCode, userId, projectId, deptId);
                }
            }
        }

        /// <summary>
        /// Loads the user's saved layout, copies the widths from fields onto columns of the same
        /// name and saves the whole layout back, so column set and order stay as they were.
        /// </summary>
        private void UpdateAndSaveUserFields(EntityCode entityCode, List<UpdateFieldItem> fields, int projectId, int userId, int deptId, int listId = 0)
        {
            // Names are rewritten before matching, so the comparisons below use the stored form of
            // each name.
            ReplaceFieldHelper.ReplaceExternalValueOfFieldName(entityCode, fields);

            // For lists, SaveListUserFields receives the list-manager entity's ListTypeCode, as in
            // SaveUserFields.
            var listTypeCode = string.Empty;
            // For lists, the type code is resolved once here and used only by the save at the end.
            if (entityCode == EntityCode.List)
            {
                var listManagerEntity = _listManagerEntityManager.Get(listId);
                if (listManagerEntity != null)
                {
                    listTypeCode = listManagerEntity.ListTypeCode;
                }
            }
            // Reads the same saved set that GetAllFields returns when no flags are set; for an
            // unknown list manager this is an empty list and nothing is updated.
            var metadata = GetUserSavedFields(entityCode, userId, projectId, deptId, listId);

            // fields is enumerated without a null check, so callers must supply a list; an empty
            // list still re-saves the layout unchanged.
            foreach (var updateFieldItem in fields)
            {
                // Matching is exact and case-sensitive; a name not in the saved layout is ignored,
                // so Patch cannot add columns.
                var field = metadata.FirstOrDefault(x => x.Name == updateFieldItem.Name);
                if (field != null)
                {
                    // If the request holds the same name twice, the later width wins because both
                    // write the same saved entry.
                    field.UserColWidth = updateFieldItem.Width;
                }
            }
            // Save routing mirrors SaveUserFields, but here the whole loaded layout is written,
            // not only the columns the request sent.
            if (entityCode == EntityCode.List)
            {
                _metadataManager.SaveListUserFields(metadata, listTypeCode, userId, projectId, deptId);
            }
            else if (entityCode == EntityCode.Project)
            {
                _metadataManager.SaveUserFieldsForProjects(metadata, userId, deptId);
            }
            else if (entityCode == EntityCode.Person)
            {
                _metadataManager.SaveUserFieldsForPersons(metadata, userId, deptId);
            }
            else
            {
                _metadataManager.SaveUserFields(metadata, entityCode, userId, projectId, deptId);
            }
        }

        /// <summary>
        /// Finds one field by name in the project's full field set (project, traceability and
        /// special fields), shaped as in GetAllFields and typed as a single GridFieldResponse.
        /// </summary>
        private GridFieldResponse GetField(EntityCode entityCode, string fieldName, int projectId, int listId = 0)
        {
            // Always the project field set, never the user's saved layout, so a field hidden by
            // the user can still be found.
            var allFields = GetProjectFields(entityCode, projectId, listId);
            // Traceability fields are added only when no field of the same name is already
            // present, so project fields win on a name clash.
            allFields.AddRange(_metadataManager.GetTraceabilityFields(entityCode).Where(g => allFields.All(f => f.Name != g.Name)));
            // Special fields come last and likewise never replace a field already in the list.
            allFields.AddRange(_metadataManager.GetSpecialFields(entityCode).Where(g => allFields.All(f => f.Name != g.Name)));

            // Same Test removals as GetAllFields, so Steps and ExpectedResult can't be fetched by
            // name either.
            if (entityCode == EntityCode.Test)
            {
                allFields.RemoveAll(x => x.Name == "Steps" || x.Name == "ExpectedResult");
            }

            // Start and finish of a test run are reported as DateTime fields, with both the
            // numeric and the string type kept in step.
            if (entityCode == EntityCode.TestRun)
            {
                foreach (var field in allFields.Where(x => x.Name == "DateStarted" || x.Name == "DateFinished"))
                {
                    field.IntFieldType = (int)FieldTypes.DateTime;
                    field.FieldType = FieldTypes.DateTime.ToString();
                }
            }

            // SynchedIds on defects and requirements is reported as multi-line text.
            if (entityCode == EntityCode.Defect || entityCode == EntityCode.Requirement)
            {
                foreach (var field in allFields.Where(x => x.Name == "SynchedIds"))
                {
                    field.IntFieldType = (int)FieldTypes.MultipleText;
                    field.FieldType = FieldTypes.MultipleText.ToString();
                }
            }

            // Renaming happens before the name lookup, so fieldName must be given in its renamed
            // form.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, allFields, false);

            // Exact, case-sensitive match; if several fields share the name, the first one in list
            // order is used.
            var metadata = allFields.FirstOrDefault(x => x.Name == fieldName);
            if (metadata == null)
            {
                // A plain Exception carrying the requested name; this method never returns null.
                throw new Exception(string.Format("Unknown field: '{0}'.", fieldName));
            }
            // Mapped one by one here, so there is no collection wrapper or result-set count,
            // unlike GetAllFields.
            var fieldResponse = _mapper.MapToResponse<GridFieldResponse, Metadata>(metadata);

            // The single-field overload gives a lookup the same ComboBox override as fields in a
            // collection.
            ReplaceFieldTypes(fieldResponse);
            return fieldResponse;
        }
        
        /// <summary>
        /// Picks the base field set for an entity; each branch returns a new list so callers can
        /// add and remove entries without touching the manager's collection object.
        /// </summary>
        private List<Metadata> GetProjectFields(EntityCode entityCode, int projectId, int listId)
        {
            switch (entityCode)
            {
                case EntityCode.List:
                    // A list has no field set without a list id, so zero or a negative id yields
                    // an empty result.
                    if (listId > 0)
                    {
                        return _metadataManager.GetProjectFieldsForList(projectId, listId).ToList();
                    }

                    return new List<Metadata>();

                // Projects and persons have fixed field sets that don't depend on projectId.
                case EntityCode.Project:
                    return _metadataManager.GetFieldsForProjects().ToList();

                case EntityCode.Person:
                    return _metadataManager.GetFieldsForPersons().ToList();
            }

            // Every other entity code, including ReqSet and Alert, takes the generic per-project
            // lookup.
            return _metadataManager.GetProjectFields(entityCode, projectId).ToList();
        }

        /// <summary>
        /// Loads the user's stored column layout with the same per-entity routing as
        /// GetProjectFields; the result is a new list the caller may change.
        /// </summary>
        private List<Metadata> GetUserSavedFields(EntityCode entityCode, int userId, int projectId, int deptId, int listId)
        {
            switch (entityCode)
            {
                case EntityCode.List:
                    // The list id is used both to find the manager's ListTypeCode and as the list
                    // key of the saved-fields call.
                    var listManagerEntity = _listManagerEntityManager.Get(listId);
                    if (listManagerEntity != null)
                    {
                        return _metadataManager.GetUserSavedFieldsForLists(listId, listManagerEntity.ListTypeCode, userId, projectId, deptId, true).ToList();
                    }

                    // An unknown list manager gives an empty layout instead of an error.
                    return new List<Metadata>();

                // Project and person layouts are keyed by user and department only.
                case EntityCode.Project:
                    return _metadataManager.GetUserSavedFieldsForProjects(userId, deptId, true).ToList();

                case EntityCode.Person:
                    return _metadataManager.GetUserSavedFieldsForPersons(userId, deptId, true).ToList();
            }

            // Generic case keyed by entity code, user, project and department.
            return _metadataManager.GetUserSavedFields(entityCode, userId, projectId, deptId, true).ToList();
        }

        /// <summary>
        /// Builds the column collection for entity type T from one of three sources chosen by the
        /// flags, then applies the per-entity renames, removals and type fixes and maps the result.
        /// </summary>
        private ResponseGridFieldCollection GetAllFields<T>(bool defaultFields, bool getAll, bool baseFieldsOnly, int userId,
            int projectId, int deptId, int listId = 0)
            where T : class, IEntity
        {
            List<Metadata> metadata;
            // The entity code is derived from T, so the generic type argument of the public
            // overloads decides which metadata is read.
            var entityCode = ZALNETIA.Common.Domain.Extension.EntityExtension.GetEntityCode<T>();

            // Either flag starts from the project's field set; with neither, the user's saved
            // layout is used and baseFieldsOnly has no effect.
            if (defaultFields || getAll)
            {
                metadata = GetProjectFields(entityCode, projectId, listId);
                // With both flags true, defaultFields wins: the default subset is returned and
                // traceability and special fields are never added.
                if (defaultFields)
                {
                    // GetDefaultFields receives the project fields just loaded and returns its own
                    // list, which replaces them.
                    metadata = _metadataManager.GetDefaultFields(entityCode, 0, projectId, metadata, true).ToList();
                }
                else if (!baseFieldsOnly)
                {
                    // Full set: with OnlyBaseFields false, traceability and special fields are
                    // appended wherever their names are not already taken, e.g. GetAll true and
                    // OnlyBaseFields false.
                    metadata.AddRange(_metadataManager.GetTraceabilityFields(entityCode).Where(g => metadata.All(f => f.Name != g.Name)));
                    metadata.AddRange(_metadataManager.GetSpecialFields(entityCode).Where(g => metadata.All(f => f.Name != g.Name)));
                }
            }
            else
            {
                // Default path when neither flag is set, for example loading a grid with its saved
                // layout.
                metadata = GetUserSavedFields(entityCode, userId, projectId, deptId, listId);
            }

            // The per-entity fixes below run on whichever source was chosen, so default, full and
            // saved layouts all come out shaped the same way.
            if (entityCode == EntityCode.Test)
            {
                metadata.RemoveAll(x => x.Name == "Steps" || x.Name == "ExpectedResult");
            }

            if (entityCode == EntityCode.TestRun)
            {
                foreach (var field in metadata.Where(x => x.Name == "DateStarted" || x.Name == "DateFinished"))
                {
                    field.IntFieldType = (int)FieldTypes.DateTime;
                    field.FieldType = FieldTypes.DateTime.ToString();
                }
            }

            if (entityCode == EntityCode.Defect || entityCode == EntityCode.Requirement)
            {
                foreach (var field in metadata.Where(x => x.Name == "SynchedIds"))
                {
                    field.IntFieldType = (int)FieldTypes.MultipleText;
                    field.FieldType = FieldTypes.MultipleText.ToString();
                }
            }
            
            // AppCode is removed for list managers whatever its case, the only case-insensitive
            // removal here.
            if (entityCode == EntityCode.ListManagerEntity)
            {
                metadata.RemoveAll(x => string.Equals(x.Name, "AppCode", StringComparison.CurrentCultureIgnoreCase));
            }

            // Removed by exact name for work hours.
            if (entityCode == EntityCode.WorkHour)
            {
                metadata.RemoveAll(x => x.Name == "UserId" || x.Name == "ProjPlanName");
            }
            
            // DeptId is never offered as a project column.
            if (entityCode == EntityCode.Project)
            {
                metadata.RemoveAll(x => x.Name == "DeptId");
            }

            // IsADAccount and ADSearchValue are never offered as person columns.
            if (entityCode == EntityCode.Person)
            {
                metadata.RemoveAll(x => x.Name == "IsADAccount");
                metadata.RemoveAll(x => x.Name == "ADSearchValue");
            }

            // Names are renamed after the removals, so the removals above must use the names as
            // stored, not the renamed ones.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, metadata, false);
            // Default fields keep the order GetDefaultFields returned; the full and saved sets are
            // sorted by caption, so a user's saved column order is not kept in this response.
            if (!defaultFields)
            {
                metadata = metadata.OrderBy(x => x.Caption).ToList();
            }

            // The count is passed so the collection's result-set metadata reflects how many fields
            // are returned.
            var fieldsResponse = _mapper.MapToResponse<GridFieldResponse, Metadata>(metadata, null, metadata.Count);

            // Runs on the mapped responses, so the ComboBox override replaces whatever Type the
            // mapper produced.
            ReplaceFieldTypes(fieldsResponse.Results);

            // Results is copied into a List so callers such as the test-set tests overload can
            // insert, filter and sort it.
            return new ResponseGridFieldCollection
            {
                Metadata = fieldsResponse.Metadata,
                Results = fieldsResponse.Results.ToList()
            };
        }

        /// <summary>
        /// Sets the ComboBox type on every field whose name is a key of
        /// _replaceFieldTypeDictionary; names are compared exactly and case-sensitively.
        /// </summary>
        private void ReplaceFieldTypes(GridFieldResponse[] fields)
        {
            foreach (var replaceField in _replaceFieldTypeDictionary)
            {
                // If several fields share a name, all of them are changed, not only the first.
                foreach (var field in fields.Where(x => x.Name == replaceField.Key))
                {
                    field.Type = replaceField.Value;
                }
            }
        }

        /// <summary>
        /// Single-field form of the override, used by GetField.
        /// </summary>
        private void ReplaceFieldTypes(GridFieldResponse field)
        {
            foreach (var replaceField in _replaceFieldTypeDictionary)
            {
                if (field.Name == replaceField.Key)
                {
                    field.Type = replaceField.Value;
                    // Dictionary keys are unique, so once one matches no other key can; the loop
                    // stops there.
                    break;
                }
            }
        }

        #endregion
    }
}
