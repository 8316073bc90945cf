/*
 * Exposes saved query filters over ServiceStack-style Get, Post, Patch and Delete handlers, one
 * overload per request type, and each routes through ExecuteRequest into a shared private helper
 * with a fixed EntityCode. On save, AddFilter and UpdateFilter rewrite client conditions into
 * stored FilterItem rows: folder ids become full folder names, person ids become person names, and
 * the -1/-2/-3 sentinels become placeholder tokens. On read, GetFilterFullById reverses this into
 * JSON ValueCaption pairs. All handlers take the department, user, project and list type from the
 * shared _requestContext, and every stored string is passed through _unicodeHelper: Encode when
 * saving, Decode when returning.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ServiceStack.Text;
using ralbeRio.Service.Entity.UI.Filter;
using ralbeRio.Service.Entity.UI.Filter.DeptPerson;
using ralbeRio.Service.Entity.UI.Filter.Project;
using ralbeRio.Service.Entity.UI.Filter.Defect;
using ralbeRio.Service.Entity.UI.Filter.Release;
using ralbeRio.Service.Entity.UI.Filter.Requirement;
using ralbeRio.Service.Entity.UI.Filter.Test;
using ralbeRio.Service.Entity.UI.Filter.TestSet;
using ralbeRio.Service.Entity.UI.Filter.TestConfiguration;
using ralbeRio.Service.Entity.UI.Filter.TestRun;
using ralbeRio.Service.Entity.UI.Filter.TestRunAdHoc;
using ralbeRio.Service.Entity.UI.Filter.TestSchedule;
using ralbeRio.Service.Entity.UI.Filter.TestHost;
using ralbeRio.Service.Entity.UI.Filter.ProjectTask;
using ralbeRio.Service.Entity.UI.Filter.List;
using ralbeRio.Service.Entity.UI.Filter.ListManager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Filters manipulation service.
    /// </summary>
    public class FilterService : SecureRequestServiceBase
    {
        /// <summary>
        /// Storage and lookup for filters and their condition items; every read, duplicate-name
        /// check, insert, update and delete goes through it.
        /// </summary>
        private readonly IFilterManager _filterManager;
        /// <summary>
        /// Per-request identity (UserId, DeptId, ProjId, ListTypeCode, custom field group); it
        /// scopes every query, so handlers depend on it being populated before they run.
        /// </summary>
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _requestContext;
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// Encodes condition values on save and decodes responses and values on read; both
        /// directions must stay paired or stored text will not round-trip.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Resolves folder ids to full folder names when saving, and both ids and full names back
        /// to folders when reading.
        /// </summary>
        private readonly IFolderManager _folderManager;
        /// <summary>
        /// Resolves person ids and names, always limited to the request's department via
        /// GetUsersByDeptId.
        /// </summary>
        private readonly IPersonManager _personManager;
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly ICustomFieldManager _customFieldManager;
        /// <summary>
        /// Supplies the field metadata that decides whether a condition field holds persons.
        /// </summary>
        private readonly IMetadataManager _metadataManager;

        /// <summary>
        /// Only stores the injected collaborators; the security, notification and caching services
        /// are handed to SecureRequestServiceBase, which wraps each handler through ExecuteRequest.
        /// </summary>
        public FilterService(ISecurityByRequestProvider securityByRequestProvider, IFilterManager filterManager, ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext, IDtoMapper mapper, ZALNETIA.Core.Contracts.Business.INotificationSendContext notificationSendContext, IUnicodeHelper unicodeHelper, ZALNETIA.Core.Contracts.Caching.IQacServiceCache qacServiceCache, ZALNETIA.Core.Contracts.Caching.ICachingContext cachingContext, IFolderManager folderManager, IPersonManager personManager, IListManagerEntityManager listManagerEntityManager, ICustomFieldManager customFieldManager, IMetadataManager metadataManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _filterManager = filterManager;
            _requestContext = requestContext;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _folderManager = folderManager;
            _personManager = personManager;
            _listManagerEntityManager = listManagerEntityManager;
            _customFieldManager = customFieldManager;
            _metadataManager = metadataManager;
        }

        #region FilterFullGetById
        /// <summary>
        /// Each full-by-id handler passes the entity code and request id to GetFilterFullById,
        /// which returns nothing for a filter the caller cannot see under GetFilter's department,
        /// project and owner rules.
        /// </summary>
        public FilterResponseFull Get(DeptPersonFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.DeptPerson, r.Id));
        }

        public FilterResponseFull Get(ProjectFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Project, r.Id));
        }

        public FilterResponseFull Get(DefectFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Defect, r.Id));
        }

        public FilterResponseFull Get(ReleaseFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Release, r.Id));
        }

        public FilterResponseFull Get(RequirementFilterGetByIdRequest request)
        {
            // Requirement filters are stored under EntityCode.Design, not a Requirement code.
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Design, r.Id));
        }

        public FilterResponseFull Get(TestFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Test, r.Id));
        }

        public FilterResponseFull Get(TestSetFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.TestSet, r.Id));
        }

        public FilterResponseFull Get(TestConfigurationFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.TestConfigurations, r.Id));
        }

        public FilterResponseFull Get(TestRunFilterGetByIdRequest request)
        {
            // Test run and ad hoc test run filters both use EntityCode.Execution, so the two
            // request types read and write the same pool of filters.
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Execution, r.Id));
        }

        public FilterResponseFull Get(TestRunAdHocFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Execution, r.Id));
        }

        public FilterResponseFull Get(TestScheduleFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.Testcycle, r.Id));
        }

        public FilterResponseFull Get(TestHostFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.TestAgent, r.Id));
        }

        public FilterResponseFull Get(ProjectTaskFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.ProjectTask, r.Id));
        }

        public FilterResponseFull Get(ListFilterGetByIdRequest request)
        {
            // The list type is not part of this call; GetFilterFullById uses
            // _requestContext.ListTypeCode to choose the list fields.
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.List, r.Id));
        }

        public FilterResponseFull Get(ListManagerFilterGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetFilterFullById(EntityCode.ListManager, r.Id));
        }
        #endregion

        #region FiltersGetAll
        /// <summary>
        /// Each list handler returns every non-reserved filter for one entity code in the caller's
        /// department, project and user scope.
        /// </summary>
        public ResponseFilterCollection Get(DeptPersonFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.DeptPerson));
        }

        public ResponseFilterCollection Get(ProjectFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.Project));
        }

        public ResponseFilterCollection Get(DefectFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.Defect));
        }

        public ResponseFilterCollection Get(ReleaseFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.Release));
        }

        public ResponseFilterCollection Get(RequirementFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.Design));
        }

        public ResponseFilterCollection Get(TestFilterGetRequest request)
        {
            return ExecuteRequest(request, r => GetFilters(EntityCode.Test));
        }

        public ResponseFilterCollection Get(TestSetFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.TestSet));
        }

        public ResponseFilterCollection Get(TestConfigurationFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.TestConfigurations));
        }

        public ResponseFilterCollection Get(TestRunFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.Execution));
        }

        public ResponseFilterCollection Get(TestRunAdHocFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.Execution));
        }

        public ResponseFilterCollection Get(TestScheduleFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.Testcycle));
        }

        public ResponseFilterCollection Get(TestHostFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.TestAgent));
        }

        public ResponseFilterCollection Get(ProjectTaskFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.ProjectTask));
        }

        public ResponseFilterCollection Get(ListFilterGetRequest request)
        {
            // List filters are keyed by the composite string "List-" plus the list type code, so
            // each list type has its own set of filters; with type code X the key is "List-X".
            return ExecuteRequest(request, r =>  GetFilters($"{EntityCode.List}-{_requestContext.ListTypeCode}"));
        }

        public ResponseFilterCollection Get(ListManagerFilterGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFilters(EntityCode.ListManager));
        }
        #endregion

        #region FiltersComboboxGetAll
        /// <summary>
        /// Combobox variants return the same filters as the plain list, but sorted by title and
        /// reduced to id, title and access type.
        /// </summary>
        public ComboboxResponse Get(DeptPersonFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.DeptPerson));
        }

        public ComboboxResponse Get(ProjectFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.Project));
        }

        public ComboboxResponse Get(DefectFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.Defect));
        }

        public ComboboxResponse Get(ReleaseFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.Release));
        }

        public ComboboxResponse Get(RequirementFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.Design));
        }

        public ComboboxResponse Get(TestFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => GetFiltersCombobox(EntityCode.Test));
        }

        public ComboboxResponse Get(TestSetFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.TestSet));
        }

        public ComboboxResponse Get(TestConfigurationFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.TestConfigurations));
        }

        public ComboboxResponse Get(TestRunFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.Execution));
        }

        public ComboboxResponse Get(TestRunAdHocFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.Execution));
        }

        public ComboboxResponse Get(TestScheduleFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.Testcycle));
        }

        public ComboboxResponse Get(TestHostFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.TestAgent));
        }

        public ComboboxResponse Get(ProjectTaskFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.ProjectTask));
        }

        public ComboboxResponse Get(ListFiltersComboboxGetRequest request)
        {
            // Uses the same composite "List-{ListTypeCode}" key as the plain list endpoint, so
            // both show the same filters.
            return ExecuteRequest(request, r =>  GetFiltersCombobox($"{EntityCode.List}-{_requestContext.ListTypeCode}"));
        }

        public ComboboxResponse Get(ListManagerFiltersComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>  GetFiltersCombobox(EntityCode.ListManager));
        }

        #endregion

        #region FiltersPost
        /// <summary>
        /// Department-person and project filters take the project from the request context rather
        /// than the request body, as these entities are not scoped by a project the client picks.
        /// </summary>
        public FilterResponse Post(DeptPersonFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    // filterType decides both visibility and whether the project id is kept or
                    // reset to 0 inside AddFilter.
                    return AddFilter(EntityCode.DeptPerson, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(ProjectFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Project, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(DefectFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    // From here on the project comes from the request body's ProjectId, while user
                    // and department still come from the authenticated context.
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Defect, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(ReleaseFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Release, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(RequirementFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Design, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Test, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestSetFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.TestSet, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestConfigurationFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.TestConfigurations, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestRunFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Execution, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestRunAdHocFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Execution, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestScheduleFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.Testcycle, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(TestHostFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.TestAgent, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(ProjectTaskFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.ProjectTask, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(ListFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;
                    // Condition parsing and validation use EntityCode.List, but the stored filter
                    // carries the composite "List-{type}" key, so the overload that takes both
                    // codes is called.
                    var entityCode = $"{EntityCode.List}-{_requestContext.ListTypeCode}";

                    // Passes both the enum (for metadata and validation) and the string key (for
                    // storage and duplicate checks).
                    return AddFilter(EntityCode.List, entityCode, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        public FilterResponse Post(ListManagerFilterPostRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var projId = r.ProjectId;
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    return AddFilter(EntityCode.ListManager, r.Title, r.Conditions, r.FilterType, userId, projId, deptId);
                });
        }

        #endregion

        #region FiltersPatch
        /// <summary>
        /// Patch handlers pass the request id with the new title, type and conditions; UpdateFilter
        /// reads project, user and department from the context, not from the request.
        /// </summary>
        public FilterResponse Patch(DeptPersonFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.DeptPerson, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(ProjectFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Project, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(DefectFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Defect, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(ReleaseFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Release, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(RequirementFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Design, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Test, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestSetFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.TestSet, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestConfigurationFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.TestConfigurations, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestRunFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Execution, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestRunAdHocFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Execution, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestScheduleFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.Testcycle, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(TestHostFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.TestAgent, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(ProjectTaskFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.ProjectTask, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(ListFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    // For lists, UpdateFilter gets only EntityCode.List; the list type reaches
                    // field lookup through _requestContext.ListTypeCode.
                    return UpdateFilter(EntityCode.List, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        public FilterResponse Patch(ListManagerFilterPatchRequest request)
        {
            return ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    return UpdateFilter(EntityCode.ListManager, id, r.Title, r.FilterType, r.Conditions);
                });
        }

        #endregion

        #region FiltersDelete
        /// <summary>
        /// Delete handlers ignore the entity type: any filter id the caller can see through
        /// GetFilter is removed, and an id that cannot be seen is silently ignored.
        /// </summary>
        public void Delete(DeptPersonFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(ProjectFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(DefectFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(ReleaseFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(RequirementFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestSetFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestConfigurationFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestRunFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestRunAdHocFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestScheduleFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(TestHostFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(ProjectTaskFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(ListFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }

        public void Delete(ListManagerFilterDeleteRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    var id = r.Id;

                    DeleteFilter(id);
                });
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Picks the field metadata used to find person-typed fields: list fields depend on project
        /// and list type, project and person fields are global, and all other entities use
        /// project-specific fields for that entity code.
        /// </summary>
        private List<Metadata> GetFields(EntityCode entityCode, int projectId, string listTypeCode)
        {
            return entityCode == EntityCode.List
                ? _metadataManager.GetProjectFieldsForList(projectId, listTypeCode).ToList()
                : entityCode == EntityCode.Project
                    ? _metadataManager.GetFieldsForProjects().ToList()
                    : entityCode == EntityCode.DeptPerson
                        ? _metadataManager.GetFieldsForPersons().ToList()
                        : _metadataManager.GetProjectFields(entityCode, projectId).ToList();
        }

        /// <summary>
        /// Builds the full editable view of one filter, turning stored condition values back into
        /// what the client shows.
        /// </summary>
        private FilterResponseFull GetFilterFullById(EntityCode entityCode, int filterId)
        {
            // Uses the context project for both the visibility check and the field metadata, so a
            // filter from another project is not returned.
            var projectId = _requestContext.ProjId;
            // Reads the filter with its items only after GetFilter confirms the caller may see it;
            // otherwise the response is mapped from null.
            var filter = GetFilter(filterId, _requestContext.UserId, projectId, _requestContext.DeptId) != null
                ? _filterManager.GetWithFilterItems(filterId)
                : null;
            var fields = GetFields(entityCode, projectId, _requestContext.ListTypeCode);
            // Custom field types are keyed by the condition field name "Custom{Number}", for
            // example Number 7 becomes "Custom7", and only the current context group is kept; two
            // custom fields with the same Number in one group would make ToDictionary throw.
            var customFieldsGroupId = _requestContext.GetCustomFieldGroupId();
            var customFields = _customFieldManager.GetCustomFields(entityCode, null, null)
                .Where(cf => cf.GroupId == customFieldsGroupId)
                .ToDictionary(f => $"Custom{f.Number}", f => f.FieldType);


            var response = _mapper.MapToResponse<FilterResponseFull, Filter>(filter);
            // Decodes the mapped response as a whole; the individual condition values are decoded
            // again one by one at the end of the loop.
            _unicodeHelper.Decode(response);

            foreach (var conditionItem in response.Conditions)
            {
                // Converts the stored field name back to the client-facing name, the inverse of
                // the ReplaceExternalValueOfFieldName step used when saving.
                var fieldName = ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, conditionItem.Field);

                // Caption-based overrides take priority over the translated name for linkage and
                // all-notes conditions, whose stored field names do not identify them.
                if (conditionItem.Caption.StartsWith("Linkages:"))
                    fieldName = "LinkagesTitle";
                if (conditionItem.Caption == "Notes (All)")
                    fieldName = "NotesAll";

                var needToDecodePersons = false;
                // A field is person-valued when its metadata type is PersonList or PersonSingle
                // (case-insensitive); when the metadata is missing or differs, a fixed list of
                // known person-name columns is checked instead.
                var field = fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.CurrentCultureIgnoreCase));
                if (field != null
                    && (string.Equals(field.FieldType, FieldTypes.PersonList.ToString(), StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(field.FieldType, FieldTypes.PersonSingle.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                {
                    needToDecodePersons = true;
                }
                else
                {
                    switch (fieldName.ToLower())
                    {
                        case "ownername":
                        case "assignedtoname":
                        case "openedbyname":
                        case "closedbyname":
                        case "resolvedbyname":
                        case "lastrunbyname":
                        case "runbyusername":
                        case "lastrunbyusername":
                        case "username":
                            needToDecodePersons = true;
                            break;
                    }
                }

                // Folder values are converted back only for equality, inequality and "belongs to"
                // conditions; other operators keep their raw text.
                var folderCondition = string.Equals(fieldName, "FolderName", StringComparison.CurrentCultureIgnoreCase)
                    && (string.Equals(conditionItem.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(conditionItem.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(conditionItem.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));

                // Person values are converted under the same three operators; "contains" and
                // similar conditions keep the raw text.
                var decodeValues = needToDecodePersons && (string.Equals(conditionItem.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(conditionItem.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(conditionItem.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));


                // This first folder pass handles values that are all integer ids; if even one
                // value does not parse, the count check fails and the values are left for the
                // name-based pass below.
                if (folderCondition)
                {
                    var folderIds = new List<int>();
                    foreach (var value in conditionItem.Value)
                    {
                        int folderId;
                        if (int.TryParse(value, out folderId))
                            folderIds.Add(folderId);
                    }

                    // Only a fully numeric value list is resolved; for example ["12","x"] gives
                    // one id against two values and is skipped.
                    if (folderIds.Count == conditionItem.Value.Count)
                    {
                        var folderIdsArray = folderIds.ToArray();
                        var folders = _folderManager.GetCollection(x => folderIdsArray.Contains(x.Id)).ToList();
                        var valueWithCaptions = new List<string>();
                        // Keeps the original value order and drops ids with no matching folder;
                        // each survivor is serialized as a {Value: id, Caption: FolderName} JSON
                        // string.
                        foreach (var conditionValue in conditionItem.Value)
                        {
                            var folder = folders.FirstOrDefault(x => x.Id.ToString() == conditionValue);
                            if (folder != null)
                            {
                                var valueObject = new ValueCaption { Value = folder.Id.ToString(), Caption = folder.FolderName };
                                valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                            }
                        }

                        conditionItem.Value = valueWithCaptions;
                    }
                }

                // Second folder pass treats the current values as full folder names, which is what
                // AddFilter and UpdateFilter store, and replaces each matched one with an id/name
                // JSON pair; values that match no FullFolderName are dropped.
                if (folderCondition)
                {
                    var fullFolderNames = conditionItem.Value.ToArray();
                    var folders = _folderManager.GetCollection(x => fullFolderNames.Contains(x.FullFolderName)).ToList();
                    var valueWithCaptions = new List<string>();
                    foreach (var conditionValue in conditionItem.Value)
                    {
                        var folder = folders.FirstOrDefault(x => x.FullFolderName == conditionValue);
                        if (folder != null)
                        {
                            var valueObject = new ValueCaption { Value = folder.Id.ToString(), Caption = folder.FolderName };
                            valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                        }
                    }

                    conditionItem.Value = valueWithCaptions;
                }

                // First person pass: when every value is a numeric id, it resolves the persons
                // within the request's department and emits id/name JSON pairs.
                if (decodeValues)
                {
                    var userIds = new List<int>();
                    foreach (var value in conditionItem.Value)
                    {
                        int personId;
                        if (int.TryParse(value, out personId))
                            userIds.Add(personId);
                    }

                    // Ids that match no person in the department are dropped rather than kept as
                    // raw numbers.
                    if (userIds.Count == conditionItem.Value.Count)
                    {
                        var userIdsArray = userIds.ToArray();
                        var persons = _personManager.GetUsersByDeptId(_requestContext.DeptId, x => userIdsArray.Contains(x.Id), null).ToList();
                        var valueWithCaptions = new List<string>();
                        foreach (var conditionValue in conditionItem.Value)
                        {
                            var person = persons.FirstOrDefault(x => x.Id.ToString() == conditionValue);
                            if (person != null)
                            {
                                var valueObject = new ValueCaption { Value = person.Id.ToString(), Caption = person.PersonName };
                                valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                            }
                        }

                        conditionItem.Value = valueWithCaptions;
                    }
                }

                // Second person pass works on stored person names and on the three placeholder
                // tokens written at save time, emitting id/name JSON pairs.
                if (decodeValues)
                {
                    var personNames = conditionItem.Value.ToArray();
                    var persons = _personManager.GetUsersByDeptId(_requestContext.DeptId, x => personNames.Contains(x.PersonName), null).ToList();
                    var valueWithCaptions = new List<string>();
                    foreach (var conditionValue in conditionItem.Value)
                    {
                        // Placeholder tokens map back to the sentinel ids the client sent:
                        // &UserName to -1, &AssignedToName to -2, &OwnerName to -3, with bracketed
                        // captions for display.
                        if (conditionValue == "&UserName")
                        {
                            var valueObject = new ValueCaption { Value = "-1", Caption = "[User Currently Logged On]" };
                            valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                        }
                        else if  (conditionValue == "&AssignedToName")
                        {
                            var valueObject = new ValueCaption { Value = "-2", Caption = "[Assigned To]" };
                            valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                        }
                        else if (conditionValue == "&OwnerName")
                        {
                            var valueObject = new ValueCaption { Value = "-3", Caption = "[Owner]" };
                            valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                        }
                        else
                        {
                            // Names are matched exactly and case-sensitively; a name with no
                            // person in the department is dropped from the value list.
                            var person = persons.FirstOrDefault(x => x.PersonName == conditionValue);
                            if (person != null)
                            {
                                var valueObject = new ValueCaption { Value = person.Id.ToString(), Caption = person.PersonName };
                                valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                            }
                        }
                    }

                    conditionItem.Value = valueWithCaptions;
                }
                
                // The lookup uses the original stored field name, because conditionItem.Field is
                // only overwritten with the translated name after this check.
                if (customFields.ContainsKey(conditionItem.Field))
                {
                    var customType = customFields[conditionItem.Field];
                    // SQL lookup custom fields have no id/caption mapping, so each raw value is
                    // wrapped as a pair whose value and caption are the same.
                    if (string.Equals("SQL Look Up Sub", customType, StringComparison.CurrentCultureIgnoreCase)) // sql lookup
                    {
                        var valueWithCaptions = new List<string>();
                        foreach (var conditionValue in conditionItem.Value)
                        {
                            var valueObject = new ValueCaption { Value = conditionValue, Caption = conditionValue};
                            valueWithCaptions.Add(JsonSerializer.SerializeToString(valueObject));
                        }

                        conditionItem.Value = valueWithCaptions;
                    }
                }

                // Writing the translated field name last keeps the custom-field check above
                // working on the stored name.
                conditionItem.Field = fieldName;
                // Decodes every value, including the JSON pairs built above, before the response
                // is returned.
                conditionItem.Value = conditionItem.Value.Select(x => _unicodeHelper.Decode(x)).ToList();
            }

            return response;
        }

        /// <summary>
        /// Converts the enum to its name so fixed entity types and composite list keys share one
        /// query path.
        /// </summary>
        private ResponseFilterCollection GetFilters(EntityCode entityCode)
        {
            return GetFilters(entityCode.ToString());
        }

        /// <summary>
        /// Loads filters visible to the caller's project, department and user, drops reserved
        /// filters, maps them, and decodes each result.
        /// </summary>
        private ResponseFilterCollection GetFilters(string entityCode)
        {
            var filters = _filterManager.GetFilters(entityCode, _requestContext.ProjId, _requestContext.DeptId, _requestContext.UserId)
                .Where(x => !ReservedFilters.IsFilterReserved(x)).ToList();

            // The filter count is passed as the total because the list is not paged here.
            var response = _mapper.MapToResponse<FilterResponse, Filter>(filters, null, filters.Count);
            if(response.Results != null)
            {
                foreach(var r in response.Results)
                {
                    _unicodeHelper.Decode(r);
                }
            }

            // Results is always non-null in the returned collection: a null mapped result becomes
            // an empty list.
            return new ResponseFilterCollection
                       {
                           Metadata = response.Metadata,
                           Results = response.Results?.ToList() ?? (new List<FilterResponse>())
                       };
        }

        /// <summary>
        /// Same conversion as GetFilters, so combobox and list endpoints resolve entity codes
        /// alike.
        /// </summary>
        private ComboboxResponse GetFiltersCombobox(EntityCode entityCode)
        {
            return GetFiltersCombobox(entityCode.ToString());
        }

        /// <summary>
        /// Builds combobox items directly, without the mapper; Total and Count both hold the full
        /// number of non-reserved filters.
        /// </summary>
        private ComboboxResponse GetFiltersCombobox(string entityCode)
        {
            var filters = _filterManager.GetFilters(entityCode.ToString(), _requestContext.ProjId, _requestContext.DeptId, _requestContext.UserId)
                .Where(x => !ReservedFilters.IsFilterReserved(x)).ToList();

            var response = new ComboboxResponse
                               {
                                   Total = filters.Count,
                                   Items = filters.OrderBy(x => x.Title).Select(x => new ComboboxItem { Value = x.Id.ToString(), Caption = x.Title, Type = x.AccessType.ToString() }).ToList(),
                                   Count = filters.Count
                               };

            // Decodes the whole response so that titles stored encoded come back readable.
            _unicodeHelper.Decode(response);

            return response;
        }

        /// <summary>
        /// Parses condition values as folder ids, ignoring non-numeric ones; with no numeric value
        /// at all it returns an empty list without querying.
        /// </summary>
        private List<Folder> GetFoldersFromConditionValues(List<string> values)
        {
            var ids = new List<int>();
            foreach (var value in values)
            {
                int id;
                if (int.TryParse(value, out id))
                    ids.Add(id);
            }

            if (ids.Any())
            {
                var idsArray = ids.ToArray();
                return _folderManager.GetCollection(f => idsArray.Contains(f.Id)).ToList();
            }

            return new List<Folder>();
        }

        /// <summary>
        /// Same id parsing as for folders, but persons are searched only within the request's
        /// department, so ids from other departments resolve to nothing.
        /// </summary>
        private List<Person> GetUsersFromConditionValues(List<string> values)
        {
            var ids = new List<int>();
            foreach (var value in values)
            {
                int id;
                if (int.TryParse(value, out id))
                    ids.Add(id);
            }

            if (ids.Any())
            {
                var idsArray = ids.ToArray();
                return _personManager.GetUsersByDeptId(_requestContext.DeptId, f => idsArray.Contains(f.Id), null).ToList();
            }

            return new List<Person>();
        }

        /// <summary>
        /// Uses the enum name as the storage key; only list filters need the two-code overload.
        /// </summary>
        private FilterResponse AddFilter(EntityCode entityCode, string title, List<ConditionItem> conditions, ZALNETIA.Common.Constants.FilterType filterType, int userId, int projId, int deptId)
        {
            return AddFilter(entityCode, entityCode.ToString(), title, conditions, filterType, userId, projId, deptId);
        }

        /// <summary>
        /// Converts client conditions into FilterItem rows, validates them, rejects duplicate names
        /// within the scope of the chosen type, inserts the filter, then saves its items.
        /// </summary>
        private FilterResponse AddFilter(EntityCode entityCode, string strEntityCode, string title, List<ConditionItem> conditions, ZALNETIA.Common.Constants.FilterType filterType, int userId, int projId, int deptId)
        {
            // Rejects reserved names and adjusts the "Public - " prefix according to the type, so
            // the duplicate check and the insert both use the adjusted title.
            var filterTitle = CheckFilterName(title, filterType);
            var fields = GetFields(entityCode, projId, _requestContext.ListTypeCode);
            var filterItems = conditions.Select(x =>
                {
                    // Translates the client-facing field name into the stored one;
                    // GetFilterFullById applies the reverse translation when reading.
                    var fieldName = ReplaceFieldHelper.ReplaceExternalValueOfFieldName(entityCode, x.Field);

                    var needToEncodePersons = false;
                    var field = fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.CurrentCultureIgnoreCase));
                    if (field != null
                        && (string.Equals(field.FieldType, FieldTypes.PersonList.ToString(), StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(field.FieldType, FieldTypes.PersonSingle.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        needToEncodePersons = true;
                    }
                    else
                    {
                        switch (fieldName.ToLower())
                        {
                            case "ownername":
                            case "assignedtoname":
                            case "openedbyname":
                            case "closedbyname":
                            case "resolvedbyname":
                            case "lastrunbyname":
                            case "runbyusername":
                            case "lastrunbyusername":
                            case "username":
                                needToEncodePersons = true;
                                break;
                        }
                    }

                    // The client sends folder conditions on FolderId, but they are stored on
                    // FolderName with full folder names as values.
                    fieldName = fieldName.Replace("FolderId", "FolderName");

                    var folderCondition = string.Equals(fieldName, "FolderName", StringComparison.CurrentCultureIgnoreCase)
                        && (string.Equals(x.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(x.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(x.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));

                    List<Folder> folders = null;
                    // Folders are loaded once per condition, not once per value, and are matched
                    // in memory in the loop below.
                    if (folderCondition)
                        folders = GetFoldersFromConditionValues(x.Value);

                    var encodeValues = needToEncodePersons && (string.Equals(x.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(x.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(x.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));

                    List<Person> persons = null;
                    if (encodeValues)
                        persons = GetUsersFromConditionValues(x.Value);

                    var value = new StringBuilder();

                    // Builds the stored value string; for example, person ids ["3","-1"], where 3
                    // is Ann, become "'Ann', '&UserName'" before encoding, while a single value is
                    // stored without quotes.
                    foreach (var v in x.Value)
                    {
                        string valueToAdd = v;
                        if (folderCondition)
                        {
                            // Folder ids with no matching folder are skipped, so they never reach
                            // the stored string.
                            var conditionFolder = folders?.FirstOrDefault(f => f.Id.ToString() == valueToAdd);
                            if (conditionFolder == null)
                                continue;

                            valueToAdd = conditionFolder.FullFolderName;
                        }
                        if (encodeValues)
                        {
                            // The negative sentinel ids stand for dynamic persons and are stored
                            // as tokens that GetFilterFullById maps back to the same ids.
                            if (valueToAdd == "-1")
                                valueToAdd = "&UserName";
                            else if (valueToAdd == "-2")
                                valueToAdd = "&AssignedToName";
                            else if (valueToAdd == "-3")
                                valueToAdd = "&OwnerName";
                            else
                            {
                                // Any other value must be the id of a person in the department; an
                                // unmatched or non-numeric value is skipped.
                                var person = persons?.FirstOrDefault(u => u.Id.ToString() == valueToAdd);
                                if (person == null)
                                    continue;

                                valueToAdd = person.PersonName;
                            }
                        }

                        // These replacements run for person fields under any operator, so
                        // free-text conditions that contain a bracketed caption also get the
                        // stored token.
                        if (needToEncodePersons && valueToAdd.Contains("[User Currently Logged On]"))
                            valueToAdd = valueToAdd.Replace("[User Currently Logged On]", "&UserName");

                        if (needToEncodePersons && valueToAdd.Contains("[Assigned To]"))
                            valueToAdd = valueToAdd.Replace("[Assigned To]", "&AssignedToName");

                        if (needToEncodePersons && valueToAdd.Contains("[Owner]"))
                            valueToAdd = valueToAdd.Replace("[Owner]", "&OwnerName");

                        // Quoting depends on the original value count, not on how many values
                        // survive the skips above.
                        if (x.Value.Count == 1)
                            value.Append(_unicodeHelper.Encode(valueToAdd));
                        else
                            value.AppendFormat("'{0}'", _unicodeHelper.Encode(valueToAdd));

                        // Separators are decided by comparing the value text with the last input
                        // value.
                        if (v != x.Value.LastOrDefault())
                            value.Append(", ");
                    }

                    // Seq is the 1-based position of the condition in the request list;
                    // parentheses and AND/OR are copied as given.
                    return new FilterItem
                        {
                            Seq = conditions.IndexOf(x) + 1,
                            Caption = x.Caption,
                            FieldName = fieldName,
                            Condition = x.Condition,
                            Value = value.ToString(),
                            AndOr = x.AndOr,
                            ParenthesisBegin = x.Open,
                            ParenthesisEnd = x.Close
                        };
                }).ToList();

            // The filter manager checks the stored values against field types for this entity
            // before anything is written; on failure nothing is saved.
            if (!_filterManager.IsConditionsValid(filterItems, entityCode.ToString(), projId, deptId, userId))
                throw new Exception("Invalid filter value. An inappropriate value is specified in one of the fields (for example, a character is specified in a numeric field).");

            Filter filter;
            // Duplicate-title scope depends on the type: company-wide is public with project 0,
            // project-specific is public in this project, private is non-public in this project
            // for this user, and private company-wide is non-public with project 0 for this user.
            switch (filterType)
            {
                case ZALNETIA.Common.Constants.FilterType.CompanyWide:
                    filter = _filterManager.GetCollection(x => x.IsPublic && x.Title == filterTitle && x.EntityCode == strEntityCode && x.DeptId == deptId && x.ProjectId == 0).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.ProjectSpecific:
                    filter = _filterManager.GetCollection(x => x.IsPublic && x.Title == filterTitle && x.EntityCode == strEntityCode && x.DeptId == deptId && x.ProjectId == projId).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.Private:
                    filter = _filterManager.GetCollection(x => !x.IsPublic && x.Title == filterTitle && x.EntityCode == strEntityCode && x.DeptId == deptId && x.ProjectId == projId && x.UpdateUserId == userId).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.PrivateCompanyWide:
                    filter = _filterManager.GetCollection(x => !x.IsPublic && x.Title == filterTitle && x.EntityCode == strEntityCode && x.DeptId == deptId && x.ProjectId == 0 && x.UpdateUserId == userId).FirstOrDefault();
                    break;

                default: throw new Exception($"Unknown filter type {filterType}");
            }

            // The error shows the title the client sent, not the prefix-adjusted title that was
            // compared.
            if (filter != null)
                throw new Exception($"The filter name ('{title}') is already used, please choose another name.");

            // IsPublic is true for the company-wide and project-specific types, and both
            // company-wide types store project 0; creator and updater are the same user when the
            // filter is created.
            var newFilter = _filterManager.Add(new Filter
                {
                    EntityCode = strEntityCode,
                    DeptId = deptId,
                    IsPublic = filterType == ZALNETIA.Common.Constants.FilterType.ProjectSpecific || filterType == ZALNETIA.Common.Constants.FilterType.CompanyWide,
                    Title = filterTitle,
                    UpdateUserId = userId,
                    DateCreated = DateTime.Now,
                    DateUpdated = DateTime.Now,
                    ProjectId = filterType == ZALNETIA.Common.Constants.FilterType.CompanyWide || filterType == ZALNETIA.Common.Constants.FilterType.PrivateCompanyWide ? 0 : projId,
                    CreateUserId = userId,
                    AccessType = filterType
                });

            // Items are saved only after the insert, because they need the new filter's id.
            SaveConditions(newFilter, filterItems);

            var response = _mapper.MapToResponse<FilterResponse, Filter>(newFilter);
            _unicodeHelper.Decode(response);

            return response;
        }

        /// <summary>
        /// Mirrors AddFilter's condition conversion and validation, but excludes the edited filter
        /// from the duplicate-name check and updates only a filter the caller can see.
        /// </summary>
        private FilterResponse UpdateFilter(EntityCode entityCode, int filterId, string title, ZALNETIA.Common.Constants.FilterType filterType, List<ConditionItem> conditions)
        {
            var deptId = _requestContext.DeptId;
            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;
            var listType = _requestContext.ListTypeCode;

            // The title is prefix-adjusted here as well, so changing a filter to or from
            // company-wide adds or removes "Public - ".
            title = CheckFilterName(title, filterType);
            var fields = GetFields(entityCode, projId, listType);
            var filterItems = conditions.Select(x =>
                {
                    var fieldName = ReplaceFieldHelper.ReplaceExternalValueOfFieldName(entityCode, x.Field);
                    var needToEncodePersons = false;
                    var field = fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.CurrentCultureIgnoreCase));
                    if (field != null
                        && (string.Equals(field.FieldType, FieldTypes.PersonList.ToString(), StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(field.FieldType, FieldTypes.PersonSingle.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                    {
                        needToEncodePersons = true;
                    }
                    else
                    {
                        switch (fieldName.ToLower())
                        {
                            case "ownername":
                            case "assignedtoname":
                            case "openedbyname":
                            case "closedbyname":
                            case "resolvedbyname":
                            case "lastrunbyname":
                            case "runbyusername":
                            case "lastrunbyusername":
                            case "username":
                                needToEncodePersons = true;
                                break;
                        }
                    }

                    // Same FolderId to FolderName rename as in AddFilter, so saved and updated
                    // filters store folders the same way.
                    fieldName = fieldName.Replace("FolderId", "FolderName");

                    var folderCondition = string.Equals(fieldName, "FolderName", StringComparison.CurrentCultureIgnoreCase)
                        && (string.Equals(x.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(x.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(x.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));

                    List<Folder> folders = null;
                    if (folderCondition)
                        folders = GetFoldersFromConditionValues(x.Value);

                    var encodeValues = needToEncodePersons && (string.Equals(x.Condition, "exactly matches =", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(x.Condition, "not equal <>", StringComparison.CurrentCultureIgnoreCase)
                        || string.Equals(x.Condition, "belongs to", StringComparison.CurrentCultureIgnoreCase));

                    List<Person> persons = null;
                    if (encodeValues)
                        persons = GetUsersFromConditionValues(x.Value);

                    var value = new StringBuilder();

                    // The value-building rules match AddFilter exactly; any change to the stored
                    // format must be made in both places and reversed in GetFilterFullById.
                    foreach (var v in x.Value)
                    {
                        string valueToAdd = v;
                        if (folderCondition)
                        {
                            var conditionFolder = folders?.FirstOrDefault(f => f.Id.ToString() == valueToAdd);
                            if (conditionFolder == null)
                                continue;

                            valueToAdd = conditionFolder.FullFolderName;
                        }
                        if (encodeValues)
                        {
                            if (valueToAdd == "-1")
                                valueToAdd = "&UserName";
                            else if (valueToAdd == "-2")
                                valueToAdd = "&AssignedToName";
                            else if (valueToAdd == "-3")
                                valueToAdd = "&OwnerName";
                            else
                            {
                                var person = persons?.FirstOrDefault(u => u.Id.ToString() == valueToAdd);
                                if (person == null)
                                    continue;

                                valueToAdd = person.PersonName;
                            }
                        }

                        if (needToEncodePersons && valueToAdd.Contains("[User Currently Logged On]"))
                            valueToAdd = valueToAdd.Replace("[User Currently Logged On]", "&UserName");

                        if (needToEncodePersons && valueToAdd.Contains("[Assigned To]"))
                            valueToAdd = valueToAdd.Replace("[Assigned To]", "&AssignedToName");

                        if (needToEncodePersons && valueToAdd.Contains("[Owner]"))
                            valueToAdd = valueToAdd.Replace("[Owner]", "&OwnerName");

                        if (x.Value.Count == 1)
                            value.Append(_unicodeHelper.Encode(valueToAdd));
                        else
                            value.AppendFormat("'{0}'", _unicodeHelper.Encode(valueToAdd));


                        if (v != x.Value.LastOrDefault())
                            value.Append(", ");
                    }

                    return new FilterItem
                        {
                            Seq = conditions.IndexOf(x) + 1,
                            Caption = x.Caption,
                            FieldName = fieldName,
                            Condition = x.Condition,
                            Value = value.ToString(),
                            AndOr = x.AndOr,
                            ParenthesisBegin = x.Open,
                            ParenthesisEnd = x.Close
                        };
                }).ToList();

            if (!_filterManager.IsConditionsValid(filterItems, entityCode.ToString(), projId, deptId, userId))
                throw new Exception("Invalid filter value. An inappropriate value is specified in one of the fields (for example, a character is specified in a numeric field).");

            Filter filter;
            // Same scope rules as AddFilter, with x.Id != filterId so that keeping the filter's
            // current title does not count as a clash with itself.
            switch (filterType)
            {
                case ZALNETIA.Common.Constants.FilterType.CompanyWide:
                    filter = _filterManager.GetCollection(x => x.IsPublic && x.Title == title && x.EntityCode == entityCode.ToString() && x.DeptId == deptId && x.ProjectId == 0 && x.Id != filterId).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.ProjectSpecific:
                    filter = _filterManager.GetCollection(x => x.IsPublic && x.Title == title && x.EntityCode == entityCode.ToString() && x.DeptId == deptId && x.ProjectId == projId && x.Id != filterId).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.Private:
                    filter = _filterManager.GetCollection(x => !x.IsPublic && x.Title == title && x.EntityCode == entityCode.ToString() && x.DeptId == deptId && x.ProjectId == projId && x.UpdateUserId == userId && x.Id != filterId).FirstOrDefault();
                    break;

                case ZALNETIA.Common.Constants.FilterType.PrivateCompanyWide:
                    filter = _filterManager.GetCollection(x => !x.IsPublic && x.Title == title && x.EntityCode == entityCode.ToString() && x.DeptId == deptId && x.ProjectId == 0 && x.UpdateUserId == userId && x.Id != filterId).FirstOrDefault();
                    break;

                default: throw new Exception($"Unknown filter type {filterType}");
            }

            if (filter != null)
                throw new Exception($"The filter name ('{title}') is already used, please choose another name.");

            // Visibility is checked with GetFilter; if the caller cannot see the filter, nothing
            // is changed and the response is mapped from null.
            var updatedFilter = GetFilter(filterId, userId, projId, deptId);
            if (updatedFilter != null)
            {
                // Only title, visibility and project are changed; entity code, owner and access
                // type are left as they are.
                updatedFilter.Title = title;
                updatedFilter.IsPublic = filterType == ZALNETIA.Common.Constants.FilterType.ProjectSpecific || filterType == ZALNETIA.Common.Constants.FilterType.CompanyWide;
                updatedFilter.ProjectId = filterType == ZALNETIA.Common.Constants.FilterType.CompanyWide || filterType == ZALNETIA.Common.Constants.FilterType.PrivateCompanyWide ? 0 : _requestContext.ProjId;

                updatedFilter = _filterManager.Update(updatedFilter);
                // Uses the filter returned by Update so that the items are saved against the
                // stored filter's id and entity code.
                SaveConditions(updatedFilter, filterItems);
            }

            var response = _mapper.MapToResponse<FilterResponse, Filter>(updatedFilter);
            _unicodeHelper.Decode(response);

            return response;
        }

        /// <summary>
        /// Removes only a filter that GetFilter shows to the caller; anything else is a silent
        /// no-op.
        /// </summary>
        private void DeleteFilter(int filterId)
        {
            var filter = GetFilter(filterId, _requestContext.UserId, _requestContext.ProjId, _requestContext.DeptId);
            if (filter != null)
                _filterManager.Remove(filter);
        }

        /// <summary>
        /// A filter is visible when it is in the caller's department, belongs to the caller's
        /// project or to project 0, and was created by the caller or is public.
        /// </summary>
        private Filter GetFilter(int filterId, int userId, int projId, int deptId)
        {
            return _filterManager.GetCollection(x => x.Id == filterId && x.DeptId == deptId && (x.ProjectId == projId || x.ProjectId == 0) && (x.CreateUserId == userId || x.IsPublic) ).FirstOrDefault();
        }

        /// <summary>
        /// A null item list leaves existing items untouched; an empty list is still passed on, with
        /// the filter id and entity code, for the manager to store.
        /// </summary>
        private void SaveConditions(Filter filter, List<FilterItem> filterItems)
        {
            if (filterItems == null)
                return;

            // Stamps the owning filter id on each item before handing the list to the manager.
            if (filterItems.Any())
                foreach (var filterItem in filterItems)
                    filterItem.FilterId = filter.Id;

            _filterManager.SaveFilterItems(filter.Id, filterItems, filter.EntityCode);
        }

        /// <summary>
        /// Reserved names always throw; otherwise company-wide titles get the "Public - " prefix
        /// added ("Team" becomes "Public - Team"), private types have it removed ("Public - Team"
        /// becomes "Team"), and project-specific titles are kept as given.
        /// </summary>
        private string CheckFilterName(string title, ZALNETIA.Common.Constants.FilterType filterType)
        {
            if (ReservedFilters.IsNameReserved(title))
                throw new Exception($"The filter '{title}' is not allowed.");

            var prefix = "Public - ";

            if (filterType == ZALNETIA.Common.Constants.FilterType.CompanyWide)
            {
                if (!title.StartsWith(prefix))
                    return prefix + title;
            }
            else if (filterType != ZALNETIA.Common.Constants.FilterType.ProjectSpecific)
            {
                if (title.StartsWith(prefix))
                    return title.Substring(prefix.Length);
            }

            return title;
        }

        #endregion

    }
}
