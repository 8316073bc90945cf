/*
 * Builds what a client needs to draw edit forms and dropdowns for many entity kinds. Each public
 * Get wraps a private builder in ExecuteRequest, with a fixed entity code and a project taken from
 * the request or the request context. A form starts from metadata rows chosen by GetFields and
 * mapped to EditFieldResponse objects. It is then reshaped in a fixed order: workflow values,
 * validation rules, template fields, source bindings, renaming, entity-specific changes,
 * permission locks and final filters. Dropdowns find one metadata row, load its values and trim
 * status choices by rights and workflow rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Common.Extensions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ralbeRio.Service.Entity.UI.Field.Edit.Workflow;
using ColumnWorkflow = ZALNETIA.Common.Domain.ColumnWorkflow;
using CustomField = ZALNETIA.Common.Domain.CustomField;
using Metadata = ZALNETIA.Common.Domain.Metadata;
using Validation = ZALNETIA.Common.Domain.Validation;

namespace ralbeRio.Service.UI
{
    public class EditFieldService : SecureRequestServiceBase
    {
        /// <summary>
        /// The managers and helpers below come from the constructor and are readonly. The service
        /// keeps no state of its own between calls. What changes per request is read from
        /// _requestContext or from the request objects.
        /// </summary>
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// _mapper turns Metadata rows into EditFieldResponse objects and Combobox rows into
        /// ComboboxItem objects. How it copies each property lives in the mapper, so any flag a
        /// builder step reads right after mapping, such as Editable or Hidden, starts from whatever
        /// the mapper set.
        /// </summary>
        private readonly IDtoMapper _mapper;
        private readonly IComboboxManager _comboboxManager;
        /// <summary>
        /// _workflowManager returns workflow rows keyed by entity code text, project and status.
        /// They serve two purposes here: the default assignee applied on a status change, and the
        /// set of allowed target statuses used to trim the status dropdown for a given current
        /// value.
        /// </summary>
        private readonly IWorkflowManager _workflowManager;
        /// <summary>
        /// _columnWorkflowManager returns per-status column rules that hide, lock or require single
        /// fields. ProcessFieldsByWorkflow applies them to the form whenever a non-blank status
        /// workflow value arrives.
        /// </summary>
        private readonly IColumnWorkflowManager _columnWorkflowManager;
        /// <summary>
        /// The request context supplies ProjId, DeptId, ListTypeCode, EntityCode, UserId, UserName
        /// and IsSecurityAdmin. Several paths read the project, the list type or the entity from
        /// here rather than from the request, so the context must describe the same item the
        /// request does.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// _unicodeHelper.Decode is run on the dropdown responses built from field metadata, after
        /// mapping and just before they are returned; the fixed lists such as time zones and date
        /// formats skip it.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// _preferenceManager supplies department and project switches: rich text editing per
        /// entity and for the other entities, the CBT fields on test configurations, and whether
        /// defects must be linked to a release.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        private readonly IPersonManager _personManager;
        /// <summary>
        /// _validationManager supplies both the time zone codes for their dropdown and the
        /// FunctionalArea validation rows used for assignment by functional area in
        /// SetStatusTransition.
        /// </summary>
        private readonly IValidationManager _validationManager;
        private readonly ICustomFieldManager _customFieldManager;
        /// <summary>
        /// _cbtParametersManager supplies browser, resolution and operating system names for the
        /// three test configuration dropdowns.
        /// </summary>
        private readonly ICBTParametersManager _cbtParametersManager;
        /// <summary>
        /// _listManagerEntityManager gives the list type record whose ListCaption fills list alert
        /// defaults, and the behaviors enabled for a list type, which decide whether lists get
        /// LinkedItems.
        /// </summary>
        private readonly IListManagerEntityManager _listManagerEntityManager;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;

        /// <summary>
        /// The status constants are matched as case-insensitive substrings, not as whole values.
        /// For example, without the Close right a status value such as 'Closed Fixed' is removed as
        /// well as 'Closed', unless it equals the item's current value.
        /// </summary>
        private const string StatusCodeClosed = "Closed";
        private const string StatusCodeApproved = "Approved";
        private const string StatusCodeRejected = "Rejected";
        /// <summary>
        /// These five column names are forced to the Date type near the end of both form builders,
        /// whatever their metadata type. DateCreated and DateUpdated are also never given a
        /// Required rule, whatever the metadata says.
        /// </summary>
        private const string DateCreatedColName = "DateCreated";
        private const string DateUpdatedColName = "DateUpdated";
        private const string DateClosedColName = "DateClosed";
        private const string DateResolvedColName = "DateResolved";
        private const string DateOpenedColName = "DateOpened";
        /// <summary>
        /// Used only for the PctComplete field, where it becomes the value '3' of a MaxLength rule.
        /// </summary>
        private const int PctCompleteMaxLength = 3;

        /// <summary>
        /// Maps a field name to the client control type that replaces its metadata type.
        /// </summary>
        private readonly Dictionary<string, string> _replaceFieldTypeDictionary = new Dictionary<string, string>()
                                                                                  {
                                                                                      {"FolderName", "TreeComboBox"},
                                                                                      {"Password", "Password"}
                                                                                  };

        /// <summary>
        /// The fields kept on the release form for each release type. Custom fields are kept in
        /// every case.
        /// </summary>
        private readonly Dictionary<ReleaseType, List<string>> editFieldsByReleaseType =
            new Dictionary<ReleaseType, List<string>>
            {
                {
                    ReleaseType.Project,
                    new List<string>
                    {
                        "Id",
                        "FolderId",
                        "ReleaseName",
                        "Title",
                        "StatusCode",
                        "EstStartDate",
                        "EstFinishDate",
                        "IsAutoAdjustEstDates",
                        "OwnerName",
                        "AssignedToName",
                        "Description",
                        "NotesDescription",
                        "DateCreated",
                        "DateUpdated",
                        "ReleaseType",

                        "NbrQuickTasks",
                        "NbrProjectPlans",
                        "NbrLinkedTests",
                        "ActStart",
                        "LinkedItems",
                        "FullReleaseNameWithFolder",
                        "NbrDefects",
                        "NbrRequirements",
                        "NbrTests",
                        "ActFinish",
                        "EstHrs",
                        "ImportId",
                        "NbrProjectPlanTasks",
                        "NbrTestSets",
                        "IsActive",
                        "PctComplete",
                        "ActHrs",
                        "EstHrsRemaining",
                        "ProjectedVarianceHrs",
                        "ProjectedVariancePct",
                        "UserName"
                    }
                },
                {
                    ReleaseType.Release,
                    new List<string>
                    {
                        "Id",
                        "SeqNum",
                        "ParentId",
                        "ReleaseName",
                        "Title",
                        "StatusCode",
                        "EstStartDate",
                        "EstFinishDate",
                        "IsAutoAdjustEstDates",
                        "OwnerName",
                        "AssignedToName",
                        "Description",
                        "NotesDescription",
                        "DateCreated",
                        "DateUpdated",
                        "ReleaseType",

                        "Title",
                        "NbrQuickTasks",
                        "NbrProjectPlans",
                        "NbrLinkedTests",
                        "ActStart",
                        "LinkedItems",
                        "FullReleaseNameWithFolder",
                        "NbrDefects",
                        "NbrRequirements",
                        "NbrTests",
                        "ActFinish",
                        "EstHrs",
                        "ImportId",
                        "NbrProjectPlanTasks",
                        "NbrTestSets",
                        "PctComplete",
                        "ActHrs",
                        "EstHrsRemaining",
                        "ProjectedVarianceHrs",
                        "ProjectedVariancePct",
                        "UserName"
                    }
                },
                {
                    ReleaseType.PlannedRelease,
                    new List<string>
                    {
                        "Id",
                        "SeqNum",
                        "ParentId",
                        "ReleaseName",
                        "Title",
                        "StatusCode",
                        "EstStartDate",
                        "EstFinishDate",
                        "IsAutoAdjustEstDates",
                        "OwnerName",
                        "AssignedToName",
                        "Description",
                        "NotesDescription",
                        "DateCreated",
                        "DateUpdated",
                        "ReleaseType",

                        "NbrQuickTasks",
                        "NbrProjectPlans",
                        "NbrLinkedTests",
                        "ActStart",
                        "LinkedItems",
                        "FullReleaseNameWithFolder",
                        "NbrDefects",
                        "NbrRequirements",
                        "NbrTests",
                        "ActFinish",
                        "EstHrs",
                        "ImportId",
                        "NbrProjectPlanTasks",
                        "NbrTestSets",
                        "PctComplete",
                        "ActHrs",
                        "EstHrsRemaining",
                        "ProjectedVarianceHrs",
                        "ProjectedVariancePct",
                        "UserName"
                    }
                }
            };

        /// <summary>
        /// The fields shown for each test automation agent. The keys must match the names accepted
        /// by TestAgents.IsValidAgent.
        /// </summary>
        private readonly Dictionary<string, List<string>> editFieldsByTestAutomationAgent =
            new Dictionary<string, List<string>>
            {
                {
                    "JUnit (Selenium)",
                    new List<string>
                    {
                        "Agent",
                        "CustomArgs",
                        "FileName",
                        "LinkName",
                        "RunInplaceDescription",
                        "StartClass",
                        "TimeOut",
                        "Title",
                        "UseMaven"
                    }
                },

                {
                    "TestNG (Selenium)",
                    new List<string>
                    {
                        "Agent",
                        "CustomArgs",
                        "FileName",
                        "LinkName",
                        "RunInplaceDescription",
                        "StartClass",
                        "TimeOut",
                        "Title",
                        "UseMaven"
                    }
                },

                {
                    "NUnit (Selenium)",
                    new List<string>
                    {
                        "Agent",
                        "CustomArgs",
                        "FileName",
                        "LinkName",
                        "RunInplaceDescription",
                        "TestFixture",
                        "TimeOut",
                        "Title"
                    }
                },

                {
                    "TestComplete/TestExecute",
                    new List<string>
                    {
                        "Agent",
                        "CustomArgs",
                        "EntryPoint",
                        "FileName",
                        "LinkName",
                        "RunInplaceDescription",
                        "TimeOut",
                        "Title"
                    }
                },

                {
                    "ReadyAPI / SoapUI OS",
                    new List<string>
                    {
                        "Agent",
                        "CustomArgs",
                        "FileName",
                        "LinkName",
                        "ReportType",
                        "RunInplaceDescription",
                        "TestCase",
                        "TestSuite",
                        "TimeOut",
                        "Title"
                    }
                }
            };

        /// <summary>
        /// Entities whose Closed statuses require the Close right.
        /// </summary>
        private readonly List<EntityCode> entitiesThatHasRightsToClosing = new List<EntityCode>
                                                                           {
                                                                               EntityCode.Defect,
                                                                               EntityCode.Requirement,
                                                                               EntityCode.ProjectTask
                                                                           };

        /// <summary>
        /// Entities whose status dropdown loses every value containing Approved or Rejected when
        /// the user lacks the Approve right. It has the same three members as the closing list, so
        /// for these entities both right checks run, one after the other, before the workflow
        /// filter.
        /// </summary>
        private readonly List<EntityCode> entitiesThatHasRightsToApproving = new List<EntityCode>
                                                                             {
                                                                                 EntityCode.Defect,
                                                                                 EntityCode.Requirement,
                                                                                 EntityCode.ProjectTask
                                                                             };

        /// <summary>
        /// Entities whose assignee field requires the AllowAssign right.
        /// </summary>
        private readonly List<EntityCode> entitiesThatHasRightsToAssigning = new List<EntityCode>
                                                                             {
                                                                                 EntityCode.Defect,
                                                                                 EntityCode.Requirement,
                                                                                 EntityCode.Test,
                                                                                 EntityCode.ProjectTask
                                                                             };

        /// <summary>
        /// The base class receives the security-by-request provider, request context, notification
        /// context, service cache and caching context. notificationSendContext, qacServiceCache and
        /// cachingContext are only passed on, not stored here. requestContext goes both to the base
        /// and to _requestContext.
        /// </summary>
        public EditFieldService(
            ISecurityByRequestProvider securityByRequestProvider,
            IMetadataManager metadataManager,
            IDtoMapper mapper,
            IComboboxManager comboboxManager,
            IWorkflowManager workflowManager,
            IColumnWorkflowManager columnWorkflowManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISecurityProvider securityProvider,
            IUnicodeHelper unicodeHelper,
            IPreferenceManager preferenceManager,
            IPersonManager personManager,
            IValidationManager validationManager,
            ICustomFieldManager customFieldManager,
            IQacServiceCache qacServiceCache,
            ICBTParametersManager cbtParametersManager,
            ICachingContext cachingContext,
            IListManagerEntityManager listManagerEntityManager,
            IDateTimeFormattedHelper dateTimeFormattedHelper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _metadataManager = metadataManager;
            _mapper = mapper;
            _comboboxManager = comboboxManager;
            _workflowManager = workflowManager;
            _columnWorkflowManager = columnWorkflowManager;
            _requestContext = requestContext;
            _securityProvider = securityProvider;
            _unicodeHelper = unicodeHelper;
            _preferenceManager = preferenceManager;
            _personManager = personManager;
            _validationManager = validationManager;
            _customFieldManager = customFieldManager;
            _cbtParametersManager = cbtParametersManager;
            _listManagerEntityManager = listManagerEntityManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
        }

        /// <summary>
        /// Every workflow Get follows this shape: it runs inside ExecuteRequest, takes ProjectId,
        /// WorkflowValues, Editable and Type from the request, and calls GetWorkflow with a fixed
        /// entity code. Editable true returns only editable fields, and a Type of 'text' keeps only
        /// text-like fields. Work hours use PersonWorkHour, which hides ProjPlanName and FkId and
        /// moves DateUpdated to the end.
        /// </summary>
        public WorkflowResponse Get(WorkHourWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.PersonWorkHour, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// List alerts use EntityCode.ListAlert, which makes GetWorkflow call
        /// ProcessFieldsForListAlerts with the parsed EventRule value. That step reads the list
        /// type from the request context, so ListTypeCode there decides which ListCaption fills the
        /// title and description defaults.
        /// </summary>
        public WorkflowResponse Get(ListAlertWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.ListAlert, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Email alerts map to EntityCode.MasterAlert. Besides EventRule, the EntityCode workflow
        /// value is read for this entity, and ProcessFieldsForAlerts turns it into the friendly
        /// entity name used in the default title and description.
        /// </summary>
        public WorkflowResponse Get(EmailAlertWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.MasterAlert, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// List manager forms go through ProcessFieldsForListManager, which drops AppCode and
        /// inserts Id, caption and behavior fields. An Id workflow value of 0 makes it a create
        /// form, where only three named fields stay visible.
        /// </summary>
        public WorkflowResponse Get(ListManagerWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.ListManager, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Defect forms get extras further on: the LinkedItems field can carry a RequireLinkTo rule
        /// for releases, the assignee may be locked without the AllowAssign right, and the status
        /// dropdown is trimmed by the Close and Approve rights.
        /// </summary>
        public WorkflowResponse Get(DefectWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.Defect, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Projects have no owning project, so the builder gets project metadata that is not tied
        /// to one and passes project id 0 to the workflow and column rule lookups. Edit and create
        /// rights come from IsSecurityAdmin rather than entity rights.
        /// </summary>
        public WorkflowResponse Get(ProjectWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               return GetWorkflowForProjects(r.WorkflowValues, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Persons use person metadata that is not tied to a project, EntityCode.DeptPerson and
        /// project id 0. ProcessFieldsForPersons then removes several account fields and hides Id.
        /// </summary>
        public WorkflowResponse Get(PersonWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r => { return GetWorkflowForPersons(r.WorkflowValues, r.Editable, r.Type); });
        }

        /// <summary>
        /// A ReleaseType workflow value narrows this form to the fields listed in
        /// editFieldsByReleaseType for that type, plus every field whose name starts with Custom.
        /// </summary>
        public WorkflowResponse Get(ReleaseWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.Release, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Requirement forms share the defect rules for assigning; their status values go through
        /// the Close and Approve filters in the dropdown.
        /// </summary>
        public WorkflowResponse Get(RequirementWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.Requirement, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// When Type is 'text', test forms also receive Step and ExpectedResult fields that are not
        /// part of the metadata.
        /// </summary>
        public WorkflowResponse Get(TestWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.Test, projId, r.Editable, r.Type);
                                           });
        }

        public WorkflowResponse Get(TestSetWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.TestSet, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// For test configurations, metadata rows with Id 0 are dropped unless the full form is
        /// requested and the CBT fields preference is on for the context project and department.
        /// </summary>
        public WorkflowResponse Get(TestConfigurationWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.TestConfiguration, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Automation forms are reduced to the fields of the Agent workflow value and get rules
        /// that set RunInplaceDescription from FileName or LinkName.
        /// </summary>
        public WorkflowResponse Get(TestAutomationsWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.TestAutomations, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Schedules use the common builder and then may drop one field, depending on the request's
        /// Id.
        /// </summary>
        public WorkflowResponse Get(TestScheduleWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               WorkflowResponse result = GetWorkflow(r.WorkflowValues, EntityCode.TestSchedule, projId, r.Editable, r.Type);

                                               // A new schedule (Id 0) has no opening data yet, so
                                               // the OpenedByTemplate field is dropped.
                                               if (request.Id == 0)
                                               {
                                                   // OpenedByTemplate is created by
                                                   // ProcessTempalteFields from OpenedByName and
                                                   // DateOpened. Removing it leaves both source fields
                                                   // in the list, still hidden, so for a new schedule
                                                   // the opening information is simply not shown. Only
                                                   // the first field with that exact name is removed.
                                                   EditFieldResponse testStatField = result.EditFields.FirstOrDefault(f => f.Name == "OpenedByTemplate");
                                                   if (testStatField != null)
                                                   {
                                                       result.EditFields.Remove(testStatField);
                                                   }
                                               }

                                               return result;
                                           });
        }

        /// <summary>
        /// Test host forms choose rich text editing from the department's 'other' preference, but
        /// only when the request context's EntityCode is TestHost, because ProcessRteFields reads
        /// the entity from the context rather than from this call.
        /// </summary>
        public WorkflowResponse Get(TestHostWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.TestHost, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Project task forms share the defect rules for assigning, closing and approving.
        /// </summary>
        public WorkflowResponse Get(ProjectTaskWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflow(r.WorkflowValues, EntityCode.ProjectTask, projId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Lists are built by GetWorkflowForLists. ListManagerId selects the metadata rows, while
        /// rights, custom fields, behaviors and workflow rows are keyed by ListTypeCode from the
        /// request context, which must be present or an ArgumentException is thrown.
        /// </summary>
        public WorkflowResponse Get(ListWorkflowGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetWorkflowForLists(r.WorkflowValues, projId, r.ListManagerId, r.Editable, r.Type);
                                           });
        }

        /// <summary>
        /// Every field dropdown Get below passes the requested field name, the item's current value
        /// and ShowAll, treated as false when null. The current value feeds the workflow filter on
        /// status codes and keeps the current status out of the reach of the rights filters.
        /// </summary>
        public ComboboxResponse Get(ListManagerEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.ListManager, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Defect status values are subject to the Close and Approve right filters unless ShowAll
        /// is true, and to the workflow filter whenever a current value is given.
        /// </summary>
        public ComboboxResponse Get(DefectEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.Defect, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Department users and projects use the project from the request context, not from the
        /// request.
        /// </summary>
        public ComboboxResponse Get(DeptPersonEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = _requestContext.ProjId;
                                               return GetComboboxValuesByFieldName(EntityCode.DeptPerson, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Project dropdowns read metadata that is not tied to a project, so the context ProjId
        /// only matters for the status workflow lookup.
        /// </summary>
        public ComboboxResponse Get(ProjectEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = _requestContext.ProjId;
                                               return GetComboboxValuesByFieldName(EntityCode.Project, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Release is not in the closing or approving lists, so its status dropdown is filtered
        /// only by workflow rows for the current value.
        /// </summary>
        public ComboboxResponse Get(ReleaseEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.Release, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Requirement status values go through both right filters and the workflow filter.
        /// </summary>
        public ComboboxResponse Get(RequirementEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.Requirement, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Tests are not in the closing or approving lists, so only the workflow filter applies to
        /// their status values.
        /// </summary>
        public ComboboxResponse Get(TestEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.Test, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        public ComboboxResponse Get(TestSetEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.TestSet, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        public ComboboxResponse Get(TestConfigurationEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.TestConfiguration, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        public ComboboxResponse Get(TestSchedulesEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.TestSchedule, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Test runs are looked up under EntityCode.TestInstance, so their metadata and workflow
        /// rows are those stored for that code.
        /// </summary>
        public ComboboxResponse Get(TestRunEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return
                                                   GetComboboxValuesByFieldName(
                                                       EntityCode.TestInstance,
                                                       r.Name,
                                                       projId,
                                                       r.CurrentValue,
                                                       r.ShowAll ?? false);
                                           });
        }

        public ComboboxResponse Get(TestAutomationsEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.TestAutomations, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        public ComboboxResponse Get(TestHostEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.TestHost, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// Project task status values go through both right filters and the workflow filter.
        /// </summary>
        public ComboboxResponse Get(ProjectTaskEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               return GetComboboxValuesByFieldName(EntityCode.ProjectTask, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// List dropdowns load metadata by ListManagerId. The status filter, however, uses
        /// ListTypeCode from the request context and finds the status column by its caption.
        /// </summary>
        public ComboboxResponse Get(ListEditFieldByNameComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               int projId = r.ProjectId;
                                               int listId = r.ListManagerId;
                                               return GetComboboxValuesByFieldNameForList(listId, r.Name, projId, r.CurrentValue, r.ShowAll ?? false);
                                           });
        }

        /// <summary>
        /// The date format items use the dictionary's keys for both Value and Caption; the
        /// dictionary's values are not sent.
        /// </summary>
        public ComboboxResponse Get(DateFormatFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => { return GetDateFormatResponse(); });
        }

        /// <summary>
        /// Time zone items are built from validation codes, with each code used as both value and
        /// caption.
        /// </summary>
        public ComboboxResponse Get(TimeZoneComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => { return GetTimeZoneComboboxResponse(); });
        }

        /// <summary>
        /// Auto log-off items keep the Value and Caption given by the combobox manager.
        /// </summary>
        public ComboboxResponse Get(AutoLogOffComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => { return GetAutoLogOffResponse(); });
        }

        /// <summary>
        /// Import profiles are copied by hand into ComboboxItem objects, without _mapper and
        /// without Unicode decoding.
        /// </summary>
        public ComboboxResponse Get(TestImportProfileComboboxGetRequest request)
        {
            return ExecuteRequest(request, r => { return GetTestImportProfileResponse(); });
        }

        /// <summary>
        /// Browsers depend on the operating system named in the request, not on any stored
        /// configuration.
        /// </summary>
        public ComboboxResponse Get(TestConfigurationBrowserFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               // Browsers and resolutions return an empty response
                                               // with no Items list when nothing matches. Operating
                                               // systems return an empty Items list instead.
                                               IEnumerable<ZALNETIA.Common.Domain.CBTParams.Browser> browsersByOS = _cbtParametersManager.GetBrowsersForOs(r.OperatingSystem);
                                               var result = new ComboboxResponse();
                                               if (!browsersByOS.Any())
                                               {
                                                   return result;
                                               }

                                               // Total and Count hold the same number. The sequence
                                               // is enumerated once for Any, once for Count and
                                               // once more in the loop, so the manager's result is
                                               // read three times.
                                               result.Total = result.Count = browsersByOS.Count();
                                               result.Items = new List<ComboboxItem>();
                                               foreach (ZALNETIA.Common.Domain.CBTParams.Browser browser in browsersByOS)
                                               {
                                                   // Each browser name is used both as the caption
                                                   // shown and as the value stored.
                                                   result.Items.Add(new ComboboxItem
                                                                    {
                                                                        Caption = browser.Name,
                                                                        Value = browser.Name
                                                                    });
                                               }

                                               return result;
                                           });
        }

        public ComboboxResponse Get(TestConfigurationResolutionFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               // Resolutions also depend on the requested operating
                                               // system; an empty result gives the same bare
                                               // response as for browsers.
                                               IEnumerable<ZALNETIA.Common.Domain.CBTParams.Resolution> resolutions = _cbtParametersManager.GetResolutionsForOs(r.OperatingSystem);
                                               var result = new ComboboxResponse();
                                               if (!resolutions.Any())
                                               {
                                                   return result;
                                               }

                                               result.Total = result.Count = resolutions.Count();
                                               result.Items = new List<ComboboxItem>();
                                               foreach (ZALNETIA.Common.Domain.CBTParams.Resolution resolution in resolutions)
                                               {
                                                   result.Items.Add(new ComboboxItem
                                                                    {
                                                                        Caption = resolution.Name,
                                                                        Value = resolution.Name
                                                                    });
                                               }

                                               return result;
                                           });
        }

        public ComboboxResponse Get(TestConfigurationOSFieldComboboxGetRequest request)
        {
            return ExecuteRequest(request, r =>
                                           {
                                               // Operating systems depend on the requested device
                                               // rather than on another dropdown's value.
                                               IEnumerable<ZALNETIA.Common.Domain.CBTParams.OperatingSystem> operatingSystems = _cbtParametersManager.GetOperatingSystems(r.Device);
                                               var result = new ComboboxResponse();
                                               result.Items = new List<ComboboxItem>();
                                               if (!operatingSystems.Any())
                                               {
                                                   return result;
                                               }

                                               result.Total = result.Count = operatingSystems.Count();
                                               foreach (ZALNETIA.Common.Domain.CBTParams.OperatingSystem os in operatingSystems)
                                               {
                                                   result.Items.Add(new ComboboxItem
                                                                    {
                                                                        Caption = os.Name,
                                                                        Value = os.Name
                                                                    });
                                               }

                                               return result;
                                           });
        }

        private ComboboxResponse GetTestImportProfileResponse()
        {
            // Count and Total are both the length of the materialized profile list, so an empty
            // list gives zero totals and an empty Items list.
            var comboboxList = _comboboxManager.GetComboboxValuesForTestImportProfile().ToList();
            return new ComboboxResponse
                   {
                       Count = comboboxList.Count,
                       Total = comboboxList.Count,
                       Items = comboboxList.Select(x => new ComboboxItem { Value = x.Value, Caption = x.Caption }).ToList()
                   };
        }

        private ComboboxResponse GetDateFormatResponse()
        {
            // Count and Total are the dictionary's entry count, so an empty dictionary gives an
            // empty Items list with zero totals.
            Dictionary<string, string> dateFormatDictionary = _dateTimeFormattedHelper.GetDateFormatDictionary();
            return new ComboboxResponse
                   {
                       Count = dateFormatDictionary.Count,
                       Total = dateFormatDictionary.Count,
                       Items = dateFormatDictionary.Select(x => new ComboboxItem { Value = x.Key, Caption = x.Key }).ToList()
                   };
        }

        private ComboboxResponse GetAutoLogOffResponse()
        {
            // Count() here is the LINQ extension on the list and gives the same number as its
            // Count property.
            List<Combobox> comboboxList = _comboboxManager.GetComboboxValuesForAutoLogOff().ToList();
            return new ComboboxResponse
                   {
                       Count = comboboxList.Count(),
                       Total = comboboxList.Count(),
                       Items = comboboxList.Select(x => new ComboboxItem { Value = x.Value, Caption = x.Caption }).ToList()
                   };
        }

        private ComboboxResponse GetTimeZoneComboboxResponse()
        {
            // Time zone validations are used only through their Code; every other property is
            // ignored.
            var comboboxList = _validationManager.GetTimeZoneValidations().ToList();
            return new ComboboxResponse
                   {
                       Count = comboboxList.Count,
                       Total = comboboxList.Count,
                       Items = comboboxList.Select(x => new ComboboxItem { Value = x.Code, Caption = x.Code }).ToList()
                   };
        }

        /// <summary>
        /// Picks the list's quick-edit metadata through GetFieldsForLists and hands the
        /// materialized list to the form builder, which may remove rows from it and change their
        /// types in place.
        /// </summary>
        private WorkflowResponse GetWorkflowForLists(List<string> workflowValues, int projId, int listManagerId, bool editable = false, string fieldType = null)
        {
            var fields = GetFieldsForLists(projId, listManagerId).ToList();

            return GetWorkflowForLists(workflowValues, fields, projId, editable, fieldType);
        }

        /// <summary>
        /// Loads the project's metadata for the entity and narrows it to quick-edit rows with
        /// GetFields. ToList gives the builder a list it can change; RemoveAll and type changes
        /// there act on these row objects.
        /// </summary>
        private WorkflowResponse GetWorkflow(List<string> workflowValues, EntityCode entityCode, int projId, bool editable = false, string fieldType = null)
        {
            var fields = GetFields(entityCode, projId).ToList();

            return GetWorkflow(workflowValues, entityCode, fields, projId, editable, fieldType);
        }

        /// <summary>
        /// Projects pass project id 0, so status transitions and column rules are looked up for
        /// project 0.
        /// </summary>
        private WorkflowResponse GetWorkflowForProjects(List<string> workflowValues, bool editable = false, string fieldType = null)
        {
            var fields = GetFieldsForProjects().ToList();

            return GetWorkflow(workflowValues, EntityCode.Project, fields, 0, editable, fieldType);
        }

        /// <summary>
        /// Persons likewise pass project id 0 for workflow and column rule lookups.
        /// </summary>
        private WorkflowResponse GetWorkflowForPersons(List<string> workflowValues, bool editable = false, string fieldType = null)
        {
            var fields = GetFieldsForPersons().ToList();

            return GetWorkflow(workflowValues, EntityCode.DeptPerson, fields, 0, editable, fieldType);
        }

        /// <summary>
        /// Builds the edit form for one entity. The order matters: fields are mapped and adjusted,
        /// workflow values are applied, rules and templates are filled, entity-specific processing
        /// runs, then permissions lock fields, LinkedItems is added, and the editable and text
        /// filters are applied last. Checking read access throws before any work is done when the
        /// user may not read the entity.
        /// </summary>
        private WorkflowResponse GetWorkflow(List<string> workflowValues, EntityCode entityCode, List<Metadata> fields, int projId, bool editable = false, string fieldType = null)
        {
            _securityProvider.CheckAccess(AccessType.Read, entityCode);

            // Projects have no per-entity update or create rights, so only a security admin may
            // edit them or add them.
            bool canEdit = entityCode == EntityCode.Project ? _requestContext.IsSecurityAdmin : _securityProvider.HasAccess(entityCode, AccessType.Update);
            bool isAddNew = entityCode == EntityCode.Project ? _requestContext.IsSecurityAdmin : _securityProvider.HasAccess(entityCode, AccessType.Create);
            // The LinkedItems update right decides only whether the LinkedItems field is added at
            // all; whether that field is editable comes from canEditData.
            bool canLinkTests = _securityProvider.HasAccess(EntityCode.LinkedItems, AccessType.Update);
            // Without read access to test hosts, DefaultHostName is locked in the mapping loop
            // below, so the user cannot change the host from this form.
            bool canTestHostRead = _securityProvider.HasAccess<TestHost>(AccessType.Read);

            // -1 means no Id was sent. An Id of 0 means a new item is being created.
            int sourceProject = -1;
            // Used only for test automation forms, as a key into editFieldsByTestAutomationAgent
            // through the indexer, which throws for a missing key. The default here and the
            // fallback below are both keys of that dictionary.
            string agentName = "TestComplete/TestExecute";
            // Stays None unless a parsable EventRule value is sent. With None, both alert
            // processors hide every field and only the EventRule selector they add remains
            // visible.
            AlertRule alertRule = AlertRule.None;
            // Holds the raw EntityCode workflow value for email alerts; ProcessFieldsForAlerts
            // converts it and treats EntityCode.None as not chosen.
            string alertEntityCode = string.Empty;
            // The project to copy from when creating a project; only a value above 0 adds the copy
            // options.
            int sourceProj = 0;

            // Custom field settings for the entity, matched by number in FillValidationRules to
            // add type-specific rules such as Phone, SSN or Date.
            List<CustomField> customFields = _customFieldManager.GetCustomFields(entityCode).ToList();

            if (entityCode == EntityCode.TestConfiguration)
            {
                // This preference is read only when the full form is requested (editable is
                // false). For the editable-only form, the Id-0 metadata rows are always removed.
                bool cbtFieldsEnabled = !editable && _preferenceManager.GetCbtFieldsEnabled(_requestContext.ProjId, _requestContext.DeptId);
                if (!cbtFieldsEnabled)
                {
                    // The rows removed here are the ones with a metadata Id of 0.
                    fields.RemoveAll(x => x.Id == 0);
                }
            }

            // This runs on the metadata before mapping, so the type changes carry over into the
            // response fields.
            ProcessRteFields(fields);

            // The response exists before the workflow values are read because SetStatusTransition
            // and SetTransitionsRulesForAutomation append transitions to it directly.
            WorkflowResponse response = new WorkflowResponse();
            // From here resultFields is the list the client receives, while fields keeps the
            // metadata rows that FillValidationRules looks names up in. Inserting, removing or
            // reordering entries in resultFields does not touch fields.
            List<EditFieldResponse> resultFields = _mapper.MapToResponse<EditFieldResponse, Metadata>(fields).ToList();
            // Names are lowered before comparison, so these checks ignore case. ReleaseType and
            // UserName are hidden for every entity; UserName still matters as the partner of
            // DateUpdated and DateCreated in ProcessTempalteFields.
            resultFields.ForEach(x =>
                                 {
                                     if (entityCode == EntityCode.PersonWorkHour)
                                     {
                                         if (x.Name.ToLower() == "projplanname" || x.Name.ToLower() == "fkid")
                                         {
                                             x.Hidden = true;
                                         }
                                     }

                                     if (x.Name.ToLower() == "releasetype")
                                     {
                                         x.Hidden = true;
                                     }

                                     if (x.Name.ToLower() == "defaulthostname" && !canTestHostRead)
                                     {
                                         x.Editable = false;
                                     }

                                     if (x.Name.ToLower() == "username")
                                     {
                                         x.Hidden = true;
                                     }
                                 });

            // DateUpdated is moved to the end of the work-hour form by removing it and adding it
            // back.
            if (entityCode == EntityCode.PersonWorkHour)
            {
                // Removing and re-adding the same object keeps its settings and only changes its
                // position. If a DateUpdatedTemplate is built later, it is inserted just before
                // DateUpdated, so it also ends up near the end.
                EditFieldResponse dateUpdatedField = resultFields.FirstOrDefault(x => x.Name.ToLower() == "dateupdated");
                if (dateUpdatedField != null)
                {
                    resultFields.Remove(dateUpdatedField);
                    resultFields.Add(dateUpdatedField);
                }
            }

            // Each workflow value has the form "Name=Value". Values without "=" are skipped, and
            // for unknown names nothing happens.
            if (workflowValues != null)
            {
                // A list made only of blank strings is treated like no list. Once any entry is
                // non-blank, each entry is checked for '=' on its own.
                if (workflowValues.Any(x => !string.IsNullOrWhiteSpace(x)))
                {
                    foreach (string workflowData in workflowValues)
                    {

                        if (!workflowData.Contains("="))
                        {
                            continue;
                        }

                        // The name is the text before the first '=', with surrounding whitespace
                        // trimmed; the switch below matches it exactly, including case, so
                        // 'statuscode=Open' is ignored.
                        string paramName = workflowData.Split('=')[ 0 ].Trim();
                        switch (paramName)
                        {
                            case "StatusCode":
                                // The value is the part between the first and second '='. For
                                // example, 'StatusCode= Open ' gives 'Open', and 'StatusCode=A=B'
                                // gives 'A'.
                                string statusCode = workflowData.Split('=')[ 1 ].Trim();
                                // The status transition is looked up even for a blank status.
                                // Column rules are applied only when a status is actually given.
                                SetStatusTransition(entityCode, projId, statusCode, "AssignedToName", response);

                                if (string.IsNullOrWhiteSpace(statusCode))
                                {
                                    // continue moves on to the next workflow value, so a blank
                                    // status skips the column rules while any transition already
                                    // added for it stays.
                                    continue;
                                }

                                // Column rules run before ReplaceInternalValueOfFieldName renames
                                // fields, so each rule's ColName is compared with the metadata
                                // name, exactly and with case.
                                ProcessFieldsByWorkflow(entityCode, projId, statusCode, resultFields);
                                break;
                            case "ReleaseType":
                                // The value must parse as a ReleaseType; one that doesn't leaves
                                // the field list as it is and continues with the next value.
                                if (!Enum.TryParse(workflowData.Split('=')[ 1 ].Trim(), out ReleaseType releaseType))
                                {
                                    continue;
                                }

                                // Keeps only the fields listed for the chosen release type, plus
                                // every custom field.
                                resultFields.RemoveAll(x => !x.Name.StartsWith("Custom") && !editFieldsByReleaseType[releaseType].Contains(x.Name));

                                if (releaseType == ReleaseType.Release)
                                {
                                    // Making ParentId editable here comes before the rights lock
                                    // further down, so a user without the update or create right
                                    // still ends up with it read-only.
                                    EditFieldResponse parentNameField = resultFields.FirstOrDefault(x => x.Name == "ParentId");
                                    if (parentNameField == null)
                                    {
                                        continue;
                                    }

                                    parentNameField.Editable = true;
                                }
                                else if (releaseType == ReleaseType.Project)
                                {
                                    // For a project-type release, ReleaseName is kept in the field
                                    // list but hidden.
                                    EditFieldResponse releaseNameField = resultFields.FirstOrDefault(x => x.Name == "ReleaseName");
                                    if (releaseNameField == null)
                                    {
                                        continue;
                                    }

                                    releaseNameField.Hidden = true;
                                }

                                break;
                            case "Id":
                                // Only an integer Id is taken. Id 0 later turns the form into a
                                // create form, where the create right rather than the update right
                                // decides editability; any other number is treated as an existing
                                // item.
                                if (!int.TryParse(workflowData.Split('=')[ 1 ].Trim(), out int id))
                                {
                                    continue;
                                }

                                sourceProject = id;
                                break;
                            case "Agent":

                                // A valid agent name is kept as given, with surrounding spaces
                                // trimmed, and becomes the key for the field filter below.
                                agentName = workflowData.Split('=')[ 1 ].Trim();
                                // An unknown agent falls back to TestComplete/TestExecute, so the
                                // lookup by agent below uses a known key.
                                if (!TestAgents.IsValidAgent(agentName))
                                {
                                     agentName = "TestComplete/TestExecute";
                                }

                                break;
                            case "EventRule":
                                // A value that doesn't parse as an AlertRule sets the rule back to
                                // None explicitly.
                                if (!Enum.TryParse(workflowData.Split('=')[ 1 ].Trim(), out alertRule))
                                {
                                    alertRule = AlertRule.None;
                                }

                                break;
                            case "EntityCode":
                                // Stored as text; only the email alert step uses it.
                                alertEntityCode = workflowData.Split('=')[ 1 ].Trim();
                                break;
                            case "SourceProj":
                                int temp;
                                // A non-numeric SourceProj value leaves sourceProj at 0, so no
                                // copy options are added.
                                if (int.TryParse(workflowData.Split('=')[ 1 ].Trim(), out temp))
                                {
                                    sourceProj = temp;
                                }                                

                                break;
                        }
                    }
                }
            }

            // Test automation forms keep only the fields of the chosen agent. They also get rules
            // that set RunInplace from FileName or LinkName, defaults, and a required ReportType
            // for ReadyAPI.
            if (entityCode == EntityCode.TestAutomations)
            {
                // Every field whose name is not listed for the agent is dropped, including custom
                // fields, since this filter has no Custom exception.
                resultFields.RemoveAll(x => !editFieldsByTestAutomationAgent[agentName].Contains(x.Name));
                // The automation rules are appended after any status transitions that a StatusCode
                // value added.
                SetTransitionsRulesForAutomation(response);
                // Defaults are set before the extra rule. FillValidationRulesForAutomation then
                // adds a Required rule to ReportType, but only for the one agent whose field list
                // includes it.
                SetDefaultValuesForAutomation(resultFields);
                FillValidationRulesForAutomation(resultFields, agentName);

                var customArgs = resultFields.FirstOrDefault(x => x.Name.ToLower() == "customargs");
                if (customArgs != null)
                {
                    // This comes after ProcessRteFields, so CustomArgs is shown as a rich text
                    // editor whatever the preference says.
                    customArgs.Type = FieldTypes.RichTextEditorForTests.ToString();
                }
            }

            // For a new item (Id 0) the create right decides whether the form is editable; in
            // every other case the update right decides.
            bool isEditPage = sourceProject == 0;
            bool canEditData = isEditPage ? isAddNew : canEdit;

            // FillValidationRules skips fields that are not editable at this point, so a column
            // locked by a status rule gets no rules, while fields locked later by the rights check
            // keep theirs.
            FillValidationRules(resultFields, fields, customFields);
            // Template fields are inserted before the entity steps, so the index-based inserts
            // below count them.
            ProcessTempalteFields(resultFields);
            // Sources are filled while fields still carry their metadata names, which are the
            // names FillSource switches on.
            FillSource(resultFields, entityCode);
            // Renaming fields to their internal values must come before ReplaceFieldTypes and the
            // later checks, because those match on the final names.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, resultFields, true);
            // After renaming, FolderName becomes a TreeComboBox and Password a Password field,
            // each matched by exact name.
            ReplaceFieldTypes(resultFields);

            if (entityCode == EntityCode.ListManager)
            {
                // isEditPage is passed as the create flag, so 'new' in the entity steps means the
                // Id workflow value was 0.
                ProcessFieldsForListManager(resultFields, isEditPage);
            }

            if (entityCode == EntityCode.ListAlert)
            {
                ProcessFieldsForListAlerts(resultFields, isEditPage, alertRule);
            }

            if (entityCode == EntityCode.MasterAlert)
            {
                ProcessFieldsForAlerts(resultFields, isEditPage, alertRule, alertEntityCode);
            }

            if (entityCode == EntityCode.Project)
            {
                // sourceProj comes from the SourceProj workflow value and is 0 when none was sent.
                ProcessFieldsForProjects(resultFields, isEditPage, sourceProj);
            }

            if (entityCode == EntityCode.DeptPerson)
            {
                ProcessFieldsForPersons(resultFields, isEditPage);
            }

            // This runs after the entity-specific steps, so fields they added are also locked when
            // the user lacks the right.
            if (!canEditData)
            {
                resultFields.ForEach(x => { x.Editable = false; });
            }

            // LinkedItems is added only for the full form and only for entity codes outside this
            // excluded list, such as Defect, Test or Release.
            if (canLinkTests && entityCode !=EntityCode.TestAutomations 
                             && entityCode != EntityCode.ListManager && entityCode != EntityCode.ListAlert 
                             && entityCode != EntityCode.MasterAlert && entityCode != EntityCode.PersonWorkHour 
                             && entityCode != EntityCode.Project && entityCode != EntityCode.DeptPerson && !editable)
            {
                // LinkedItems is added after the lock, so its Editable is set from canEditData
                // directly. Test schedules label it "Items to Run".
                EditFieldResponse entitySpecificField = new EditFieldResponse
                {
                    Name = "LinkedItems",
                    Caption = entityCode == EntityCode.TestSchedule ? "Items to Run" : "Linked Items",
                    Editable = canEditData,
                    Type = "TreeView",
                    Hidden = false
                };

                // When the department requires a release for defects, the client enforces a link
                // to a release.
                if (entityCode == EntityCode.Defect && _preferenceManager.GetRequireReleaseForDefects(_requestContext.DeptId))
                {
                    // The rule carries the target entity code as its value and the friendly
                    // singular name as its caption, for the client to show.
                    EditorValidationRule requireReleaseRule = new EditorValidationRule
                                                              {
                                                                  Name = "RequireLinkTo",
                                                                  Value = EntityCode.Release.ToString(),
                                                                  Caption = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Release)
                                                              };
                    entitySpecificField.ValidationRules = new List<EditorValidationRule> { requireReleaseRule };
                }

                // The field is appended last, after the template and entity-specific fields.
                resultFields.Add(entitySpecificField);
            }

            // These permission checks run after the generic lock, so they can only restrict fields
            // further.
            CheckAllowAssignPermission(resultFields, entityCode);
            // Folder rights can remove FolderName outright or set its Add, Update and Delete
            // actions.
            CheckFolderReadAccess(resultFields, entityCode);

            foreach (var field in resultFields)
            {
                // System date columns are forced to the Date type whatever their metadata type is.
                if (field.Name == DateCreatedColName || field.Name == DateUpdatedColName  || field.Name == DateClosedColName ||  field.Name == DateOpenedColName|| field.Name == DateResolvedColName)
                {
                     field.Type = FieldTypes.Date.ToString();
                }
            }

            if (editable)
            {
                // The editable filter keeps hidden fields that are still editable; only the
                // Editable flag counts.
                resultFields = resultFields.Where(f => f.Editable).ToList();
            }

            // In text mode only text-like fields are returned. Tests also get Step and
            // ExpectedResult, which are not part of the metadata.
            if (String.Equals(fieldType, "text", StringComparison.CurrentCultureIgnoreCase))
            {
                // Fields forced to Date just above never pass this filter, nor do templates,
                // selects or LinkedItems.
                resultFields = resultFields.Where(f => f.Type == FieldTypes.RichTextEditorForTests.ToString() || f.Type == FieldTypes.TextBox.ToString() || f.Type == FieldTypes.LargeText.ToString() || f.Type == FieldTypes.MediumText.ToString()).ToList();
                if (entityCode == EntityCode.Test)
                {
                    // These two fields are added after the rights lock and the editable filter, so
                    // they always carry Editable true.
                    resultFields.Add(new EditFieldResponse() { Name = "Step", Type = "TextBoxMultiLineLarge", Caption = "Steps", Width = 150, Editable = true, Hidden = false, ValidationRules = new List<EditorValidationRule>() });
                    resultFields.Add(new EditFieldResponse() { Name = "ExpectedResult", Type = "TextBoxMultiLineLarge", Caption = "Expected Result", Width = 150, Editable = true, Hidden = false, ValidationRules = new List<EditorValidationRule>() });
                }
            }

            response.EditFields = resultFields;
            return response;
        }

        /// <summary>
        /// The list version of the form. Access rights, custom fields and workflows are keyed by
        /// the list type code in the request context; if that code is missing, the method throws
        /// ArgumentException.
        /// </summary>
        private WorkflowResponse GetWorkflowForLists(List<string> workflowValues, List<Metadata> fields, int projId, bool editable = false, string fieldType = null)
        {
            if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
            {
                throw new ArgumentException("ListTypeCode is missing in the request context.");
            }

            // Read access is checked by list type code and throws before any metadata is loaded.
            _securityProvider.CheckAccessForLists(_requestContext.ListTypeCode, AccessType.Read);

            bool canEdit = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Update);
            bool isAddNew = _securityProvider.HasAccessForLists(_requestContext.ListTypeCode, AccessType.Create);
            // The LinkedItems right is still checked by entity code, not by list type.
            bool canLinkTests = _securityProvider.HasAccess(EntityCode.LinkedItems, AccessType.Update);
            int sourceProject = -1;

            List<CustomField> customFields = _customFieldManager.GetCustomFieldsForLists(_requestContext.ListTypeCode).ToList();
            // projectFields is a second metadata load, keyed by the list type code; it is used
            // only to find the status and assignee columns by caption.
            List<Metadata> projectFields = _metadataManager.GetProjectFieldsForList(projId, _requestContext.ListTypeCode).ToList();

            // The enabled behaviors decide whether LinkedItems is offered on this form.
            List<EntityBehavior> enabledBehaviors = _listManagerEntityManager.GetEnabledBehaviors(_requestContext.ListTypeCode);

            // ProcessRteFields reads the entity from the request context; only when that is
            // EntityCode.List are list columns 1 to 35 considered.
            ProcessRteFields(fields);

            WorkflowResponse response = new WorkflowResponse();
            List<EditFieldResponse> resultFields = _mapper.MapToResponse<EditFieldResponse, Metadata>(fields).ToList();
            if (workflowValues != null)
            {
                if (workflowValues.Any(x => !string.IsNullOrWhiteSpace(x)))
                {
                    // Blank entries and entries without '=' are dropped up front, so the loop only
                    // sees Name=Value pairs.
                    workflowValues = workflowValues.Where(v =>
                                                          {
                                                              return
                                                                  !string.IsNullOrWhiteSpace(v)
                                                                  && v.Contains("=");
                                                          }).ToList();
                    foreach (string workflowData in workflowValues)
                    {
                        string field = workflowData.Split('=')[ 0 ].Trim();
                        // The status column of a list is the one whose caption is "status",
                        // matched without regard to case. The assignee column is found the same
                        // way by the caption "assigned to".
                        if (string.Equals(projectFields.FirstOrDefault(x => string.Equals(x.Name, field, StringComparison.CurrentCultureIgnoreCase))?.Caption, "status", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The status value is the part between the first and second '=',
                            // trimmed.
                            string statusCode = workflowData.Split('=')[ 1 ].Trim();
                            Metadata fieldAssignedTo = projectFields.FirstOrDefault(x => string.Equals(x.Caption, "assigned to", StringComparison.CurrentCultureIgnoreCase));
                            if (fieldAssignedTo != null)
                            {
                                // The transition lookup needs the assignee column name, so a list
                                // without an 'assigned to' column gets no status transition at
                                // all, though column rules still apply.
                                SetStatusTransition(EntityCode.List, projId, statusCode, fieldAssignedTo.Name, response);
                            }

                            if (!string.IsNullOrWhiteSpace(statusCode))
                            {
                                ProcessFieldsByWorkflow(EntityCode.List, projId, statusCode, resultFields);
                            }
                        }
                        else if (string.Equals(field, "Id", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (!int.TryParse(workflowData.Split('=')[ 1 ].Trim(), out int id))
                            {
                                continue;
                            }

                            sourceProject = id;
                        }
                    }
                }
            }

            // Id 0 means a new list item, so the create right decides; otherwise the update right
            // does.
            bool canEditData = sourceProject == 0 ? isAddNew : canEdit;

            FillValidationRules(resultFields, fields, customFields);
            ProcessTempalteFields(resultFields);
            // With EntityCode.List, FillSource binds only the generic names; the host, release and
            // configuration bindings need other entity codes.
            FillSource(resultFields, EntityCode.List);
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(EntityCode.List, resultFields, true);
            ReplaceFieldTypes(resultFields);

            if (!canEditData)
            {
                resultFields.ForEach(x => { x.Editable = false; });
            }

            // LinkedItems is offered only when the list type has the Linkables behavior enabled.
            if (enabledBehaviors.Contains(EntityBehavior.Linkables) & canLinkTests && !editable)
            {
                // Editable follows canEditData directly because this field is added after the
                // lock.
                resultFields.Add(new EditFieldResponse
                                 {
                                     Name = "LinkedItems",
                                     Caption = "Linked Items",
                                     Editable = canEditData,
                                     Type = "TreeView",
                                     Hidden = false
                                 });
            }

            foreach (var field in resultFields)
            {
                if (field.Name == DateCreatedColName || field.Name == DateUpdatedColName || field.Name == DateClosedColName || field.Name == DateOpenedColName || field.Name == DateResolvedColName)
                {
                     field.Type = FieldTypes.Date.ToString();
                }
            }

            if (editable)
            {
                resultFields = resultFields.Where(f => f.Editable).ToList();
            }

            // Unlike the entity builder, this comparison is exact and case-sensitive, and no Step
            // or ExpectedResult fields are added.
            if (fieldType == "text")
            {
                resultFields = resultFields.Where(f =>
                                                  {
                                                      return
                                                          f.Type == FieldTypes.RichTextEditorForTests.ToString()
                                                          || f.Type == FieldTypes.TextBox.ToString()
                                                          || f.Type == FieldTypes.LargeText.ToString()
                                                          || f.Type == FieldTypes.MediumText.ToString();
                                                  }).ToList();
            }

            // A read-only Title field is added to the end of the full form.
            if (!editable)
            {
                // The Title field is added after both filters, so it appears even in text mode;
                // Hidden is left at its default.
                resultFields.Add(new EditFieldResponse
                                 {
                                     Name = "Title",
                                     Caption = "Title",
                                     Type = "TextBox",
                                     Editable = false,
                                     Width = 150
                                 });
            }

            response.EditFields = resultFields;

            return response;
        }

        /// <summary>
        /// Sets defaults and visibility on list email alerts according to the alert rule. An
        /// unknown rule (None) hides every field, so only the EventRule selector added below stays
        /// visible.
        /// </summary>
        private void ProcessFieldsForListAlerts(List<EditFieldResponse> resultFields, bool isAddNew, AlertRule alertRule)
        {
            string[] fieldsToHide;

            // When the list type is not found, the title and description defaults are simply not
            // set.
            ListManagerEntity listManagerEntity = _listManagerEntityManager.Get(_requestContext.ListTypeCode);

            // Only FieldChange leaves ColName and OnUpdateValue visible and gives OnUpdateValue a
            // default; the other named rules hide both.
            switch (alertRule)
            {
                case AlertRule.AssignedToMe:
                case AlertRule.OwnedByMe:
                {
                    fieldsToHide = new[] { "ColName", "OnUpdateValue" };

                    resultFields
                        .Where(x => fieldsToHide.Contains(x.Name))
                        .ForEach(x => { x.Hidden = true; });

                    // Example: with a ListCaption of 'Bugs', AssignedToMe gives the title 'Bugs -
                    // Assigned to me' and OwnedByMe gives 'Bugs - Owned by me'. Title and
                    // Description are found by name without regard to case.
                    if (listManagerEntity != null)
                    {
                        EditFieldResponse titleEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Title", StringComparison.CurrentCultureIgnoreCase));
                        if (titleEditField != null)
                        {
                            titleEditField.DefaultValue = alertRule == AlertRule.AssignedToMe
                                                              ? $"{listManagerEntity.ListCaption} - Assigned to me"
                                                              : $"{listManagerEntity.ListCaption} - Owned by me";
                        }

                        EditFieldResponse descriptionEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Description", StringComparison.CurrentCultureIgnoreCase));
                        if (descriptionEditField != null)
                        {
                            descriptionEditField.DefaultValue = alertRule == AlertRule.AssignedToMe
                                                                    ? $"Sent when any {listManagerEntity.ListCaption} assigned to me is added, changed or deleted."
                                                                    : $"Sent when any {listManagerEntity.ListCaption} owned by me is added, changed or deleted.";
                        }
                    }
                    break;
                }
                case AlertRule.AnyChange:
                {
                    fieldsToHide = new[]
                                   {
                                       "ColName", "OnUpdateValue"
                                   };

                    resultFields
                        .Where(x => fieldsToHide.Contains(x.Name))
                        .ForEach(x => { x.Hidden = true; });

                    if (listManagerEntity != null)
                    {
                        EditFieldResponse titleEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Title", StringComparison.CurrentCultureIgnoreCase));
                        if (titleEditField != null)
                        {
                            // Example: a ListCaption of 'Bugs' gives the title 'Bugs - All
                            // Changes'.
                            titleEditField.DefaultValue = $"{listManagerEntity.ListCaption} - All Changes";
                        }

                        EditFieldResponse descriptionEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Description", StringComparison.CurrentCultureIgnoreCase));
                        if (descriptionEditField != null)
                        {
                            descriptionEditField.DefaultValue = $"Sent when any {listManagerEntity.ListCaption} is added, changed or deleted.";
                        }
                    }

                    break;
                }
                case AlertRule.FieldChange:
                {
                    if (listManagerEntity != null)
                    {
                        EditFieldResponse titleEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Title", StringComparison.CurrentCultureIgnoreCase));
                        if (titleEditField != null)
                        {
                            // '<Field Name>' is written into the default literally; nothing here
                            // replaces it with a column name.
                            titleEditField.DefaultValue = $"{listManagerEntity.ListCaption} - <Field Name> Changed";
                        }

                        EditFieldResponse descriptionEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Description", StringComparison.CurrentCultureIgnoreCase));
                        if (descriptionEditField != null)
                        {
                            descriptionEditField.DefaultValue = $"Sent when any column named <Field Name> of {listManagerEntity.ListCaption} is changed.";
                        }
                    }

                    EditFieldResponse onUpdateEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "OnUpdateValue", StringComparison.CurrentCultureIgnoreCase));
                    if (onUpdateEditField != null)
                    {
                        // OnUpdateValue defaults to 'ANY VALUE' only for field-change alerts.
                        onUpdateEditField.DefaultValue = "ANY VALUE";
                    }

                    break;
                }
                default:
                {
                    resultFields.ForEach(x => { x.Hidden = true; });
                    break;
                }
            }

            // EventRule can be edited only when isAddNew is true, that is when the Id workflow
            // value was 0. The rights lock that runs later in GetWorkflow can still make it
            // read-only.
            EditFieldResponse eventRuleEditField = new EditFieldResponse
                                                   {
                                                       Name = "EventRule",
                                                       Caption = "Email Alert Type",
                                                       Type = FieldTypes.SelectList.ToString(),
                                                       Width = 150,
                                                       Editable = isAddNew,
                                                       Hidden = false,
                                                       ValidationRules = new List<EditorValidationRule>
                                                                         {
                                                                             new EditorValidationRule
                                                                             {
                                                                                 Name = "Required"
                                                                             }
                                                                         }
                                                   };
            // EventRule is inserted first. It can be chosen only when creating an alert and is
            // always required.
            resultFields.Insert(0, eventRuleEditField);

            // Id stays in the form, hidden, whatever the rule.
            EditFieldResponse idEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Id", StringComparison.CurrentCultureIgnoreCase));
            if (idEditField != null)
            {
                idEditField.Hidden = true;
            }

            EditFieldResponse alertMessageEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "AlertMessage", StringComparison.CurrentCultureIgnoreCase));
            if (alertMessageEditField != null)
            {
                // The alert message default is the same for every rule, including None.
                alertMessageEditField.DefaultValue = "The item below was changed.";
            }
        }

        /// <summary>
        /// The same as the list alert version, but the entity name comes from the EntityCode
        /// workflow value. Changing EntityCode and ColName is allowed only when creating.
        /// </summary>
        private void ProcessFieldsForAlerts(List<EditFieldResponse> resultFields, bool isAddNew, AlertRule alertRule, string selectedEntityCode)
        {
            string[] fieldsToHide;
            // The EntityCode workflow value, possibly empty, is converted here; the FieldChange
            // branch tests the result for EntityCode.None.
            EntityCode currentEntityCode = EntityCodeUtilities.ToEntityCode(selectedEntityCode);
            string userFriendlyEntityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(currentEntityCode);

            // Title and Description are looked up once, before any insert; the references stay
            // valid after EventRule is inserted, because only positions shift.
            EditFieldResponse titleEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Title", StringComparison.CurrentCultureIgnoreCase));
            EditFieldResponse descriptionEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Description", StringComparison.CurrentCultureIgnoreCase));

            switch (alertRule)
            {
                case AlertRule.AssignedToMe:
                case AlertRule.OwnedByMe:
                {
                    fieldsToHide = new[] { "ColName", "OnUpdateValue" };

                    resultFields
                        .Where(x => fieldsToHide.Contains(x.Name))
                        .ForEach(x => { x.Hidden = true; });

                    if (titleEditField != null)
                    {
                        // Example: with a friendly name of 'Task', AssignedToMe gives 'Task -
                        // Assigned to me' and OwnedByMe gives 'Task - Owned by me'.
                        titleEditField.DefaultValue = alertRule == AlertRule.AssignedToMe
                                                          ? $"{userFriendlyEntityName} - Assigned to me"
                                                          : $"{userFriendlyEntityName} - Owned by me";
                    }

                    if (descriptionEditField != null)
                    {
                        descriptionEditField.DefaultValue = alertRule == AlertRule.AssignedToMe
                                                                ? $"Sent when any {userFriendlyEntityName} assigned to me is added, changed or deleted."
                                                                : $"Sent when any {userFriendlyEntityName} owned by me is added, changed or deleted.";
                    }

                    break;
                }
                case AlertRule.AnyChange:
                {
                    fieldsToHide = new[]
                                   {
                                       "ColName", "OnUpdateValue"
                                   };

                    resultFields
                        .Where(x => fieldsToHide.Contains(x.Name))
                        .ForEach(x => { x.Hidden = true; });

                    if (titleEditField != null)
                    {
                        titleEditField.DefaultValue = $"{userFriendlyEntityName} - All Changes";
                    }

                    if (descriptionEditField != null)
                    {
                        descriptionEditField.DefaultValue = $"Sent when any {userFriendlyEntityName} is added, changed or deleted.";
                    }

                    break;
                }
                case AlertRule.FieldChange:
                {
                    // For a field-change alert with no entity chosen yet, the fields that depend
                    // on the entity are hidden until one is chosen.
                    if (currentEntityCode == EntityCode.None)
                    {
                        fieldsToHide = new[] { "ColName", "Title", "Description", "OnUpdateValue", "AlertMessage" };

                        resultFields
                            .Where(x => fieldsToHide.Contains(x.Name))
                            .ForEach(x => { x.Hidden = true; });
                    }

                    // The defaults are written whether or not Title and Description were hidden
                    // just above.
                    if (titleEditField != null)
                    {
                        titleEditField.DefaultValue = $"{userFriendlyEntityName} - <Field Name> Changed";
                    }

                    if (descriptionEditField != null)
                    {
                        descriptionEditField.DefaultValue = $"Sent when any column named <Field Name> of {userFriendlyEntityName} is changed.";
                    }

                    EditFieldResponse onUpdateEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "OnUpdateValue", StringComparison.CurrentCultureIgnoreCase));
                    if (onUpdateEditField != null)
                    {
                        onUpdateEditField.DefaultValue = "ANY VALUE";
                    }

                    break;
                }
                default:
                {
                    resultFields.ForEach(x => { x.Hidden = true; });
                    break;
                }
            }

            EditFieldResponse eventRuleEditField = new EditFieldResponse
                                                   {
                                                       Name = "EventRule",
                                                       Caption = "Email Alert Type",
                                                       Type = FieldTypes.SelectList.ToString(),
                                                       Width = 150,
                                                       Editable = isAddNew,
                                                       Hidden = false,
                                                       ValidationRules = new List<EditorValidationRule>
                                                                         {
                                                                             new EditorValidationRule
                                                                             {
                                                                                 Name = "Required"
                                                                             }
                                                                         }
                                                   };
            resultFields.Insert(0, eventRuleEditField);

            EditFieldResponse idEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "Id", StringComparison.CurrentCultureIgnoreCase));
            if (idEditField != null)
            {
                idEditField.Hidden = true;
            }

            EditFieldResponse alertMessageEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "AlertMessage", StringComparison.CurrentCultureIgnoreCase));
            if (alertMessageEditField != null)
            {
                alertMessageEditField.DefaultValue = "The item below was changed.";
            }

            EditFieldResponse entityCodeEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "EntityCode", StringComparison.CurrentCultureIgnoreCase));
            if (entityCodeEditField != null)
            {
                // EntityCode can be changed only on create; the later rights lock can still make
                // it read-only.
                entityCodeEditField.Editable = isAddNew;
            }

            EditFieldResponse colNameEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "ColName", StringComparison.CurrentCultureIgnoreCase));
            if (colNameEditField != null)
            {
                // ColName follows the same create-only rule; outside FieldChange it is also
                // hidden.
                colNameEditField.Editable = isAddNew;
            }
        }

        /// <summary>
        /// Shapes the list manager form. It removes AppCode, inserts a read-only Id first, and puts
        /// the caption and behavior fields right after ListName. On create only ListName,
        /// Description and ListDataSeparatedBy stay visible, and the new fields are hidden as well.
        /// </summary>
        private void ProcessFieldsForListManager(List<EditFieldResponse> resultFields, bool isAddNew)
        {
            // AppCode is removed whatever its case.
            resultFields.RemoveAll(x => string.Equals(x.Name, "AppCode", StringComparison.CurrentCultureIgnoreCase));

            // The inserted Id is a read-only integer field; inserting at 0 shifts every other
            // field down by one before ListName is located.
            resultFields.Insert(0, new EditFieldResponse
                                   {
                                       Name = "Id",
                                       Caption = "Id",
                                       Type = FieldTypes.NumericInteger.ToString(),
                                       Width = 150,
                                       Editable = false,
                                       Hidden = false
                                   });
            EditFieldResponse listNameEditField = resultFields.FirstOrDefault(x => string.Equals(x.Name, "ListName", StringComparison.CurrentCultureIgnoreCase));
            // If ListName is missing, IndexOf gives -1 and the extra fields are inserted at the
            // top.
            int listNameIndex = resultFields.IndexOf(listNameEditField);
            // Example: after the Id insert, if ListName is at index 3, ListCaption,
            // ListEditCaption and ListBehaviors land at 4, 5 and 6.
            resultFields.InsertRange(listNameIndex + 1, new[]
                                                         {
                                                             new EditFieldResponse
                                                             {
                                                                 Name = "ListCaption",
                                                                 Caption = "List Caption",
                                                                 Type = FieldTypes.TextBox.ToString(),
                                                                 Width = 150,
                                                                 Editable = true,
                                                                 Hidden = false,
                                                                 ValidationRules = new List<EditorValidationRule>
                                                                                   {
                                                                                       new EditorValidationRule
                                                                                       {
                                                                                           Name = "Required"
                                                                                       },
                                                                                       new EditorValidationRule
                                                                                       {
                                                                                           Name = "MaxLength",
                                                                                           Value = "100"
                                                                                       }
                                                                                   }
                                                             },
                                                             new EditFieldResponse
                                                             {
                                                                 Name = "ListEditCaption",
                                                                 Caption = "Editor Caption",
                                                                 Type = FieldTypes.TextBox.ToString(),
                                                                 Width = 150,
                                                                 Editable = true,
                                                                 Hidden = false,
                                                                 ValidationRules = new List<EditorValidationRule>
                                                                                   {
                                                                                       new EditorValidationRule
                                                                                       {
                                                                                           Name = "MaxLength",
                                                                                           Value = "100"
                                                                                       }
                                                                                   }
                                                             },
                                                             new EditFieldResponse
                                                             {
                                                                 Name = "ListBehaviors",
                                                                 Caption = "Editor Behavior",
                                                                 Type = FieldTypes.MultiselectList.ToString(),
                                                                 Width = 150,
                                                                 Editable = true,
                                                                 Hidden = false,
                                                                 ValidationRules = new List<EditorValidationRule>()
                                                             }
                                                         });

            // On create every field except ListName, Description and ListDataSeparatedBy is
            // hidden, including the inserted Id and the three caption and behavior fields; the
            // names are matched exactly.
            if (isAddNew)
            {
                string[] fieldsShowed = { "ListName", "Description", "ListDataSeparatedBy" };
                foreach (EditFieldResponse field in resultFields)
                {
                    if (!fieldsShowed.Contains(field.Name))
                    {
                        field.Hidden = true;
                    }
                }
            }
            else
            {
                // ListName can be changed only while the list is being created.
                if (listNameEditField != null)
                {
                    listNameEditField.Editable = false;
                }
            }
        }

        /// <summary>
        /// Removes the person fields that are not edited in this form and hides Id.
        /// </summary>
        private void ProcessFieldsForPersons(List<EditFieldResponse> resultFields, bool isAddNew)
        {
            // IsActive is removed from the person form, not just hidden.
            EditFieldResponse activeProjectEditField = resultFields.FirstOrDefault(x => x.Name == "IsActive");
            if (activeProjectEditField != null)
            {
                resultFields.Remove(activeProjectEditField);
            }

            // Id remains in the list but is hidden.
            EditFieldResponse projecIdEditField = resultFields.FirstOrDefault(x => x.Name == "Id");
            if (projecIdEditField != null)
            {
                projecIdEditField.Hidden = true;
            }

            EditFieldResponse spouseNameEditField = resultFields.FirstOrDefault(x => x.Name == "SpouseName");
            if (spouseNameEditField != null)
            {
                resultFields.Remove(spouseNameEditField);
            }

            // The account flag and search value are removed outright, as SpouseName is above.
            EditFieldResponse isADAccountEditField = resultFields.FirstOrDefault(x => x.Name == "IsADAccount");
            if (isADAccountEditField != null)
            {
                resultFields.Remove(isADAccountEditField);
            }

            EditFieldResponse aDSearchValueEditField = resultFields.FirstOrDefault(x => x.Name == "ADSearchValue");
            if (aDSearchValueEditField != null)
            {
                resultFields.Remove(aDSearchValueEditField);
            }
        }

        /// <summary>
        /// The project form. On create it adds "Project to copy from" after ProjName. Once a source
        /// project is chosen (SourceProj &gt; 0), the copy options follow right after it, at
        /// ProjName's index + 2.
        /// </summary>
        private void ProcessFieldsForProjects(List<EditFieldResponse> resultFields, bool isAddNew, int sourceProject)
        {
            // DeptId is removed whatever its case.
            resultFields.RemoveAll(x => string.Equals(x.Name, "DeptId", StringComparison.CurrentCultureIgnoreCase));

            EditFieldResponse activeProjectEditField = resultFields.FirstOrDefault(x => x.Name == "IsActive");
            if (activeProjectEditField != null)
            {
                activeProjectEditField.Caption = "Active Project";
                // The active flag is hidden while a project is being created.
                activeProjectEditField.Hidden = isAddNew;
            }

            if (isAddNew)
            {
                EditFieldResponse projNameField = resultFields.FirstOrDefault(x => x.Name == "ProjName");
                // If ProjName is missing, IndexOf gives -1, so SourceProj is inserted at 0 and any
                // copy options at 1.
                int projNameFieldIndex = resultFields.IndexOf(projNameField);
                // Example: with ProjName at index 2, SourceProj goes to index 3.
                resultFields.Insert(projNameFieldIndex + 1, new EditFieldResponse
                                                            {
                                                                Name = "SourceProj",
                                                                Caption = "Project to copy from",
                                                                Type = FieldTypes.SelectList.ToString(),
                                                                Width = 50,
                                                                Editable = true,
                                                                Hidden = false
                                                            });

                if (sourceProject > 0)
                {
                    // Continuing the example, the five copy fields go to indexes 4 to 8, right
                    // after SourceProj, because the index was taken before SourceProj was
                    // inserted.
                    resultFields.InsertRange(projNameFieldIndex + 2, new List<EditFieldResponse>
                                                       {
                                                           new EditFieldResponse
                                                           {
                                                               Name = "Users",
                                                               Caption = "Copy these Users",
                                                               Type = "ElementsSelector",
                                                               Width = 50,
                                                               Editable = true,
                                                               Hidden = false
                                                           },
                                                           new EditFieldResponse
                                                           {
                                                               Name = "CopyScreenLayouts",
                                                               Caption = "Copy Screen Layouts",
                                                               Type = FieldTypes.CheckBox.ToString(),
                                                               Width = 50,
                                                               Editable = true,
                                                               Hidden = false
                                                           },
                                                           new EditFieldResponse
                                                           {
                                                               Name = "CopyFolderStructure",
                                                               Caption = "Copy Folder Structure",
                                                               Type = FieldTypes.CheckBox.ToString(),
                                                               Width = 50,
                                                               Editable = true,
                                                               Hidden = false
                                                           },
                                                           new EditFieldResponse
                                                           {
                                                               Name = "CopyChoiceLists",
                                                               Caption = "Copy Choice Lists",
                                                               Type = FieldTypes.CheckBox.ToString(),
                                                               Width = 50,
                                                               Editable = true,
                                                               Hidden = false
                                                           },
                                                           new EditFieldResponse
                                                           {
                                                               Name = "CopyCustomFields",
                                                               Caption = "Copy Custom Fields",
                                                               Type = FieldTypes.CheckBox.ToString(),
                                                               Width = 50,
                                                               Editable = true,
                                                               Hidden = false
                                                           }
                                                       });
                }
            }
        }

        /// <summary>
        /// Automation rules: a non-empty FileName sets RunInplace to 0 (run a temporary copy), and
        /// a non-empty LinkName sets it to 1 (run in place).
        /// </summary>
        private void SetTransitionsRulesForAutomation(WorkflowResponse response)
        {
            // Transitions may already hold status transitions, so the list is created only when
            // missing and the rule item is appended.
            if (response.Transitions == null)
            {
                response.Transitions = new List<WorkflowTransitionItem>();
            }

            // Both rules sit in one transition item. Each watches a column for a non-empty value
            // and then sets RunInplaceDescription to a value with a caption.
            var transitionRules = new WorkflowTransitionItem
                                  {
                                      Rules = new List<WorkflowTransitionRuleItem>
                                              {
                                                  new WorkflowTransitionRuleItem
                                                  {
                                                      Condition = new WorkflowTransitionRuleConditionItem
                                                                  {
                                                                      Value = "Not empty",
                                                                      ColName = "FileName"
                                                                  },
                                                      Action = new WorkflowTransitionActionItem
                                                               {
                                                                   ColName = "RunInplaceDescription",
                                                                   Value = new WorkflowTransitionActionValueItem
                                                                           {
                                                                               Value = 0,
                                                                               Caption = "Copy the test project to and run it in a temporary folder"
                                                                           }
                                                               }
                                                  },
                                                  new WorkflowTransitionRuleItem
                                                  {
                                                      Condition = new WorkflowTransitionRuleConditionItem
                                                                  {
                                                                      Value = "Not empty",
                                                                      ColName = "LinkName"
                                                                  },
                                                      Action = new WorkflowTransitionActionItem
                                                               {
                                                                   ColName = "RunInplaceDescription",
                                                                   Value = new WorkflowTransitionActionValueItem
                                                                           {
                                                                               Value = 1,
                                                                               Caption = "Run the test project in-place (if possible)"
                                                                           }
                                                               }
                                                  }
                                              }
                                  };

            response.Transitions.Add(transitionRules);
        }

        private void SetDefaultValuesForAutomation(List<EditFieldResponse> response)
        {
            // The default agent is the same key used as the fallback in GetWorkflow.
            var agentField = response.Find(x => x.Name == "Agent");
            if (agentField != null) agentField.DefaultValue = "TestComplete/TestExecute";

            var timeOut = response.Find(x => x.Name == "TimeOut");
            // TimeOut defaults to the string '30'.
            if (timeOut != null) timeOut.DefaultValue = "30";

            var runInplaceDescription = response.Find(x => x.Name == "RunInplaceDescription");
            // The default is a JSON value/caption pair that matches the FileName rule above.
            if (runInplaceDescription != null)
                runInplaceDescription.DefaultValue = "{\"Value\":\"0\",\"Caption\":\"Copy the test project to and run it in a temporary folder\"}";
        }

        /// <summary>
        /// Only entities in entitiesThatHasRightsToAssigning check AllowAssign; for all others the
        /// assignee stays as it is.
        /// </summary>
        private void CheckAllowAssignPermission(List<EditFieldResponse> editFields, EntityCode entityCode)
        {
            if (!entitiesThatHasRightsToAssigning.Contains(entityCode))
            {
                return;
            }

            // The assignee field is found by its exact name; forms without it are left alone.
            EditFieldResponse assingedToField = editFields.Find(x => x.Name == "AssignedToName");
            if (assingedToField != null)
            {
                // This only ever locks the field; it never makes it editable again after the
                // generic rights lock.
                if (!_securityProvider.HasAccess(entityCode, AccessType.AllowAssign))
                {
                    assingedToField.Editable = false;
                }
            }
        }

        /// <summary>
        /// Without read access to folders the folder field is removed entirely. Otherwise the
        /// folder actions follow the create, update and delete folder rights.
        /// </summary>
        private void CheckFolderReadAccess(List<EditFieldResponse> editFields, EntityCode entityCode)
        {
            // Matched by exact name; this runs after ReplaceFieldTypes, so FolderName is already a
            // TreeComboBox here.
            EditFieldResponse folderField = editFields.Find(x => x.Name == "FolderName");
            if (folderField == null)
            {
                return;
            }

            // The read check passes UpdateFolder alongside Read; how the two are combined is up to
            // the security provider.
            if (!_securityProvider.HasAccess(entityCode, AccessType.Read, AccessType.UpdateFolder))
            {
                editFields.Remove(folderField);
                return;
            }

            // Each action flag is a separate security call, with UpdateFolder alongside the
            // matching access type.
            folderField.Actions = new EditorActions
                                  {
                                      Add = _securityProvider.HasAccess(entityCode, AccessType.Create, AccessType.UpdateFolder),
                                      Update = _securityProvider.HasAccess(entityCode, AccessType.Update, AccessType.UpdateFolder),
                                      Delete = _securityProvider.HasAccess(entityCode, AccessType.Delete, AccessType.UpdateFolder)
                                  };
        }

        /// <summary>
        /// Decides which LargeText and MediumText fields are shown as RichTextEditorForTests. Work
        /// hours and test hosts use the department's "other" preference. When the preference is
        /// off, every such field is switched. When it is on, only custom fields are switched, and
        /// for lists also columns 1 to 35, in each case only when the caption contains "_".
        /// </summary>
        private void ProcessRteFields(List<Metadata> fields)
        {
            // The entity comes from the request context rather than from the builder's entity
            // code, so the preference and the list branch follow whatever EntityCode the context
            // holds.
            EntityCode entityCode = _requestContext.EntityCode;
            bool rteEnabled = false;
            if (entityCode == EntityCode.PersonWorkHour || entityCode == EntityCode.TestHost)
            {
                rteEnabled = _preferenceManager.GetRichTextEditorEnabledForOther(_requestContext.DeptId);
            }
            else
            {
                rteEnabled = _preferenceManager.GetRichTextEditorEnabled(entityCode, _requestContext.DeptId);
            }

            // Example: with the preference off, a LargeText Description becomes
            // RichTextEditorForTests, while a TextBox is left alone.
            if (!rteEnabled)
            {
                foreach (var field in fields)
                {
                    if (field.FieldType != FieldTypes.LargeText.ToString() && field.FieldType != FieldTypes.MediumText.ToString())
                    {
                        continue;
                    }

                    field.FieldType = FieldTypes.RichTextEditorForTests.ToString();
                }

                return;
            }

            foreach (var field in fields)
            {
                // Example with the preference on: a MediumText custom field captioned
                // 'Notes_Extra' is switched, while one captioned 'Notes' keeps its type.
                if (field.Name.StartsWith("Custom"))
                {
                    if (!field.Caption.Contains("_"))
                    {
                        continue;
                    }

                    if (field.FieldType != FieldTypes.LargeText.ToString() && field.FieldType != FieldTypes.MediumText.ToString())
                    {
                        continue;
                    }

                    field.FieldType = FieldTypes.RichTextEditorForTests.ToString();
                }
            }

            if (entityCode != EntityCode.List)
            {
                return;
            }

            // List columns are chosen by ColNbr, so they are switched even when their names don't
            // start with Custom.
            foreach (var field in fields.Where(x => x.ColNbr >= 1 && x.ColNbr <= 35))
            {
                if (!field.Caption.Contains("_"))
                {
                    continue;
                }

                if (field.FieldType != FieldTypes.LargeText.ToString() && field.FieldType != FieldTypes.MediumText.ToString())
                {
                    continue;
                }

                field.FieldType = FieldTypes.RichTextEditorForTests.ToString();
            }
        }

        /// <summary>
        /// Builds the client-side validation rules from the metadata and the custom field settings.
        /// Read-only fields get no rules. Rules are appended to any rules that are already there,
        /// and only "Required" is checked for duplicates.
        /// </summary>
        private void FillValidationRules(List<EditFieldResponse> resultFields, List<Metadata> fields, List<CustomField> customFields)
        {
            // Rules are built for the fields present now, before template fields and other added
            // fields exist, so those never get rules here.
            foreach (EditFieldResponse resultField in resultFields)
            {
                if (!resultField.Editable)
                {
                    continue;
                }

                // Names are matched without regard to case; a response field with no metadata row
                // is skipped.
                Metadata field = fields.FirstOrDefault(x => string.Equals(x.Name, resultField.Name, StringComparison.CurrentCultureIgnoreCase));
                if (field == null)
                {
                    continue;
                }

                // For a custom field, the number after "Custom" links it to its CustomField; for
                // example "Custom12" gives 12. Any other name gives 0, which is then matched
                // against a CustomField with Number 0.
                if (!short.TryParse(field.Name.Replace("Custom", string.Empty), out short fieldNumber))
                {
                    fieldNumber = 0;
                }

                CustomField customField = customFields.FirstOrDefault(x => x.Number == fieldNumber);
                // The list is created when missing, so every editable field with metadata leaves
                // this method with a non-null rule list, possibly empty.
                if (resultField.ValidationRules == null)
                {
                    resultField.ValidationRules = new List<EditorValidationRule>();
                }

                // DateCreated and DateUpdated are set by the system, so they are never made
                // required even when the metadata says they are.
                if (field.IsRequired && field.Name != DateCreatedColName && field.Name != DateUpdatedColName)
                {
                    // A Required rule already present, for example one added by a status column
                    // rule, is not added again.
                    if (resultField.ValidationRules.All(x => x.Name != "Required"))
                    {
                        resultField.ValidationRules.Add(new EditorValidationRule
                                                        {
                                                            Name = "Required"
                                                        });
                    }
                }


                // MaxLength is added only for text-like types with a positive ColWidth. Selects,
                // dates, numbers, checkboxes, templates, passwords and tree views are skipped, as
                // are custom fields whose type is date, yes/no, user or multiselect.
                if (field.ColWidth > 0)
                {
                    // Example: a TextBox column with ColWidth 255 gets MaxLength '255'; a Date
                    // column of any width gets none.
                    if (field.FieldType != FieldTypes.SelectListWW.ToString()
                        && field.FieldType != FieldTypes.MediumTextWW.ToString()
                        && field.FieldType != FieldTypes.TreeView.ToString()
                        && field.FieldType != FieldTypes.Password.ToString()
                        && field.FieldType != FieldTypes.MultiselectList.ToString()
                        && field.FieldType != FieldTypes.Date.ToString()
                        && field.FieldType != FieldTypes.Template.ToString()
                        && field.FieldType != FieldTypes.NumericInteger.ToString()
                        && field.FieldType != FieldTypes.CheckBox.ToString())
                    {
                        // A LargeText or MediumText column with width 65000 gets no MaxLength.
                        if ((field.ColWidth != 65000)
                            || (field.FieldType != FieldTypes.LargeText.ToString() && field.FieldType != FieldTypes.MediumText.ToString()))
                        {
                            // The same applies to a Comments column with width 20000 stored as
                            // LargeText or MediumText.
                            if (field.Name != "Comments" || field.ColWidth != 20000 || (field.FieldType != FieldTypes.LargeText.ToString() && field.FieldType != FieldTypes.MediumText.ToString()))
                            {
                                // For a non-custom field customField is null, every comparison
                                // here is true, and the rule is added.
                                if (customField?.FieldType != "Date"
                                    && customField?.FieldType != "Yes / No"
                                    && customField?.FieldType != "Users-All Users"
                                    && customField?.FieldType != "Users-Project Members"
                                    && customField?.FieldType != "Multiselect")
                                {
                                    resultField.ValidationRules.Add(new EditorValidationRule
                                                                    {
                                                                        Name = "MaxLength",
                                                                        Value = field.ColWidth.ToString()
                                                                    });
                                }
                            }
                        }
                    }
                }

                // Example: a Currency field with MinValue 0 and MaxValue 500 gets
                // GreaterThanOrEqualsTo '0' and LessThanOrEqualsTo '500'.
                if (field.FieldType == FieldTypes.NumericInteger.ToString()
                    || field.FieldType == FieldTypes.NumericSlider.ToString()
                    || field.FieldType == FieldTypes.Currency.ToString()
                    || field.FieldType == FieldTypes.Percentage.ToString()
                    || field.FieldType == FieldTypes.DurationMinutes.ToString())
                {
                    // MinValue is sent as it is, so a minimum of 0 still produces a
                    // GreaterThanOrEqualsTo 0 rule.
                    if (field.MinValue != null)
                    {
                        resultField.ValidationRules.Add(new EditorValidationRule
                                                        {
                                                            Name = "GreaterThanOrEqualsTo",
                                                            Value = field.MinValue.ToString()
                                                        });
                    }

                    if (field.MaxValue != null)
                    {
                        // A MaxValue of zero or less, or exactly 100000000, adds no upper bound.
                        // For example, a MaxValue of 500 gives LessThanOrEqualsTo "500", while
                        // 100000000 gives no rule.
                        if (field.MaxValue.Value > 0)
                        {
                            if (field.MaxValue.Value != 100000000)
                            {
                                resultField.ValidationRules.Add(new EditorValidationRule
                                                                {
                                                                    Name = "LessThanOrEqualsTo",
                                                                    Value = field.MaxValue.ToString()
                                                                });
                            }
                        }
                    }
                }

                // This list uses Integer, while the range checks above use NumericInteger; the two
                // are different FieldTypes values.
                if (field.FieldType == FieldTypes.NumericSlider.ToString()
                    || field.FieldType == FieldTypes.Percentage.ToString()
                    || field.FieldType == FieldTypes.Integer.ToString())
                {
                    resultField.ValidationRules.Add(new EditorValidationRule
                                                    {
                                                        Name = "NoDecimals"
                                                    });
                }

                // PctComplete is limited to 3 characters, which allows at most "100".
                if (field.Name == "PctComplete")
                {
                    // This MaxLength is added on top of any MaxLength from the ColWidth check;
                    // nothing removes the other.
                    resultField.ValidationRules.Add(new EditorValidationRule
                                                    {
                                                        Name = "MaxLength",
                                                        Value = PctCompleteMaxLength.ToString()
                                                    });
                }

                // A numeric TimeOut with a MinValue also gets a GreaterThanOrEqualsTo rule from
                // the range check; both rules are added.
                if (field.Name == "TimeOut")
                {
                    resultField.ValidationRules.Add(new EditorValidationRule
                                                    {
                                                        Name = "GreaterThanOrEqualsTo",
                                                        Value = "0"
                                                    });
                }

                // Example: a Decimal field that is not a custom 'Numeric' field gets the Numeric
                // rule here.
                if (field.FieldType == FieldTypes.NumericSlider.ToString()
                    || field.FieldType == FieldTypes.Currency.ToString()
                    || field.FieldType == FieldTypes.NumericInteger.ToString()
                    || field.FieldType == FieldTypes.Integer.ToString()
                    || field.FieldType == FieldTypes.Decimal.ToString())
                {
                    // This check keeps a custom field of type "Numeric" from getting the Numeric
                    // rule twice, because the switch below adds it for that type.
                    if (customField?.FieldType != "Numeric")
                    {
                        resultField.ValidationRules.Add(new EditorValidationRule
                                                        {
                                                            Name = "Numeric"
                                                        });
                    }
                }

                // Both hyperlink types get the URL rule.
                if (field.FieldType == FieldTypes.Hyperlink.ToString()
                    || field.FieldType == FieldTypes.FileHyperlink.ToString())
                {
                    resultField.ValidationRules.Add(new EditorValidationRule
                                                    {
                                                        Name = "URL"
                                                    });
                }

                if (customField != null)
                {
                    // The custom type is compared in lower case here, while the checks above
                    // compare it as written, such as 'Numeric' and 'Multiselect'.
                    switch (customField.FieldType.ToLower())
                    {
                        case "phone":
                            resultField.ValidationRules.Add(new EditorValidationRule
                                                            {
                                                                Name = "Phone"
                                                            });
                            break;
                        case "numeric":
                            resultField.ValidationRules.Add(new EditorValidationRule
                                                            {
                                                                Name = "Numeric"
                                                            });
                            break;
                        case "ssn":
                            resultField.ValidationRules.Add(new EditorValidationRule
                                                            {
                                                                Name = "SSN"
                                                            });
                            break;
                        case "date":
                            resultField.ValidationRules.Add(new EditorValidationRule
                                                            {
                                                                Name = "Date"
                                                            });
                            break;
                        case "multiselect":
                            // Multiselect custom fields get a MaxLength only when their number is
                            // 11 or higher; lower numbers get none.
                            if (customField.Number >= 11)
                            {
                                // Example: Custom12 of type multiselect with ColWidth 500 gets
                                // MaxLength '500'. Custom5 gets no MaxLength at all, because the
                                // ColWidth branch above skips custom multiselect fields too.
                                resultField.ValidationRules.Add(new EditorValidationRule
                                                                {
                                                                    Name = "MaxLength",
                                                                    Value = field.ColWidth.ToString()
                                                                });
                            }

                            break;
                    }
                }
            }
        }

        private void FillValidationRulesForAutomation(List<EditFieldResponse> resultFields, string agentName)
        {
            // Only this agent gets an extra rule; its field list is the only one containing
            // ReportType.
            if (agentName == "ReadyAPI / SoapUI OS")
            {
                var reportTypeField = resultFields.Find(x => x.Name == "ReportType");
                SetRuleForAutomationField(reportTypeField);
            }
        }

        private void SetRuleForAutomationField(EditFieldResponse field)
        {
            // A missing field is ignored; Required is added at most once, and a null rule list is
            // created first.
            if (field != null)
            {
                if (field.ValidationRules == null)
                {
                    field.ValidationRules = new List<EditorValidationRule>();
                }

                if (!field.ValidationRules.Any(x => x.Name == "Required"))
                {
                    field.ValidationRules.Add(new EditorValidationRule()
                                              {
                                                  Name = "Required"
                                              }
                    );
                }
            }
        }

        /// <summary>
        /// Merges pairs such as a date and a user name into one read-only "Template" field whose
        /// TemplateValue is a markup snippet. The snippet uses #= Name # placeholders that the
        /// front end fills from the row data. Both source fields are hidden but stay in the list,
        /// so their values still travel to the client.
        /// </summary>
        private void ProcessTempalteFields(List<EditFieldResponse> fields)
        {
            // The lambda takes the two source fields, the new field's name and caption, its Hidden
            // flag and the markup. Each call passes the first field's own Hidden flag, so a hidden
            // source produces a hidden template.
            Action<EditFieldResponse, EditFieldResponse, string, string, bool, string> createAndReplaceNewField = (first, second, name, caption, hidden, templateFormat) =>
                                                                                                                   {
                                                                                                                       first.Hidden = true;
                                                                                                                       second.Hidden = true;
                                                                                                                       // The new field goes in at the index of the first
                                                                                                                       // field of the pair, so it takes that field's place
                                                                                                                       // in the form order and copies its width. For
                                                                                                                       // example, if DateClosed sits at index 4,
                                                                                                                       // DateClosedTemplate is put at 4 and DateClosed
                                                                                                                       // moves to 5.
                                                                                                                       fields.Insert(fields.IndexOf(first), new EditFieldResponse
                                                                                                                                                            {
                                                                                                                                                                Name = name,
                                                                                                                                                                Caption = caption,
                                                                                                                                                                Type = "Template",
                                                                                                                                                                Width = first.Width,
                                                                                                                                                                Hidden = hidden,
                                                                                                                                                                TemplateValue = templateFormat
                                                                                                                                                            });
                                                                                                                   };

            // A template is built only when both halves of a pair are present. If only one half is
            // present, that field is left as it is and stays visible.
            var resolvedByNameEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "resolvedbyname");
            var dateResolvedEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "dateresolved");
            // Resolved By passes ResolvedByName first, so the template takes its place; the markup
            // shows the date, then the user.
            if (resolvedByNameEditField != null && dateResolvedEditField != null)
            {
                createAndReplaceNewField(
                    resolvedByNameEditField,
                    dateResolvedEditField,
                    "ResolvedByTemplate",
                    "Resolved By",
                    resolvedByNameEditField.Hidden,
                    $"<div><span>#= {dateResolvedEditField.Name} #</span> by <span>#= {resolvedByNameEditField.Name} #</span></div>");
            }

            var dateClosedEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "dateclosed");
            var closedByNameEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "closedbyname");
            // Here DateClosed is the first field, so the template takes the date's position.
            if (dateClosedEditField != null && closedByNameEditField != null)
            {
                createAndReplaceNewField(
                    dateClosedEditField,
                    closedByNameEditField,
                    "DateClosedTemplate",
                    "Date Closed",
                    dateClosedEditField.Hidden,
                    $"<div><span>#= {dateClosedEditField.Name} #</span> by <span>#= {closedByNameEditField.Name} #</span></div>");
            }

            // DateUpdatedTemplate and DateCreatedTemplate both look up the same UserName field as
            // their partner.
            var dateUpdatedEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "dateupdated");
            var updatedByNameEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "username");
            // UserName is already hidden by the mapping loop in GetWorkflow; it stays hidden.
            if (dateUpdatedEditField != null && updatedByNameEditField != null)
            {
                createAndReplaceNewField(
                    dateUpdatedEditField,
                    updatedByNameEditField,
                    "DateUpdatedTemplate",
                    "Last Update",
                    dateUpdatedEditField.Hidden,
                    $"<div><span>#= {dateUpdatedEditField.Name} #</span> by <span>#= {updatedByNameEditField.Name} #</span></div>");
            }

            // The created template shows only the date. UserName is still passed so that it gets
            // hidden as part of the pair.
            var dateCreatedEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "datecreated");
            var createdByNameEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "username");
            // Because the UserName lookup is repeated, this pair is built whenever DateCreated and
            // UserName both exist, regardless of the DateUpdated pair.
            if (dateCreatedEditField != null && createdByNameEditField != null)
            {
                createAndReplaceNewField(
                    dateCreatedEditField,
                    createdByNameEditField,
                    "DateCreatedTemplate",
                    "Date Created",
                    dateCreatedEditField.Hidden,
                    $"<div><span>#= {dateCreatedEditField.Name} #</span></div>");
            }

            var openedByNameEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "openedbyname");
            var dateOpenedEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "dateopened");
            // Opened By takes OpenedByName's position; the test schedule Get removes this template
            // again for a new schedule.
            if (openedByNameEditField != null && dateOpenedEditField != null)
            {
                createAndReplaceNewField(
                    openedByNameEditField,
                    dateOpenedEditField,
                    "OpenedByTemplate",
                    "Opened By",
                    openedByNameEditField.Hidden,
                    $"<div><span>#= {dateOpenedEditField.Name} #</span> by <span>#= {openedByNameEditField.Name} #</span></div>");
            }

            // The last-run user may be named either LastRunByName or LastRunByUserName, depending
            // on the entity.
            var lastRunByUserEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "lastrunbyname" || x.Name.ToLower() == "lastrunbyusername");
            var lastExecuteDateEditField = fields.FirstOrDefault(x => x.Name.ToLower() == "lastrundate");
            // Example: LastRunByUserName at index 6 and a LastRunDate present give
            // LastRunByTemplate at 6, with the user field moved to 7.
            if (lastRunByUserEditField != null && lastExecuteDateEditField != null)
            {
                createAndReplaceNewField(
                    lastRunByUserEditField,
                    lastExecuteDateEditField,
                    "LastRunByTemplate",
                    "Last Run By",
                    lastRunByUserEditField.Hidden,
                    $"<div><span>#= {lastExecuteDateEditField.Name} #</span> by <span>#= {lastRunByUserEditField.Name} #</span></div>");
            }
        }

        /// <summary>
        /// Applies per-status column rules to the fields already built: hide the column, make it
        /// read-only, or make it mandatory. A rule whose column is not in the form is skipped.
        /// "Required" is added only once.
        /// </summary>
        private void ProcessFieldsByWorkflow(EntityCode entityCode, int projId, string statusCode, List<EditFieldResponse> fields)
        {
            // Rows are keyed by the entity code's text, or for lists by the list type code.
            string strEntityCode = entityCode.ToString();

            if (entityCode == EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                strEntityCode = _requestContext.ListTypeCode;
            }

            // Each rule row for this entity, project and status is applied in turn; several rows
            // can target the same column, for example one hiding and one locking it.
            foreach (ColumnWorkflow workflowColumn in _columnWorkflowManager.GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.Status == statusCode))
            {
                // Column names are compared exactly, including case, with the field names as they
                // stand at this point.
                EditFieldResponse field = fields.FirstOrDefault(x => x.Name == workflowColumn.ColName);
                if (field == null)
                {
                    continue;
                }

                if (workflowColumn.Type == WorkflowColumnType.Hidden)
                {
                    field.Hidden = true;
                }

                if (workflowColumn.Type == WorkflowColumnType.Locked)
                {
                    field.Editable = false;
                }

                if (workflowColumn.Type != WorkflowColumnType.Required)
                {
                    continue;
                }

                // An existing Required rule stops a second one being added.
                if (field.ValidationRules != null && field.ValidationRules.Any(x => x.Name == "Required"))
                {
                    continue;
                }

                if (field.ValidationRules == null)
                {
                    field.ValidationRules = new List<EditorValidationRule>
                                            {
                                                new EditorValidationRule
                                                {
                                                    Name = "Required"
                                                }
                                            };
                }
                else
                {
                    field.ValidationRules.Add(new EditorValidationRule
                                              {
                                                  Name = "Required"
                                              });
                }
            }
        }

        /// <summary>
        /// Adds the default assignee that a status change applies, using the workflow row for that
        /// entity, project and status. AssigneeUserId has these meanings: a positive value is a
        /// specific user, -1 clears the assignee, -2 assigns by functional area, -3 uses the owner
        /// field, -4 uses the current user, and 0 means no default. Transitions are appended, so a
        /// single response can collect several.
        /// </summary>
        private void SetStatusTransition(EntityCode entityCode, int projId, string statusCode, string assigneeFieldName, WorkflowResponse response)
        {
            // The list is created only when missing, so transitions from several calls accumulate
            // on one response.
            if (response.Transitions == null)
            {
                response.Transitions = new List<WorkflowTransitionItem>();
            }

            string strEntityCode = entityCode.ToString();

            // For lists, workflow rows are keyed by the list type code from the request context,
            // not by "List".
            if (entityCode == EntityCode.List)
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                strEntityCode = _requestContext.ListTypeCode;
            }

            // Only the first matching workflow row is used, even if several exist for this status.
            ZALNETIA.Common.Domain.Workflow statusCodeTransition = _workflowManager.GetCollection(x => x.EntityCode == strEntityCode && x.ProjectId == projId && x.Status == statusCode).ToList().FirstOrDefault();
            // When no workflow row matches, or its assignee is 0, nothing is added.
            if (statusCodeTransition == null || statusCodeTransition.AssigneeUserId == 0)
            {
                return;
            }

            if (statusCodeTransition.AssigneeUserId > 0)
            {
                // Example: AssigneeUserId 42 with a person found gives a default action on the
                // assignee column with Value 42 and a caption of the form 'FirstName, LastName'
                // built from the record.
                Person person = _personManager.Get(statusCodeTransition.AssigneeUserId);
                // If the user no longer exists, no default is sent for that status.
                if (person != null)
                {
                    response.Transitions.Add(new WorkflowTransitionItem
                                             {
                                                 DefaultAction = new WorkflowTransitionActionItem
                                                                 {
                                                                     ColName = assigneeFieldName,
                                                                     Value = new WorkflowTransitionActionValueItem
                                                                             {
                                                                                 Value = statusCodeTransition.AssigneeUserId,
                                                                                 Caption = $"{person.FirstName}, {person.LastName}"
                                                                             }
                                                                 }
                                                     });
                }
            }

            // -1 becomes Value 0 with an empty caption, which the client receives as a cleared
            // assignee.
            if (statusCodeTransition.AssigneeUserId == -1)
            {
                response.Transitions.Add(new WorkflowTransitionItem
                                         {
                                             DefaultAction = new WorkflowTransitionActionItem
                                                             {
                                                                 ColName = assigneeFieldName,
                                                                 Value = new WorkflowTransitionActionValueItem
                                                                         {
                                                                             Value = 0,
                                                                             Caption = string.Empty
                                                                         }
                                                             }
                                         });
            }

            // For entities other than lists the column is always OwnerName.
            if (statusCodeTransition.AssigneeUserId == -3)
            {
                string colName = "OwnerName";
                if (entityCode == EntityCode.List)
                {
                    var ownerField = _metadataManager.GetListOwnerField(projId, strEntityCode);
                    if (ownerField != null)
                    {
                        // The owner column's ColNbr is turned into a field name by
                        // ListCustomFieldHelper; if no owner field is found, OwnerName is kept.
                        colName = ListCustomFieldHelper.GetFieldNameByNumber(ownerField.ColNbr);
                    }
                }

                // The value -1 together with a column name as the caption tells the client to copy
                // the assignee from that column. By default this is OwnerName; for lists it is the
                // list's owner column, resolved from its column number.
                response.Transitions.Add(new WorkflowTransitionItem
                                         {
                                             DefaultAction = new WorkflowTransitionActionItem
                                                             {
                                                                 ColName = assigneeFieldName,
                                                                 Value = new WorkflowTransitionActionValueItem
                                                                         {
                                                                             Value = -1,
                                                                             Caption = colName
                                                                         }
                                                             }
                                         });
            }

            if (statusCodeTransition.AssigneeUserId == -4)
            {
                // -4 sets the current user's id and name from the request context.
                response.Transitions.Add(new WorkflowTransitionItem
                                         {
                                             DefaultAction = new WorkflowTransitionActionItem
                                                             {
                                                                 ColName = assigneeFieldName,
                                                                 Value = new WorkflowTransitionActionValueItem
                                                                         {
                                                                             Value = _requestContext.UserId,
                                                                             Caption = _requestContext.UserName
                                                                         }
                                                             }
                                         });
            }

            // Assignment by functional area is not supported for lists, so -2 adds nothing there.
            if (statusCodeTransition.AssigneeUserId == -2 && entityCode != EntityCode.List)
            {
                // Functional area validations for the project; a null or empty result adds no
                // transition.
                var functionalAreaCodes = _validationManager.GetCollection(x => x.ValidationType == "FunctionalArea" && x.ProjectId == projId)?.ToList();
                if (functionalAreaCodes != null && functionalAreaCodes.Any())
                {
                    var userIds = new List<int>();
                    foreach (var validation in functionalAreaCodes)
                    {
                        // Grouping1 of each FunctionalArea validation holds the user id. Rows
                        // whose Grouping1 is not a number are ignored.
                        if (int.TryParse(validation.Grouping1, out int functionalAreaUser))
                        {
                            userIds.Add(functionalAreaUser);
                        }
                    }

                    // All area users are loaded in one call by id.
                    var functionalAreaPersonInfos = _personManager.GetCollection(u => userIds.Select(x => x).Contains(u.Id)).ToList();
                    var functionalAreaTransitions = new WorkflowTransitionItem
                                                    {
                                                        Rules = new List<WorkflowTransitionRuleItem>
                                                                {
                                                                    new WorkflowTransitionRuleItem
                                                                    {
                                                                        // The first rule has an empty condition, which
                                                                        // clears AssignedToName when no functional area is
                                                                        // chosen. The rules after it map each area code to
                                                                        // its user.
                                                                        Condition = new WorkflowTransitionRuleConditionItem
                                                                                    {
                                                                                        Value = string.Empty,
                                                                                        ColName = "FunctionalAreaCode"
                                                                                    },
                                                                        Action = new WorkflowTransitionActionItem
                                                                                 {
                                                                                     ColName = "AssignedToName",
                                                                                     Value = new WorkflowTransitionActionValueItem
                                                                                             {
                                                                                                 Value = 0,
                                                                                                 Caption = string.Empty
                                                                                             }
                                                                                 }
                                                                    }
                                                                }
                                                    };

                    // Each area whose Grouping1 matches a loaded person adds a rule after the
                    // clearing rule, so the rule list always starts with the empty-condition
                    // entry.
                    foreach (var validation in functionalAreaCodes)
                    {
                        // Ids are compared as strings against Grouping1. An area whose user is not
                        // found gets no rule.
                        var person = functionalAreaPersonInfos.FirstOrDefault(x => x.Id.ToString() == validation.Grouping1);
                        if (person != null)
                        {
                            var defaultStepWithFA = new WorkflowTransitionRuleItem
                                                    {
                                                        Condition = new WorkflowTransitionRuleConditionItem
                                                                    {
                                                                        Value = validation.Code,
                                                                        ColName = "FunctionalAreaCode"
                                                                    },
                                                        Action = new WorkflowTransitionActionItem
                                                                 {
                                                                     ColName = "AssignedToName",
                                                                     Value = new WorkflowTransitionActionValueItem
                                                                             {
                                                                                 Value = person.Id,
                                                                                 Caption = $"{person.FirstName}, {person.LastName}"
                                                                             }
                                                                 }
                                                    };
                            functionalAreaTransitions.Rules.Add(defaultStepWithFA);
                        }
                    }

                    response.Transitions.Add(functionalAreaTransitions);
                }
            }
        }

        /// <summary>
        /// Returns dropdown values for a list column, looked up by its name or, for a custom
        /// column, by its caption. If no column matches, it throws NotFoundException.
        /// </summary>
        private ComboboxResponse GetComboboxValuesByFieldNameForList(int listManagerId, string fieldName,
                                                           int projId, string currentValue, bool showAll)
        {
            // The first row whose name equals fieldName, or whose name contains Custom and whose
            // caption equals it, is used; both comparisons are exact.
            Metadata field = _metadataManager
                .GetProjectFieldsForList(projId, listManagerId)
                .FirstOrDefault(x => (x.Name == fieldName || (x.Name.Contains("Custom") && x.Caption == fieldName)));
            if (field == null)
            {
                throw new NotFoundException($"The field '{ fieldName }' was not found.");
            }

            // Values come from the combobox manager's list-specific lookup for that row.
            List<Combobox> comboboxList = _comboboxManager.GetComboboxValuesByFieldNameForLists(field).ToList();

            if (field.FieldType == FieldTypes.Multiselect.ToString() || field.FieldType == FieldTypes.MultiselectWW.ToString())
            {
                if (showAll == false)
                {
                    // Unless showAll is set, the "-1" entry is removed from multiselect lists.
                    comboboxList.RemoveAll(x => x.Value == "-1");
                }
            }

            // Workflow filtering applies only to the column captioned 'status', ignoring case, and
            // only when a current value is given; showAll does not affect it.
            if (string.Equals(field.Caption, "status", StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrWhiteSpace(currentValue))
            {
                if (string.IsNullOrWhiteSpace(_requestContext.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.");
                }

                string filterEntityCode = _requestContext.ListTypeCode;

                var transitions = _workflowManager
                    .GetCollection(x => x.EntityCode == filterEntityCode && x.ProjectId == projId && x.Status == currentValue)
                    .ToList();
                // When workflow rows exist for the current status, only allowed targets are
                // offered, plus the current status itself, sorted by caption. With no rows, every
                // status stays.
                if (transitions.Any())
                {
                    // Example: current 'Open', allowed rows to 'Fixed' and 'Closed', and values
                    // Open, Fixed, Closed and Deferred. The filter keeps Fixed and Closed, Open is
                    // inserted, and sorting by caption gives Closed, Fixed, Open.
                    comboboxList = comboboxList
                        .Where(x => transitions.Where(t => t.IsAllowed).Select(t => t.StatusTransition).Any(status => status.Equals(x.Value, StringComparison.CurrentCultureIgnoreCase))).ToList();
                    comboboxList.Insert(0, new Combobox { Value = currentValue, Caption = currentValue });
                    comboboxList = comboboxList.OrderBy(x => x.Caption).ToList();
                }
            }

            // Total and Count both equal the number of items after all filters.
            ComboboxResponse response = new ComboboxResponse
                                        {
                                            Total = comboboxList.Count,
                                            Count = comboboxList.Count,
                                            Items = new List<ComboboxItem>()
                                        };
            // Items are mapped from the filtered Combobox list into the empty Items list.
            response.Items.AddRange(_mapper.MapToResponse<ComboboxItem, Combobox>(comboboxList).ToList());

            // Values are decoded after mapping, so the client receives readable text.
            _unicodeHelper.Decode(response);

            return response;
        }

        /// <summary>
        /// Dropdown values for an entity field, filtered by status rights and workflow. showAll
        /// skips the permission filters, but the workflow filter still applies.
        /// </summary>
        private ComboboxResponse GetComboboxValuesByFieldName(EntityCode entityCode, string fieldName,
                                                                int projId, string currentValue, bool showAll)
        {
            List<Metadata> fields;

            // Projects and persons use metadata not tied to a project; every other entity uses the
            // project's metadata for that entity.
            switch (entityCode)
            {
                case EntityCode.Project:
                    fields = _metadataManager.GetFieldsForProjects().ToList();
                    break;
                case EntityCode.DeptPerson:
                    fields = _metadataManager.GetFieldsForPersons().ToList();
                    break;
                default:
                    fields = _metadataManager.GetProjectFields(entityCode, projId).ToList();
                    break;
            }

            // Same matching rule as the list version: an exact name, or a row whose name contains
            // Custom and whose caption equals the name.
            Metadata field = fields.FirstOrDefault(x => (x.Name == fieldName || (x.Name.Contains("Custom") && x.Caption == fieldName)));
            if (field == null)
            {
                throw new NotFoundException($"The field '{ fieldName }' was not found.");
            }

            // Values for the field come from the combobox manager.
            List<Combobox> comboboxList = _comboboxManager.GetComboboxValuesByFieldName(field).ToList();

            if (field.FieldType == FieldTypes.Multiselect.ToString() || field.FieldType == FieldTypes.MultiselectWW.ToString())
            {
                if (showAll == false)
                {
                    comboboxList.RemoveAll(x => x.Value == "-1");
                }
            }

            // The status filters run only when the requested name is statuscode, in any case; a
            // status column reached through a custom caption does not trigger them.
            if (String.Equals(fieldName, "statuscode", StringComparison.CurrentCultureIgnoreCase))
            {
                // Example for a defect without the Close right and current value 'Open': 'Closed'
                // and 'Closed Fixed' are removed and 'Open' stays. If the current value were
                // 'Closed', that entry would stay.
                if (entitiesThatHasRightsToClosing.Contains(entityCode))
                {
                    if (!_securityProvider.HasAccess(entityCode, AccessType.Close) && !showAll)
                    {
                        // Without the Close right, any value that contains "Closed", ignoring
                        // case, is removed, except the item's current value. This keeps an item
                        // that is already closed showing its own status.
                        comboboxList.RemoveAll(x => x.Value.IndexOf(StatusCodeClosed, StringComparison.OrdinalIgnoreCase) >= 0 && !x.Value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase));
                    }
                }

                if (entitiesThatHasRightsToApproving.Contains(entityCode))
                {
                    if (!_securityProvider.HasAccess(entityCode, AccessType.Approve) && !showAll)
                    {
                        // The Approve right governs both approved and rejected statuses.
                        comboboxList.RemoveAll(x => x.Value.IndexOf(StatusCodeApproved, StringComparison.OrdinalIgnoreCase) >= 0 && !x.Value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase));
                        // Example: without the Approve right and with current value 'Approved',
                        // 'Rejected' is removed but 'Approved' stays.
                        comboboxList.RemoveAll(x => x.Value.IndexOf(StatusCodeRejected, StringComparison.OrdinalIgnoreCase) >= 0 && !x.Value.Equals(currentValue, StringComparison.CurrentCultureIgnoreCase));
                    }
                }

                if (!string.IsNullOrWhiteSpace(currentValue))
                {
                    var transitions = _workflowManager
                        .GetCollection(x => x.EntityCode == entityCode.ToString() && x.ProjectId == projId && x.Status == currentValue)
                        .ToList();
                    if (transitions.Any())
                    {
                        comboboxList = comboboxList
                            .Where(x => transitions.Where(t => t.IsAllowed).Select(t => t.StatusTransition).Any(status => status.Equals(x.Value, StringComparison.CurrentCultureIgnoreCase))).ToList();
                        comboboxList.Insert(0, new Combobox { Value = currentValue, Caption = currentValue });
                        comboboxList = comboboxList.OrderBy(x => x.Caption).ToList();
                    }
                }
            }

            ComboboxResponse response = new ComboboxResponse
                                        {
                                            Total = comboboxList.Count,
                                            Count = comboboxList.Count,
                                            Items = new List<ComboboxItem>()
                                        };
            response.Items.AddRange(_mapper.MapToResponse<ComboboxItem, Combobox>(comboboxList).ToList());

            // Values are decoded after mapping, as in the list version.
            _unicodeHelper.Decode(response);

            return response;
        }

        /// <summary>
        /// FolderName is shown as a tree combo box. Password keeps its name as its type.
        /// </summary>
        private void ReplaceFieldTypes(List<EditFieldResponse> fields)
        {
            foreach (var replaceField in _replaceFieldTypeDictionary)
            {
                // Only the first field with the exact name is retyped; fields without a match are
                // left alone.
                var field = fields.FirstOrDefault(x =>x.Name == replaceField.Key);
                if (field != null)
                {
                    field.Type = replaceField.Value;
                }
            }
        }

        /// <summary>
        /// Source names the id column that a display field edits; for example, AssignedToName is
        /// bound to AssigneeUserId. The host, release and configuration bindings apply only to the
        /// entity types named.
        /// </summary>
        private void FillSource(List<EditFieldResponse> fields, EntityCode entityCode)
        {
            foreach (var field in fields)
            {
                // Source is set by exact field name; names not listed keep their Source unchanged.
                switch (field.Name)
                {
                    case "AssignedToName":
                        field.Source = "AssigneeUserId";
                        break;
                    case "FolderName":
                    case "FolderId":
                        // FolderName and FolderId both bind to FolderId.
                        field.Source = "FolderId";
                        break;
                    case "OwnerName":
                        field.Source = "OwnerUserId";
                        break;
                    case "ResolvedByName":
                        field.Source = "ResolvedBy";
                        break;
                    case "ParentId":
                        field.Source = "ParentId";
                        break;
                    case "RunInplaceDescription":
                        field.Source = "RunInplace";
                        break;
                    case "DefaultHostName":
                        // DefaultHostName binds to DefaultHostId for tests and test sets only.
                        if (entityCode == EntityCode.Test)
                        {
                            field.Source = "DefaultHostId";
                        }

                        if (entityCode == EntityCode.TestSet)
                        {
                            field.Source = "DefaultHostId";
                        }

                        break;
                    case "HostName":
                        if (entityCode == EntityCode.TestSchedule)
                        {
                            field.Source = "HostId";
                        }

                        break;
                    case "ReleaseName":
                        if (entityCode == EntityCode.TestSchedule)
                        {
                            field.Source = "ReleaseId";
                        }

                        break;
                    case "ConfigurationName":
                        if (entityCode == EntityCode.TestSchedule)
                        {
                            field.Source = "TestConfigId";
                        }

                        break;
                }
            }
        }

        private IEnumerable<Metadata> GetFieldsForLists(int projId, int listId)
        {
            // List metadata is loaded by list id and filtered with EntityCode.List, which matches
            // neither the ReleaseType nor the AlertId exception in GetFields.
            var fields = _metadataManager.GetProjectFieldsForList(projId, listId).ToList();

            return GetFields(EntityCode.List, fields);
        }
        
        private IEnumerable<Metadata> GetFields(EntityCode entityCode, int projId)
        {
            // Metadata for the entity in the given project, before the quick-edit selection.
            var fields = _metadataManager.GetProjectFields(entityCode, projId).ToList();

            return GetFields(entityCode, fields);
        }

        private IEnumerable<Metadata> GetFieldsForProjects()
        {
            // Project metadata is loaded without a project id.
            var fields = _metadataManager.GetFieldsForProjects().ToList();
            return GetFields(EntityCode.Project, fields);
        }

        private IEnumerable<Metadata> GetFieldsForPersons()
        {
            var fields = _metadataManager.GetFieldsForPersons().ToList();
            return GetFields(EntityCode.DeptPerson, fields);
        }

        /// <summary>
        /// Picks the metadata rows that make up a quick-edit form and returns them ordered by
        /// ColNbrQuickEdit. Only rows with IsColVisibleQuickEdit set are taken. Each visible "by
        /// name" or "date" row also pulls in its partner row, even when the partner is not visible
        /// itself, so that ProcessTempalteFields can later find both halves of a pair. The
        /// exceptions are ReleaseType for releases and AlertId for alerts, which are added even
        /// when hidden.
        /// </summary>
        private IEnumerable<Metadata> GetFields(EntityCode entityCode, IEnumerable<Metadata> fields)
        {
            // res collects rows in loop order; the final order comes from ColNbrQuickEdit.
            var res = new List<Metadata>();

            foreach (var field in fields)
            {
                // res.Contains keeps a partner that was already pulled in from being added a
                // second time when the loop reaches it.
                if (field.IsColVisibleQuickEdit && !res.Contains(field))
                {
                    // Example: a visible ResolvedByName pulls in DateResolved even if DateResolved
                    // is hidden in quick edit.
                    if (field.Name.ToLower() == "resolvedbyname")
                    {
                        var partner = fields.FirstOrDefault(x => x.Name.ToLower() == "dateresolved");
                        if (partner != null && !res.Contains(partner))
                        {
                            res.Add(partner);
                        }
                    }

                    if (field.Name.ToLower() == "dateclosed")
                    {
                        var partner = fields.FirstOrDefault(x => x.Name.ToLower() == "closedbyname");
                        if (partner != null && !res.Contains(partner))
                        {
                            res.Add(partner);
                        }
                    }

                    if (field.Name.ToLower() == "dateupdated")
                    {
                        // Here the partner is UserName, which also serves DateCreated in the
                        // template step; only a visible DateUpdated pulls it in, and a visible
                        // DateCreated does not.
                        var partner = fields.FirstOrDefault(x => x.Name.ToLower() == "username");
                        if (partner != null && !res.Contains(partner))
                        {
                            res.Add(partner);
                        }
                    }

                    if (field.Name.ToLower() == "openedbyname")
                    {
                        var partner = fields.FirstOrDefault(x => x.Name.ToLower() == "dateopened");
                        if (partner != null && !res.Contains(partner))
                        {
                            res.Add(partner);
                        }
                    }

                    // NotesDescription and ParentId are marked locked on the shared metadata
                    // object, before it is mapped to a response.
                    if (field.Name.ToLower() == "notesdescription")
                    {
                        field.IsColLocked = true;
                    }

                    if (field.Name.ToLower() == "parentid")
                    {
                        field.IsColLocked = true;
                    }

                    res.Add(field);
                }
                else if(entityCode == EntityCode.Release && field.Name.ToLower() == "releasetype")
                {
                    // Release forms always get ReleaseType, even when it is not visible in quick
                    // edit; the mapping loop in GetWorkflow then hides it.
                    res.Add(field);
                }
                else if (entityCode == EntityCode.MasterAlert || entityCode == EntityCode.ListAlert)
                {
                    // Alert forms always get AlertId, even when it is not visible in quick edit.
                    if (field.Name.ToLower() == "alertid")
                    {
                        res.Add(field);
                    }
                }
            }

            // Partner rows keep their own ColNbrQuickEdit, so after sorting they may not sit next
            // to the field that pulled them in.
            return res.OrderBy(x => x.ColNbrQuickEdit);
        }
    }
}
