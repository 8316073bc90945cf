/*
 * Serves the workflow setup screens for nine entity kinds through one set of shared handlers: each
 * public Get, Post, Patch or Delete overload only picks a request type and passes it, with a
 * private handler, to ExecuteRequest from the base class. The entity, project, list type and
 * department come from the injected request context, not from request bodies, which carry only
 * ids, statuses and edited values. Stored workflow rows hold one status-to-status transition each
 * and are reshaped by ProcessWorkflows into one entry per status code. Per-status field rules go
 * through ProcessWorkflowFields, and every private handler calls CheckAccess for Workflow with
 * View before any manager call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.Workflow;
using ralbeRio.Service.Entity.UI.Workflow.Defect;
using ralbeRio.Service.Entity.UI.Workflow.Contact;
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;
using ralbeRio.Service.Entity.UI.Workflow.Release;
using ralbeRio.Service.Entity.UI.Workflow.Requirement;
using ralbeRio.Service.Entity.UI.Workflow.Test;
using ralbeRio.Service.Entity.UI.Workflow.TestSet;
using ralbeRio.Service.Entity.UI.Workflow.List;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ServiceStack;
using ServiceStack.Text;
using Microsoft.VisualBasic;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.UI.Field.Edit;
using WorkflowResponse = ralbeRio.Service.Entity.UI.Field.Edit.Workflow.WorkflowResponse;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Keeps only injected managers as fields; everything that scopes a call to an entity, project
    /// or list type is read from _requestContext when a handler runs, so one set of handlers
    /// answers every entity kind.
    /// </summary>
    public class WorkflowService : SecureRequestServiceBase
    {
        /// <summary>
        /// Source of EntityCode, ProjId, ListTypeCode, ListCaption and DeptId. Handlers read these
        /// instead of request fields, so a context pointing at another entity or project changes
        /// every result even when the request body is the same.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        /// <summary>
        /// Reads and writes the per-status transition rows; CreateWorkflow and UpdateWorkflow
        /// return the affected rows, which the handlers then reshape through ProcessWorkflows.
        /// </summary>
        private readonly IWorkflowManager _workflowManager;
        /// <summary>
        /// Used only to read the text editor height shown in the editor config.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// Queried once per ProcessWorkflows call to turn positive assignee ids into display names.
        /// </summary>
        private readonly IPersonManager _personManager;
        /// <summary>
        /// Holds per-status field rules, each a ColName with a WorkflowColumnType;
        /// GetWorkflowFields reads them and UpdateWorkflowFields adds or changes them.
        /// </summary>
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        /// <summary>
        /// Supplies field metadata for the fields tab and reports whether a list type has an
        /// assign-to or owner field, which decides whether assignee options and columns appear.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Source of status codes and user options; its status codes decide which statuses
        /// ProcessWorkflows reports and which the status pickers offer.
        /// </summary>
        private readonly IComboboxManager _comboboxManager;
        /// <summary>
        /// Called at the start of every private handler with Workflow and AccessType.View.
        /// </summary>
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Resolves a list manager id to its ListTypeCode for the combobox endpoints, whose
        /// requests carry that id instead of relying on the context's list type.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// Passes the security, context, notification and caching dependencies to the base class
        /// and keeps the request context again in _requestContext for the handlers; the managers
        /// are stored as given, with no null checks here.
        /// </summary>
        public WorkflowService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IWorkflowManager workflowManager, IPreferenceManager preferenceManager, IPersonManager personManager, IColumnWorkflowManager columnWorkflowManager, IMetadataManager metadataManager, IComboboxManager comboboxManager, ISecurityProvider securityProvider, IListManagerEntityManager listManagerEntityManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _workflowManager = workflowManager;
            _preferenceManager = preferenceManager;
            _personManager = personManager;
            _columnWorkflowManager = columnWorkflowManager;
            _metadataManager = metadataManager;
            _comboboxManager = comboboxManager;
            _securityProvider = securityProvider;
            _listManagerEntityManager = listManagerEntityManager;
        }

        #region [GET] UI Config

        /// <summary>
        ///     Get Defect Workflow UI config Service
        /// </summary>
        /// <param name="request">DefectWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(DefectWorkflowListingConfigGetRequest request)
        {
            // Each listing-config overload hands its request to GetListingConfig; the request type
            // only picks which overload runs, while the columns depend on the entity in the
            // request context.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///         Get Contact Workflow UI config Service
        /// </summary>
        /// <param name="request">ContactWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(ContactWorkflowListingConfigGetRequest request)
        {
            // Unless the context reports EntityCode.List, GetListingConfig keeps all four columns,
            // so this overload returns Status, Transitions, AutoAssignee and AutoStatus.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Project Plan Workflow UI config Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(ProjectPlanWorkflowListingConfigGetRequest request)
        {
            // For any entity other than List, the entity name in the listing is the plural
            // friendly name from EntityCodeUtilities for the context's entity code.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Project Task Workflow UI config Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(ProjectTaskWorkflowListingConfigGetRequest request)
        {
            // GetListingConfig reads nothing from its request argument, so any fields on this
            // request type have no effect on the returned columns.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Release Workflow UI config Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(ReleaseWorkflowListingConfigGetRequest request)
        {
            // Shares the fixed column widths set in GetListingConfig: 150 for Status, 300 for
            // Transitions, 250 for AutoAssignee and 150 for AutoStatus.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Requirement Workflow UI config Service
        /// </summary>
        /// <param name="request">RequirementWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(RequirementWorkflowListingConfigGetRequest request)
        {
            // The listing config carries a single editaction, so rows can be opened for editing
            // but the config itself defines no add or delete action.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Test Run Workflow UI config Service
        /// </summary>
        /// <param name="request">TestWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(TestWorkflowListingConfigGetRequest request)
        {
            // Same handler and same response shape as every other listing-config overload; only
            // the context entity code and name differ in the result.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Test Set Workflow UI config Service
        /// </summary>
        /// <param name="request">TestSetWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(TestSetWorkflowListingConfigGetRequest request)
        {
            // The View access check on Workflow runs inside GetListingConfig, after the request
            // has been handed over, not in this overload.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get List Workflow UI config Service
        /// </summary>
        /// <param name="request">ListWorkflowListingConfigGetRequest</param>
        /// <returns>ListingConfigResponse</returns>
        public ListingConfigResponse Get(ListWorkflowListingConfigGetRequest request)
        {
            // For lists the entity name becomes ListCaption from the context, and the AutoAssignee
            // column is removed when the list type has no assign-to field.
            return ExecuteRequest(request, GetListingConfig);
        }

        /// <summary>
        ///     Get Defect Workflow Edit config Service
        /// </summary>
        /// <param name="request">DefectWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(DefectWorkflowEditorConfigGetRequest request)
        {
            // Editor-config overloads all use GetEditorConfig, which builds the same two-tab
            // layout for every entity; only the tab EntityCode values follow the context.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get Contact Workflow Edit config Service
        /// </summary>
        /// <param name="request">ContactWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(ContactWorkflowEditorConfigGetRequest request)
        {
            // The response-level EntityCode is always Workflow and EntityName is Status, while
            // each tab carries the context entity code.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get Project Plan Workflow Edit config Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(ProjectPlanWorkflowEditorConfigGetRequest request)
        {
            // The edit tab's text editor height comes from the department preference in the
            // context, so two departments may receive different heights for the same request.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get Project Task Workflow Edit config Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(ProjectTaskWorkflowEditorConfigGetRequest request)
        {
            // Both tabs use the same read-only Status title field with a Required rule and a
            // MaxLength rule of 255.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get Release Workflow Edit config Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(ReleaseWorkflowEditorConfigGetRequest request)
        {
            // The action list is cancel, update and save in that order, identical for every entity
            // kind.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get List Workflow Edit config Service
        /// </summary>
        /// <param name="request">ListWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(ListWorkflowEditorConfigGetRequest request)
        {
            // GetEditorConfig has no list-specific branch, so lists receive the same tabs and
            // fields as every other entity.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get Requirement Workflow Edit config Service
        /// </summary>
        /// <param name="request">RequirementWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(RequirementWorkflowEditorConfigGetRequest request)
        {
            // The fields tab expects rows shaped like WorkflowFieldResponseSingle, with Caption
            // and Type shown and TypeId as the combobox source, as returned by the field
            // endpoints.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get TestRun Workflow Edit config Service
        /// </summary>
        /// <param name="request">TestWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(TestWorkflowEditorConfigGetRequest request)
        {
            // Only the edit tab lists WorkflowFields, and that list holds just Id.
            return ExecuteRequest(request, GetEditorConfig);
        }

        /// <summary>
        ///     Get TestSet Workflow Edit config Service
        /// </summary>
        /// <param name="request">TestSetWorkflowEditorConfigGetRequest</param>
        /// <returns>EditorConfigResponse</returns>
        public EditorConfigResponse Get(TestSetWorkflowEditorConfigGetRequest request)
        {
            // The edit tab is laid out in a single column.
            return ExecuteRequest(request, GetEditorConfig);
        }

        #endregion

        /// <summary>
        ///     Get List Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">ListWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(ListWorkflowEditorWorkflowGetRequest request)
        {
            // GetEditorWorkflow hides AutoAssignee for lists whose list type has no assign-to
            // field, matching the column removal in the listing config.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Defect Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">DefectWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(DefectWorkflowEditorWorkflowGetRequest request)
        {
            // Editor-workflow overloads share GetEditorWorkflow, which returns the five edit
            // fields of one workflow entry: Id and Status hidden, then Transitions, AutoStatus and
            // AutoAssignee.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Contact Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">ContactWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(ContactWorkflowEditorWorkflowGetRequest request)
        {
            // Outside the list case, AutoAssignee is always visible in the returned fields.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Project Plan Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(ProjectPlanWorkflowEditorWorkflowGetRequest request)
        {
            // The returned field names match the properties filled by ProcessWorkflows, so an
            // entry from the collection or by-id endpoints binds directly to these fields.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Project Task Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(ProjectTaskWorkflowEditorWorkflowGetRequest request)
        {
            // Transitions is the only field with a Required rule; AutoStatus and AutoAssignee may
            // be left empty.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Release Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(ReleaseWorkflowEditorWorkflowGetRequest request)
        {
            // Width is 150 for all five fields, and Id is typed as Integer while the others are
            // Text or combobox types.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Requirement Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">RequirementWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(RequirementWorkflowEditorWorkflowGetRequest request)
        {
            // GetEditorWorkflow ignores its request argument; the result depends only on the
            // context entity and, for lists, the list type.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get TestRun Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">TestWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(TestWorkflowEditorWorkflowGetRequest request)
        {
            // Same handler and same five fields as the other editor-workflow overloads.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get TestSet Workflow Edit Form Workflow Fields Service
        /// </summary>
        /// <param name="request">TestSetWorkflowEditorWorkflowGetRequest</param>
        /// <returns>WorkflowResponse</returns>
        public WorkflowResponse Get(TestSetWorkflowEditorWorkflowGetRequest request)
        {
            // The access check happens inside GetEditorWorkflow before the response is built.
            return ExecuteRequest(request, GetEditorWorkflow);
        }

        /// <summary>
        ///     Get Defect Workflow collection Service
        /// </summary>
        /// <param name="request">DefectWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(DefectWorkflowGetRequest request)
        {
            // Collection overloads ignore their request and call GetWorkflows, which returns one
            // entry per status code of the context entity, including statuses with no stored rows.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Contact Workflow collection Service
        /// </summary>
        /// <param name="request">ContactWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(ContactWorkflowGetRequest request)
        {
            // Result count equals the number of status codes for the context entity, not the
            // number of stored workflow rows.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Project Plan Workflow collection Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(ProjectPlanWorkflowGetRequest request)
        {
            // A status with no rows still appears, with Id 0 and every other status offered as a
            // transition.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Project Task Workflow collection Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(ProjectTaskWorkflowGetRequest request)
        {
            // Paging metadata always reports the whole set at offset 0; no limit or offset from
            // the request is applied.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Release Workflow collection Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(ReleaseWorkflowGetRequest request)
        {
            // Transitions, AutoStatus and AutoAssignee in each entry are JSON strings, not nested
            // objects.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Requirement Workflow collection Service
        /// </summary>
        /// <param name="request">RequirementWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(RequirementWorkflowGetRequest request)
        {
            // Status order in the result follows the order of the status-code combobox for the
            // entity.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get TestRun Workflow collection Service
        /// </summary>
        /// <param name="request">TestWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(TestWorkflowGetRequest request)
        {
            // Stored rows whose status is not among the entity's status codes are left out of the
            // result.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get TestSet Workflow collection Service
        /// </summary>
        /// <param name="request">TestSetWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(TestSetWorkflowGetRequest request)
        {
            // Assignee names for all statuses come from a single person lookup inside
            // ProcessWorkflows.
            return ExecuteRequest(request, r =>
            {
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get List Workflow collection Service
        /// </summary>
        /// <param name="request">ListWorkflowGetRequest</param>
        /// <returns>WorkflowResponseCollection</returns>
        public WorkflowResponseCollection Get(ListWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // For lists the status codes come from the context's list type rather than from an
                // entity code.
                return GetWorkflows();
            });
        }

        /// <summary>
        ///     Get Defect Workflow by id Service
        /// </summary>
        /// <param name="request">DefectWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(DefectWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // By-id overloads pass only r.Id; GetWorkflowById loads that row and returns the
                // processed entry for its whole status, not the single raw row.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get Contact Workflow by id Service
        /// </summary>
        /// <param name="request">ContactWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(ContactWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The returned Id is that of the first stored row for the status, which can differ
                // from the requested id when a status has several rows.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get Project Plan Workflow by id Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(ProjectPlanWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // All rows sharing the loaded row's status are merged, so transition flags from
                // every row of that status show in the result.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get Project Task Workflow by id Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(ProjectTaskWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Returns null when the loaded row's status is not among the entity's status
                // codes.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get Release Workflow by id Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(ReleaseWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Same handler as every other by-id overload; the entity scope for status codes
                // comes from the context.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get Requirement Workflow by id Service
        /// </summary>
        /// <param name="request">RequirementWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(RequirementWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The id is only used to find a status; the rest of the response is rebuilt from
                // all rows for that status.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get TestRun Workflow by id Service
        /// </summary>
        /// <param name="request">TestWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(TestWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The result has the same shape as one element of the collection endpoints.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get TestSet Workflow by id Service
        /// </summary>
        /// <param name="request">TestSetWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(TestSetWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Transitions in the result list every other status code except those explicitly
                // marked not allowed.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Get List Workflow by id Service
        /// </summary>
        /// <param name="request">ListWorkflowGetByIdRequest.</param>
        /// <returns>WorkflowResponseSingle.</returns>
        public WorkflowResponseSingle Get(ListWorkflowGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // For lists, status codes are read by the context's list type when the entry is
                // rebuilt.
                return GetWorkflowById(r.Id);
            });
        }

        /// <summary>
        ///     Patch Defect Workflow Service
        /// </summary>
        /// <param name="request">DefectWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(DefectWorkflowPatchRequest request)
        {
            // Patch overloads share UpdateWorkflow, which returns the processed entry for the
            // status of the first row the manager hands back.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch Contact Workflow Service
        /// </summary>
        /// <param name="request">ContactWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(ContactWorkflowPatchRequest request)
        {
            // Id, Transitions, AutoAssignee and AutoStatus are passed on to the workflow manager;
            // the status itself is not taken from the request.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch Project Plan Workflow Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(ProjectPlanWorkflowPatchRequest request)
        {
            // The response is rebuilt only from the rows returned by the update, not re-read from
            // the store.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch Project Task Workflow Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(ProjectTaskWorkflowPatchRequest request)
        {
            // When the update returns no rows the response is null.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch Release Workflow Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(ReleaseWorkflowPatchRequest request)
        {
            // Same handler as the other patch overloads; the entity scope for rebuilding comes
            // from the context.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch Requirement Workflow Service
        /// </summary>
        /// <param name="request">RequirementWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(RequirementWorkflowPatchRequest request)
        {
            // The rebuilt entry carries the JSON-string Transitions, AutoStatus and AutoAssignee
            // like every other workflow response.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch TestRun Workflow Service
        /// </summary>
        /// <param name="request">TestWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(TestWorkflowPatchRequest request)
        {
            // The access check inside UpdateWorkflow runs before the manager update.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch TestSet Workflow Service
        /// </summary>
        /// <param name="request">TestSetWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(TestSetWorkflowPatchRequest request)
        {
            // Only the first returned row's status is used to pick the entry returned.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Patch List Workflow Service
        /// </summary>
        /// <param name="request">ListWorkflowPatchRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Patch(ListWorkflowPatchRequest request)
        {
            // For lists, status codes for the rebuilt response come from the context's list type.
            return ExecuteRequest(request, UpdateWorkflow);
        }

        /// <summary>
        ///     Delete Defect Workflow Service
        /// </summary>
        /// <param name="request">DefectWorkflowDeleteRequest</param>
        public void Delete(DefectWorkflowDeleteRequest request)
        {
            // Delete overloads return nothing; DeleteWorkflow passes only request.Id to the
            // workflow manager's Remove.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete Contact Workflow Service
        /// </summary>
        /// <param name="request">ContactWorkflowDeleteRequest</param>
        public void Delete(ContactWorkflowDeleteRequest request)
        {
            // Same handler as every other delete overload; the request type only picks which
            // overload runs.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete Project Plan Workflow Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowDeleteRequest</param>
        public void Delete(ProjectPlanWorkflowDeleteRequest request)
        {
            // No response body is built; any outcome of the removal is left to ExecuteRequest and
            // the manager.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete Project Task Workflow Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowDeleteRequest</param>
        public void Delete(ProjectTaskWorkflowDeleteRequest request)
        {
            // Only the id is used; other request fields play no part in the removal.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete Release Workflow Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowDeleteRequest</param>
        public void Delete(ReleaseWorkflowDeleteRequest request)
        {
            // The access check inside DeleteWorkflow comes before the call to Remove.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete Requirement Workflow Service
        /// </summary>
        /// <param name="request">RequirementWorkflowDeleteRequest</param>
        public void Delete(RequirementWorkflowDeleteRequest request)
        {
            // Same removal path as all other entity kinds.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete TestRun Workflow Service
        /// </summary>
        /// <param name="request">TestWorkflowDeleteRequest</param>
        public void Delete(TestWorkflowDeleteRequest request)
        {
            // No status-level cleanup is done here; only the row with the given id is handed to
            // Remove.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete TestSet Workflow Service
        /// </summary>
        /// <param name="request">TestSetWorkflowDeleteRequest</param>
        public void Delete(TestSetWorkflowDeleteRequest request)
        {
            // Same handler as the other delete overloads.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Delete List Workflow Service
        /// </summary>
        /// <param name="request">ListWorkflowDeleteRequest</param>
        public void Delete(ListWorkflowDeleteRequest request)
        {
            // Lists are removed by id like every other entity; no list type is consulted.
            ExecuteRequest(request, DeleteWorkflow);
        }

        /// <summary>
        ///     Post Defect Workflow Service
        /// </summary>
        /// <param name="request">DefectWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(DefectWorkflowPostRequest request)
        {
            // Post overloads share AddWorkflow; the response is the processed entry whose status
            // equals request.Status, or null when none matches.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post Contact Workflow Service
        /// </summary>
        /// <param name="request">ContactWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(ContactWorkflowPostRequest request)
        {
            // Status, Transitions, AutoAssignee and AutoStatus from the request are handed to
            // CreateWorkflow together.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post Project Plan Workflow Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(ProjectPlanWorkflowPostRequest request)
        {
            // The returned entry is rebuilt from the created rows only.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post Project Task Workflow Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(ProjectTaskWorkflowPostRequest request)
        {
            // A request.Status that is not one of the entity's status codes yields a null
            // response.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post Release Workflow Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(ReleaseWorkflowPostRequest request)
        {
            // Same handler as the other post overloads; status codes come from the context entity.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post Requirement Workflow Service
        /// </summary>
        /// <param name="request">RequirementWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(RequirementWorkflowPostRequest request)
        {
            // The created entry's Id is that of the first row CreateWorkflow returns for the
            // status.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post TestRun Workflow Service
        /// </summary>
        /// <param name="request">TestWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(TestWorkflowPostRequest request)
        {
            // The response carries Transitions, AutoStatus and AutoAssignee as JSON strings.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post TestSet Workflow Service
        /// </summary>
        /// <param name="request">TestSetWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(TestSetWorkflowPostRequest request)
        {
            // The access check inside AddWorkflow runs before any row is created.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Post List Workflow Service
        /// </summary>
        /// <param name="request">ListWorkflowPostRequest</param>
        /// <returns>WorkflowResponseSingle</returns>
        public WorkflowResponseSingle Post(ListWorkflowPostRequest request)
        {
            // For lists, the status codes used to rebuild the response follow the context's list
            // type.
            return ExecuteRequest(request, AddWorkflow);
        }

        /// <summary>
        ///     Get Defect Workflow Fields collection Service
        /// </summary>
        /// <param name="request">DefectWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(DefectWorkflowFieldGetRequest request)
        {
            // Field-list overloads share GetWorkflowFields, which merges stored per-status field
            // types into the project's field metadata for the context entity.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get Contact Workflow Fields collection Service
        /// </summary>
        /// <param name="request">ContactWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(ContactWorkflowFieldGetRequest request)
        {
            // Non-editable fields are returned only when the request's ShowAll is set.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get Project Plan Workflow Fields collection Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(ProjectPlanWorkflowFieldGetRequest request)
        {
            // Fields without a stored rule report their metadata-derived default type.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get Project Task Workflow Fields collection Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(ProjectTaskWorkflowFieldGetRequest request)
        {
            // Field order follows the quick-edit column number in the metadata.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get Release Workflow Fields Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(ReleaseWorkflowFieldGetRequest request)
        {
            // DateCreated, DateUpdated and UpdateUserId never appear in the result.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get Requirement Workflow Fields collection Service
        /// </summary>
        /// <param name="request">RequirementWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(RequirementWorkflowFieldGetRequest request)
        {
            // Same handler as the other field-list overloads; the project id comes from the
            // context.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get TestRun Workflow Fields collection Service
        /// </summary>
        /// <param name="request">TestWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(TestWorkflowFieldGetRequest request)
        {
            // The result fits a single page: Count, Total and Limit all equal the number of
            // fields.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get TestSet Workflow Fields collection Service
        /// </summary>
        /// <param name="request">TestSetWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(TestSetWorkflowFieldGetRequest request)
        {
            // Each field reports both its current Type and its DefaultType.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Get List Workflow Fields collection Service
        /// </summary>
        /// <param name="request">ListWorkflowFieldGetRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Get(ListWorkflowFieldGetRequest request)
        {
            // For lists, field metadata is read by the context's list type.
            return ExecuteRequest(request, GetWorkflowFields);
        }

        /// <summary>
        ///     Update Defect Workflow Fields Service
        /// </summary>
        /// <param name="request">DefectWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(DefectWorkflowFieldPatchRequest request)
        {
            // Field-patch overloads share UpdateWorkflowFields, which saves changed field types
            // for request.Status and returns the same shape as the field-list endpoints.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update Contact Workflow Fields Service
        /// </summary>
        /// <param name="request">ContactWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(ContactWorkflowFieldPatchRequest request)
        {
            // Items without a TypeId are skipped, so sending only names changes nothing.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update Project Plan Workflow Fields Service
        /// </summary>
        /// <param name="request">ProjectPlanWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(ProjectPlanWorkflowFieldPatchRequest request)
        {
            // A name with no stored rule creates one; a name with a different stored type updates
            // it.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update Project Task Workflow Fields Service
        /// </summary>
        /// <param name="request">ProjectTaskWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(ProjectTaskWorkflowFieldPatchRequest request)
        {
            // Field names are matched case-insensitively against stored rules when patching.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update Release Workflow Fields Service
        /// </summary>
        /// <param name="request">ReleaseWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(ReleaseWorkflowFieldPatchRequest request)
        {
            // The response reflects the rules just saved without re-reading the store.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update Requirement Workflow Fields Service
        /// </summary>
        /// <param name="request">RequirementWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(RequirementWorkflowFieldPatchRequest request)
        {
            // Same handler as the other field-patch overloads.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update TestRun Workflow Fields Service
        /// </summary>
        /// <param name="request">TestWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(TestWorkflowFieldPatchRequest request)
        {
            // ShowAll on the request controls whether non-editable fields appear in the returned
            // list.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update TestSet Workflow Fields Service
        /// </summary>
        /// <param name="request">TestSetWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(TestSetWorkflowFieldPatchRequest request)
        {
            // An empty or missing Items list makes this a plain read of the field list.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Update List Workflow Fields Service
        /// </summary>
        /// <param name="request">ListWorkflowFieldPatchRequest</param>
        /// <returns>WorkflowFieldResponseCollection</returns>
        public WorkflowFieldResponseCollection Patch(ListWorkflowFieldPatchRequest request)
        {
            // For lists, the returned field metadata follows the context's list type.
            return ExecuteRequest(request, UpdateWorkflowFields);
        }

        /// <summary>
        ///     Get Workflow Status Transition Field Combobox collection Service
        /// </summary>
        /// <param name="request">WorkflowTransitionFieldComboboxGetRequest</param>
        /// <returns>ComboboxResponse</returns>
        public ComboboxResponse Get(WorkflowTransitionFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The transition picker passes isRequired true; in both status pickers the current
                // status is removed from the options.
                return GetWorkflowStatusesCombobox(r.EntityCode, r.CurrentStatus, r.ListManagerId, true);
            });
        }

        /// <summary>
        ///     Get Workflow Auto Status Field Combobox collection Service
        /// </summary>
        /// <param name="request">WorkflowAutoStatusFieldComboboxGetRequest</param>
        /// <returns>ComboboxResponse</returns>
        public ComboboxResponse Get(WorkflowAutoStatusFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Same status options as the transition picker but with isRequired passed as
                // false.
                return GetWorkflowStatusesCombobox(r.EntityCode, r.CurrentStatus, r.ListManagerId, false);
            });
        }

        /// <summary>
        ///     Get Workflow Auto Assignee Field Combobox collection Service
        /// </summary>
        /// <param name="request">WorkflowAutoAssigneeFieldComboboxGetRequest</param>
        /// <returns>ComboboxResponse</returns>
        public ComboboxResponse Get(WorkflowAutoAssigneeFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Entity code and list manager id come from the request here, not from the
                // context, so this picker can serve a list other than the context's list type.
                return GetWorkflowAutoAssigneeCombobox(r.EntityCode, r.ListManagerId);
            });
        }

        #region [Private methods]

        /// <summary>
        /// Checks access and then passes request.Id to Remove; nothing is returned to the caller.
        /// </summary>
        private void DeleteWorkflow(WorkflowDeleteRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);
            _workflowManager.Remove(request.Id);
        }

        /// <summary>
        /// Creates the rows for one status, then rebuilds the response through ProcessWorkflows so
        /// it matches the shape of the collection and by-id endpoints.
        /// </summary>
        private WorkflowResponseSingle AddWorkflow(WorkflowPostRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);
            // ToList materialises the returned rows once, since ProcessWorkflows scans them again
            // for every status code.
            var wf = _workflowManager.CreateWorkflow(request.Status, request.Transitions, request.AutoAssignee, request.AutoStatus).ToList();

            // ProcessWorkflows yields an entry for every status code of the entity, so the result
            // is filtered back to the created status; a status missing from the combobox gives
            // null.
            return ProcessWorkflows(wf).FirstOrDefault(x => x.Status == request.Status);
        }

        /// <summary>
        /// Upserts field types for one status, then returns the merged field list; stored rules are
        /// matched by name, and unchanged items cause no write.
        /// </summary>
        private WorkflowFieldResponseCollection UpdateWorkflowFields(WorkflowFieldPatchRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var entityCode = _requestContext.EntityCode;
            var projId = _requestContext.ProjId;
            var workflowStatus = request.Status;
            // Stored rules are fetched by status only; the list then serves as a working copy so
            // rows added below appear in the response without a second read.
            var existingWorkflowFields = _columnWorkflowManager.GetCollection(x => x.Status == workflowStatus).ToList();

            // Null or empty Items skips straight to building the response.
            if (request.Items != null && request.Items.Any())
            {
                foreach (var patchField in request.Items)
                {
                    // Items with a null TypeId are ignored: neither added nor reset to a default.
                    if (patchField.TypeId != null)
                    {
                        // Name matching is case-insensitive under the current culture, so a stored
                        // ColName Priority matches a patch name priority.
                        var existingWorkflowField =
                            existingWorkflowFields.FirstOrDefault(x => string.Equals(x.ColName, patchField.Name, StringComparison.CurrentCultureIgnoreCase));

                        if (existingWorkflowField == null)
                        {
                            // A new rule takes the status, the patched name as ColName and the
                            // TypeId value as Type.
                            var newWorkflowField = new ColumnWorkflow
                            {
                                Status = workflowStatus,
                                ColName = patchField.Name,
                                Type = patchField.TypeId.Value
                            };
                            _columnWorkflowManager.Add(newWorkflowField);
                            // Adding to the working list lets a later item with the same name in
                            // this request update that row instead of inserting a second one.
                            existingWorkflowFields.Add(newWorkflowField);
                        }
                        else if (existingWorkflowField.Type != patchField.TypeId)
                        {
                            // Only a changed type is written. Example: stored Optional, patch
                            // carries the TypeId of Required, so Type is overwritten and Update is
                            // called; the same type would skip Update.
                            existingWorkflowField.Type = patchField.TypeId.Value;
                            _columnWorkflowManager.Update(existingWorkflowField);
                        }
                    }
                }
            }

            // Fields without a stored rule show their metadata default in the returned list.
            return ProcessWorkflowFields(entityCode, projId, existingWorkflowFields, request.ShowAll);
        }

        /// <summary>
        /// Updates the rows for one workflow id and returns the rebuilt entry for their status.
        /// </summary>
        private WorkflowResponseSingle UpdateWorkflow(WorkflowPatchRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);
            var wf = _workflowManager.UpdateWorkflow(request.Id, request.Transitions, request.AutoAssignee, request.AutoStatus).ToList();
            // Status is taken from the first returned row; with no rows it is null and the lookup
            // below matches no entry unless a status code is itself null.
            var status = wf.FirstOrDefault()?.Status;

            return ProcessWorkflows(wf).FirstOrDefault(x => x.Status == status);
        }

        /// <summary>
        /// Builds the assignee picker: user options for the entity, special users spliced in, and
        /// some special entries removed by entity kind and list owner field.
        /// </summary>
        private ComboboxResponse GetWorkflowAutoAssigneeCombobox(EntityCode entityCode, int listManagerId)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var projId = _requestContext.ProjId;
            var listTypeCode = string.Empty;

            // listTypeCode stays empty for non-list entities; it is only read again in the
            // list-owner check below, which is skipped for them.
            if (entityCode == EntityCode.List)
            {
                // Get is called only for lists, so other entities never look up listManagerId.
                listTypeCode = _listManagerEntityManager.Get(listManagerId).ListTypeCode;
            }

            // Lists use plain user-name options, other entities the variant with entity access;
            // then -1 is dropped and the special users go in at index 1, after the first option,
            // which needs at least one option left or InsertRange throws.
            var data =
                entityCode == EntityCode.List
                    ? _comboboxManager.GetComboboxValuesForUserNameField(projId, false, false, false).ToList()
                    : _comboboxManager.GetComboboxValuesForUserNameFieldWithEntityAccess(projId, entityCode, false, false, false).ToList();

            //remove current user
            data.RemoveAll(x => x.Value == "-1");

            //add special users
            data.InsertRange(1, WorkflowUserHelper.GetSpecialUsers());

            //remove 'previous user' for all except task
            if (entityCode != EntityCode.Task)
            {
                // Runs after the specials are inserted, so it also removes any -2 entry just
                // added, for every entity except Task.
                data.RemoveAll(x => x.Value == "-2");
            }

            //remove 'entity owner' for lists which don't have 'owner'
            if (entityCode == EntityCode.List && _metadataManager.GetListOwnerField(projId, listTypeCode) == null)
            {
                // Removes -3 only for list types with no owner field; this uses the owner field,
                // while the listing and editor configs check the assign-to field.
                data.RemoveAll(x => x.Value == "-3");
            }

            // Count and Total both equal the full option count; no paging is applied.
            return new ComboboxResponse
            {
                Count = data.Count,
                Total = data.Count,
                Items = data.Select(x => new ComboboxItem
                {
                    Value = x.Value,
                    Caption = x.Caption
                }).ToList()
            };
        }

        /// <summary>
        /// Lists status options for an entity or list type, minus the current status; isRequired is
        /// passed through to the combobox manager unchanged.
        /// </summary>
        private ComboboxResponse GetWorkflowStatusesCombobox(EntityCode entityCode, string currentStatus, int listManagerId, bool isRequired)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var projId = _requestContext.ProjId;

            var listTypeCode = string.Empty;

            if (entityCode == EntityCode.List)
            {
                // As in the assignee picker, the list type is resolved only when the entity is
                // List.
                listTypeCode = _listManagerEntityManager.Get(listManagerId).ListTypeCode;
            }

            // Lists read status codes by list type, other entities by entity code; both use the
            // context project id.
            var statusses = entityCode == EntityCode.List
                    ? _comboboxManager.GetStatusCodeComboboxForList(listTypeCode, projId, isRequired).ToList()
                    : _comboboxManager.GetStatusCodeCombobox(entityCode, projId, isRequired).ToList();

            // Removes the current status, compared case-insensitively, so a status never offers
            // itself. Example: current open removes the option Open. A null currentStatus removes
            // only options whose value is null.
            statusses.RemoveAll(x => string.Equals(x.Value, currentStatus, StringComparison.CurrentCultureIgnoreCase));

            // Count and Total equal the remaining option count.
            return new ComboboxResponse
            {
                Count = statusses.Count,
                Total = statusses.Count,
                Items = statusses.Select(x => new ComboboxItem
                {
                    Value = x.Value,
                    Caption = x.Caption
                }).ToList()
            };
        }

        /// <summary>
        /// Read-only counterpart of UpdateWorkflowFields: same fetch by status and same
        /// ProcessWorkflowFields call, with no writes.
        /// </summary>
        private WorkflowFieldResponseCollection GetWorkflowFields(WorkflowFieldGetRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var entityCode = _requestContext.EntityCode;
            var projId = _requestContext.ProjId;
            var workflowStatus = request.Status;
            var existingWorkflowFields = _columnWorkflowManager.GetCollection(x => x.Status == workflowStatus).ToList();

            return ProcessWorkflowFields(entityCode, projId, existingWorkflowFields, request.ShowAll);
        }

        /// <summary>
        /// Turns project field metadata into per-status field rows: each field gets a default type
        /// from its metadata flags, a stored type when one exists, and an editable flag that
        /// decides whether it is listed without showAll.
        /// </summary>
        private WorkflowFieldResponseCollection ProcessWorkflowFields(EntityCode entityCode, int projectId, List<ColumnWorkflow> workflowFields, bool showAll)
        {
            // For lists the field metadata is keyed by the context's ListTypeCode, not by a
            // parameter.
            var listTypeCode = _requestContext.ListTypeCode;

            // Ordering by ColNbrQuickEdit makes the response follow the quick-edit column order.
            var entityMetadatas =
                (entityCode == EntityCode.List
                    ? _metadataManager.GetProjectFieldsForList(projectId, listTypeCode)
                    : _metadataManager.GetProjectFields(entityCode, projectId))
                .OrderBy(fieldMetadata => fieldMetadata.ColNbrQuickEdit);

            var metadataList = new List<WorkflowFieldResponseSingle>();

            foreach (var fieldMetadata in entityMetadatas)
            {
                // These audit fields are skipped entirely, even when showAll is set.
                if (string.Equals(fieldMetadata.Name, "DateCreated", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(fieldMetadata.Name, "DateUpdated", StringComparison.CurrentCultureIgnoreCase) ||
                    string.Equals(fieldMetadata.Name, "UpdateUserId", StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                var isEditable = true;

                WorkflowColumnType defaultType;

                // Default type precedence: locked column gives Hidden; otherwise not visible in
                // quick edit gives Locked; otherwise required gives Required; else Optional. A
                // locked, required field therefore defaults to Hidden.
                if (fieldMetadata.IsColLocked)
                {
                    defaultType = WorkflowColumnType.Hidden;
                }
                else if (!fieldMetadata.IsColVisibleQuickEdit)
                {
                    defaultType = WorkflowColumnType.Locked;
                }
                else if (fieldMetadata.IsRequired)
                {
                    defaultType = WorkflowColumnType.Required;
                }
                else
                {
                    defaultType = WorkflowColumnType.Optional;
                }

                // Editability is set separately: hidden from quick edit, required, or a name
                // ending in Id with caption exactly Id makes the type read-only. Example: Name
                // ReleaseId, Caption Id gives isEditable false. A locked but visible, optional
                // field stays editable.
                if (!fieldMetadata.IsColVisibleQuickEdit || fieldMetadata.IsRequired || (fieldMetadata.Name.EndsWith("Id", StringComparison.CurrentCultureIgnoreCase) && string.Equals(fieldMetadata.Caption, "Id", StringComparison.CurrentCultureIgnoreCase)))
                {
                    isEditable = false;
                }

                // Non-editable fields are returned only with showAll, so the default view lists
                // just fields whose type can change.
                if (isEditable || showAll)
                {
                    // This lookup uses == on ColName, which is ordinal and case-sensitive, unlike
                    // the case-insensitive match used when patching.
                    var dbWorkflowType = workflowFields.FirstOrDefault(x => x.ColName == fieldMetadata.Name)?.Type;

                    // A stored type takes precedence over the default. Example: default Optional,
                    // stored Required gives Type Required, TypeId its integer value and
                    // DefaultType Optional.
                    var workflowType = dbWorkflowType ?? defaultType;

                    metadataList.Add(new WorkflowFieldResponseSingle
                    {
                        Name = fieldMetadata.Name,
                        Caption = fieldMetadata.Caption,
                        Type = workflowType.ToString(),
                        TypeId = (int)workflowType,
                        TypeEditable = isEditable,
                        DefaultType = defaultType.ToString()
                    });
                }
            }

            // The whole result is one page: Count, Total and Limit equal the list size, with
            // Offset 0.
            return new WorkflowFieldResponseCollection
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = metadataList.Count,
                        Total = metadataList.Count,
                        Limit = metadataList.Count,
                        Offset = 0
                    }
                },
                Results = metadataList
            };
        }

        /// <summary>
        /// Builds the workflow listing columns for the context entity; the request argument is not
        /// read.
        /// </summary>
        private ListingConfigResponse GetListingConfig(WorkflowListingConfigGetRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var projId = _requestContext.ProjId;
            var entityCode = _requestContext.EntityCode;
            var listTypeCode = _requestContext.ListTypeCode;
            var listCaption = _requestContext.ListCaption;
            // Lists show their own caption from the context; other entities use the plural
            // friendly name.
            var entityNamePlural = entityCode == EntityCode.List ? listCaption : EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entityCode);

            var listingConfig = new ListingConfigResponse
            {
                Type = "basiclisting",
                EntityCode = entityCode.ToString(),
                EntityName = entityNamePlural,
                ListTypeCode = listTypeCode,
                Columns = new List<ListingConfigColumn>
                    {
                        new ListingConfigColumn
                        {
                            // Column names match the WorkflowResponseSingle properties filled by
                            // ProcessWorkflows, so these must stay in step with that method.
                            Name = "Status",
                            Caption = "Status",
                            Type = FieldTypes.Text.ToString(),
                            Width = 150
                        },
                        new ListingConfigColumn
                        {
                            Name = "Transitions",
                            Caption = "Available statuses to select",
                            Type = FieldTypes.MultiSelectCombobox.ToString(),
                            Width = 300
                        },
                        new ListingConfigColumn
                        {
                            Name = "AutoAssignee",
                            Caption = "Assign to",
                            Type = FieldTypes.Combobox.ToString(),
                            Width = 250
                        },
                        new ListingConfigColumn
                        {
                            Name = "AutoStatus",
                            Caption = "Transit to status",
                            Type = FieldTypes.Combobox.ToString(),
                            Width = 150
                        }
                    },
                Actions = new List<ListingConfigAction>
                    {
                        new ListingConfigAction
                        {
                            // The only action offered in the listing is edit.
                            Type = "editaction"
                        }
                    }
            };

            // Lists without an assign-to field lose the AutoAssignee column; every other entity
            // keeps all four columns.
            if (entityCode == EntityCode.List && _metadataManager.GetListAssignToField(projId, listTypeCode) == null)
            {
                listingConfig.Columns.RemoveAll(x => x.Name == "AutoAssignee");
            }

            return listingConfig;
        }

        /// <summary>
        /// Builds the fixed two-tab editor layout; apart from the tab entity codes and the text
        /// editor height it is the same for every entity.
        /// </summary>
        private EditorConfigResponse GetEditorConfig(WorkflowEditorConfigGetRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var entityCode = _requestContext.EntityCode;
            var itemId = request.Id ?? 0;

            // The response EntityCode is Workflow and EntityName is Status, while each tab carries
            // the context entity code.
            var editorResponse = new EditorConfigResponse
            {
                Type = "basicedit",
                EntityCode = EntityCode.Workflow.ToString(),
                EntityName = "Status",
                Tabs = new List<EditorConfigTab>
                    {
                        new EditorConfigTab
                        {
                            // Edit tab: one layout column, Id as the only workflow field, and a
                            // read-only Status title with Required and MaxLength 255 rules.
                            Type = "edit",
                            EntityCode = entityCode.ToString(),
                            Name = "Edit",
                            WorkflowFields = new List<string>
                                {
                                    "Id"
                                },
                            LayoutColumns = 1,
                            TextEditorHeight = GetTextEditorHeight(),
                            TitleField = new EditorConfigTabField
                                {
                                    Name = "Status",
                                    Caption = "Status",
                                    Type = FieldTypes.Text,
                                    Width = 50,
                                    Editable = false,
                                    Hidden = false,
                                    ValidationRules = new List<EditorConfigTabFieldValidationRule>
                                        {
                                            new EditorConfigTabFieldValidationRule
                                                {
                                                    Name = "Required"
                                                },
                                                new EditorConfigTabFieldValidationRule
                                                {
                                                    Name = "MaxLength",
                                                    Value = "255"
                                                }
                                        }
                            }
                        },
                        new EditorConfigTab
                        {
                            Type = "fields",
                            EntityCode = entityCode.ToString(),
                            Name = "Fields",
                            Fields = new List<EditorConfigTabField>
                            {
                                new EditorConfigTabField
                                {
                                    // The fields tab shows field rows: Caption read-only, Type
                                    // editable as a combobox bound to TypeId, and an empty-caption
                                    // placeholder column.
                                    Name = "Caption",
                                    Caption = "Field Name",
                                    Type = FieldTypes.Text,
                                    Width = 150,
                                    Editable = false,
                                    Hidden = false,
                                },
                                new EditorConfigTabField
                                {
                                    Name = "Type",
                                    Caption = "Field Type",
                                    Type = FieldTypes.Combobox,
                                    Width = 150,
                                    Editable = true,
                                    Hidden = false,
                                    Source = "TypeId"
                                },
                                new EditorConfigTabField
                                {
                                    Name = "placeholder",
                                    Caption = " ",
                                    Type = FieldTypes.Text,
                                    Width = 150,
                                    Editable = false,
                                    Hidden = false,
                                }
                            },
                            TitleField = new EditorConfigTabField
                                {
                                    Name = "Status",
                                    Caption = "Status",
                                    Type = FieldTypes.Text,
                                    Width = 50,
                                    Editable = false,
                                    Hidden = false,
                                    ValidationRules = new List<EditorConfigTabFieldValidationRule>
                                        {
                                            new EditorConfigTabFieldValidationRule
                                                {
                                                    Name = "Required"
                                                },
                                                new EditorConfigTabFieldValidationRule
                                                {
                                                    Name = "MaxLength",
                                                    Value = "255"
                                                }
                                        }
                            }
                        }
                    },
                Actions = new List<EditorConfigAction>
                    {
                        new EditorConfigAction
                        {
                            // Actions are cancel, update and save, the same for every entity.
                            Type = "cancel"
                        },
                        new EditorConfigAction
                        {
                            Type = "update"
                        },
                        new EditorConfigAction
                        {
                            Type = "save"
                        }
                    }
            };

            return editorResponse;
        }

        /// <summary>
        /// Returns the edit fields of one workflow entry; only AutoAssignee visibility depends on
        /// the entity and list type.
        /// </summary>
        private WorkflowResponse GetEditorWorkflow(WorkflowEditorWorkflowGetRequestBase request)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var entityCode = _requestContext.EntityCode;
            var listTypeCode = _requestContext.ListTypeCode;
            var projId = _requestContext.ProjId;

            bool isListOwnerVisible = true;
            if (entityCode == EntityCode.List)
            {
                // Assignee visibility follows the list type's assign-to field, as in the listing
                // config; non-list entities always show it.
                isListOwnerVisible = _metadataManager.GetListAssignToField(projId, listTypeCode) != null;
            }

            var response = new WorkflowResponse
            {
                EditFields = new List<EditFieldResponse>
                    {
                        new EditFieldResponse
                        {
                            // Id and Status are carried but hidden and read-only, so a save sends
                            // them back without the user changing them.
                            Name = "Id",
                            Caption = "Id",
                            Type = FieldTypes.Integer.ToString(),
                            Width = 150,
                            Editable = false,
                            Hidden = true
                        },
                        new EditFieldResponse
                        {
                            Name = "Status",
                            Caption = "Status",
                            Type = FieldTypes.Text.ToString(),
                            Width = 150,
                            Editable = false,
                            Hidden = true
                        },
                        new EditFieldResponse
                        {
                            Name = "Transitions",
                            Caption = "Available statuses to select",
                            Type = FieldTypes.MultiSelectCombobox.ToString(),
                            Width = 150,
                            Editable = true,
                            Hidden = false,
                            ValidationRules = new List<EditorValidationRule>
                                {
                                    new EditorValidationRule
                                    {
                                        // Transitions is the only field with a Required rule;
                                        // AutoStatus and AutoAssignee may stay empty.
                                        Name = "Required"
                                    }
                                }
                        },
                        new EditFieldResponse
                        {
                            Name = "AutoStatus",
                            Caption = "Transit to status",
                            Type = FieldTypes.Combobox.ToString(),
                            Width = 150,
                            Editable = true,
                            Hidden = false
                        },
                        new EditFieldResponse
                        {
                            Name = "AutoAssignee",
                            Caption = "Assign to",
                            Type = FieldTypes.Combobox.ToString(),
                            Width = 150,
                            Editable = true,
                            Hidden = !isListOwnerVisible
                        }
                    }
            };

            return response;
        }

        /// <summary>
        /// Returns every status of the context entity with its transitions, auto-status and
        /// auto-assignee.
        /// </summary>
        private WorkflowResponseCollection GetWorkflows()
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            // Passes a null filter to GetCollection; the rows are then grouped by status inside
            // ProcessWorkflows.
            var wfs = _workflowManager.GetCollection(null).ToList();

            // Statuses with no rows still appear, with Id 0 and every other status offered as a
            // transition.
            var processedWorkflows = ProcessWorkflows(wfs);

            // Count, Limit and Total all equal the number of entries, with Offset 0.
            return new WorkflowResponseCollection
            {
                Results = processedWorkflows,
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = processedWorkflows.Count,
                        Limit = processedWorkflows.Count,
                        Offset = 0,
                        Total = processedWorkflows.Count
                    }
                }
            };
        }

        /// <summary>
        /// Looks up one row by id, then rebuilds the response from all rows sharing its status.
        /// </summary>
        private WorkflowResponseSingle GetWorkflowById(int id)
        {
            _securityProvider.CheckAccess<Workflow>(AccessType.View);

            var wf = _workflowManager.Get(id);
            // All rows of that status are fetched because their transition flags are merged into
            // one entry.
            var wfs = _workflowManager.GetCollection(x => x.Status == wf.Status).ToList();

            var processedWorkflows = ProcessWorkflows(wfs);

            // Returns null when that status is not among the entity's status codes.
            return processedWorkflows.FirstOrDefault(x => x.Status == wf.Status);
        }

        /// <summary>
        /// Reshapes stored rows into one entry per status code: the first row of each status
        /// supplies Id, auto-status and assignee, every row contributes disallowed transitions, and
        /// statuses without rows get defaults. Status codes come from the combobox for the context
        /// entity or list type.
        /// </summary>
        private List<WorkflowResponseSingle> ProcessWorkflows(List<Workflow> workflows)
        {
            var processedWorkflows = new List<WorkflowResponseSingle>();
            // Only positive assignee ids are people; collecting them first lets one person query
            // serve every status.
            var autoAssignUsersIds = workflows.Where(x => x.AssigneeUserId > 0).Select(x => x.AssigneeUserId)
                .ToArray();

            // The person query is skipped when no positive ids exist.
            var autoAssignUsers = autoAssignUsersIds.Any()
                ? _personManager.GetCollection(x => autoAssignUsersIds.Contains(x.Id)).ToList()
                : new List<Person>();

            var entityCode = _requestContext.EntityCode;
            var listTypeCode = _requestContext.ListTypeCode;
            var projId = _requestContext.ProjId;
            // Status codes drive the output in combobox order; rows whose Status is not one of
            // these codes are dropped.
            var statusCodes = (entityCode == EntityCode.List
                    ? _comboboxManager.GetStatusCodeComboboxForList(listTypeCode, projId, true)
                    : _comboboxManager.GetStatusCodeCombobox(entityCode, projId, true)).Select(x => x.Value)
                .ToArray();

            foreach (var statusCode in statusCodes)
            {
                // Rows are matched to a code with ordinal ==, unlike the case-insensitive compare
                // in the status picker.
                var statusWorkflow = workflows.Where(x => x.Status == statusCode).ToList();
                // Only the first row of a status supplies Id, auto-status and assignee; later rows
                // add only their transition flags.
                var firstWorkflow = statusWorkflow.FirstOrDefault();

                var transitions = new List<ComboboxItem>();
                // Without rows or an assignee id the assignee stays an empty ComboboxItem, so
                // AutoAssignee still serialises to an object.
                var assignee = new ComboboxItem();

                if (statusWorkflow.Any())
                {
                    // A positive id is looked up among the fetched people; the caption is
                    // LastName, FirstName Mi, and a missing person gives empty value and caption.
                    if (firstWorkflow?.AssigneeUserId > 0)
                    {
                        var assigneeFromDb = autoAssignUsers.FirstOrDefault(x => x.Id == firstWorkflow.AssigneeUserId);

                        assignee = new ComboboxItem
                        {
                            Value = assigneeFromDb?.Id.ToString() ?? string.Empty,
                            Caption = assigneeFromDb == null
                                ? string.Empty
                                : $"{assigneeFromDb.LastName}, {assigneeFromDb.FirstName} {assigneeFromDb.Mi}"
                        };
                    }
                    else if (firstWorkflow?.AssigneeUserId != null)
                    {
                        // A zero or negative id is resolved through WorkflowUserHelper as a
                        // special user; an unknown value becomes empty strings.
                        var special = WorkflowUserHelper.GetSpecialUser(firstWorkflow.AssigneeUserId);

                        assignee = new ComboboxItem
                        {
                            Value = special?.Value ?? string.Empty,
                            Caption = special?.Caption ?? string.Empty
                        };
                    }
                }

                // Transitions default to allowed: every other code is offered unless a row for
                // this status names it with IsAllowed false. Example: codes New, Open, Closed, and
                // a New to Closed row with IsAllowed false, so New offers only Open.
                transitions.AddRange(statusCodes.Where(x =>
                        x != statusCode && !statusWorkflow.Any(w => w.StatusTransition == x && !w.IsAllowed))
                    .Select(x => new ComboboxItem { Value = x, Caption = x }));

                // Transitions, AutoStatus and AutoAssignee are sent as JSON strings made with
                // ServiceStack.Text; AutoStatus uses the temporal transition code as both value
                // and caption, null when no row exists.
                processedWorkflows.Add(new WorkflowResponseSingle
                {
                    Id = firstWorkflow?.Id ?? 0,
                    Status = statusCode,
                    Transitions = JsonSerializer.SerializeToString(transitions),
                    AutoStatus = JsonSerializer.SerializeToString(new ComboboxItem
                    {
                        Value = firstWorkflow?.StatusTemporalTransition,
                        Caption = firstWorkflow?.StatusTemporalTransition
                    }),
                    AutoAssignee = JsonSerializer.SerializeToString(assignee)
                });
            }

            return processedWorkflows;
        }

        /// <summary>
        /// Reads the department's text editor height preference; 0 is treated as unset and replaced
        /// with 150.
        /// </summary>
        private int? GetTextEditorHeight()
        {
            var height = _preferenceManager.GetTextEditorHeight(_requestContext.DeptId);
            return height != 0 ? height : 150;
        }
        #endregion
    }
}
