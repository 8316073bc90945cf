/*
 * Serves saved report definitions through the request pipeline: it lists reports, reads one
 * report's settings, saves copies or edits, deletes, and prepares a report run. A report is a
 * CrView row plus a list of CrViewItem name/value parameters. Every handler loads the row through
 * the CrView manager and fills its parameters with GetViewItems. It then reads values such as
 * EntityCode, ProjId and ReleaseId through the helper getters and checks View access on that
 * entity code, with TestCase checked as TestRun. Saving validates the requested settings in
 * CheckReportParams before UpdateReportParams writes them into the parameter list. Several steps
 * change the shared request context's ProjId or Roles for a while and then restore the earlier
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ralbeRio.Service.Entity.Reports;
using ServiceStack.Text;
using ISecurityProvider = ZALNETIA.Core.Contracts.Business.ISecurityProvider;
using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

namespace ralbeRio.Service.Reports
{
    /// <summary>
    /// Each public handler passes its work as a lambda to ExecuteRequest from the base class and
    /// receives the typed request as r. Read-only list handlers differ only in the filter
    /// expression they pass to GetReportListItems.
    /// </summary>
    public class ReportService : SecureRequestServiceBase
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly Contracts.IUnicodeHelper _unicodeHelper;
        private readonly IConfigProvider _configProvider;
        private readonly IGlobalSettingsProvider _settingsProvider;
        private readonly Contracts.IServiceHelpers _serviceHelpers;
        private readonly ICrViewManager _crViewManager;
        private readonly IProjectManager _projectManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IMetadataManager _metadataManager;
        private readonly IFilterManager _filterManager;
        private readonly IPersonLoginManager _personLoginManager;
        private readonly IMembershipManager _membershipManager;
        private readonly IValidationManager _validationManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly ICustomFieldManager _customFieldManager;
        private readonly IPersonManager _personManager;
        private readonly ILinkGenerator _linkGenerator;
        private readonly ISharedReportManager _sharedReportManager;

        /// <summary>
        /// These RptSource values are compared to a report's RptSource to choose report-specific
        /// behaviour. The list queries instead match the shared "ReportEngine.Reports" prefix, so
        /// any report source under that prefix is listed.
        /// </summary>
        private const string RptSourceAdHocReport = "ReportEngine.Reports.AdHocReport";
        private const string RptSourceAdHocReleaseReport = "ReportEngine.Reports.AdHocReleaseReport";
        private const string RptSourceTimeInStatusReport = "ReportEngine.Reports.TimeInStatusReport";
        private const string RptSourceTestCoverageReport = "ReportEngine.Reports.TestCoverageReport";

        private const string RegReportViewerUrl = "ReportViewerURL";
        private const string RegIpAddress = "IPAddress";
        private const string RegForceSsl = "ForceSSL";

        /// <summary>
        /// Five dependencies go to the base class. The rest are kept for the handlers, and the
        /// request context is stored here as well because the handlers read and change its UserId,
        /// DeptId, ProjId and Roles.
        /// </summary>
        public ReportService(Contracts.ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, ISecurityProvider securityProvider, Contracts.IUnicodeHelper unicodeHelper, IConfigProvider configProvider, IGlobalSettingsProvider settingsProvider, Contracts.IServiceHelpers serviceHelpers, ICrViewManager crViewManager, IProjectManager projectManager, IReleaseManager releaseManager, IMetadataManager metadataManager, IFilterManager filterManager, IPersonLoginManager personLoginManager, IMembershipManager membershipManager, IValidationManager validationManager, IPreferenceManager preferenceManager, ICustomFieldManager customFieldManager, IPersonManager personManager, ILinkGenerator linkGenerator, ISharedReportManager sharedReportManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _securityProvider = securityProvider;
            _unicodeHelper = unicodeHelper;
            _configProvider = configProvider;
            _settingsProvider = settingsProvider;
            _serviceHelpers = serviceHelpers;
            _crViewManager = crViewManager;
            _projectManager = projectManager;
            _releaseManager = releaseManager;
            _metadataManager = metadataManager;
            _filterManager = filterManager;
            _personLoginManager = personLoginManager;
            _membershipManager = membershipManager;
            _validationManager = validationManager;
            _preferenceManager = preferenceManager;
            _customFieldManager = customFieldManager;
            _personManager = personManager;
            _linkGenerator = linkGenerator;
            _sharedReportManager = sharedReportManager;
        }
        
        /// <summary>
        /// Built-in templates are the report rows that have neither an owner nor a department.
        /// </summary>
        public CollectionResponseBase<ReportResponseSingle> Get(ReportGetAllRequest request)
        {
            return ExecuteRequest(request,
                r => GetReportListItems(x =>
                    x.RptSource.StartsWith("ReportEngine.Reports") && x.UserId == null && x.DeptId == null));
        }

        /// <summary>
        /// User id and department id are captured from the request context before the expression is
        /// built, so the query compares against fixed values. Only the caller's own reports in the
        /// caller's current department match.
        /// </summary>
        public CollectionResponseBase<ReportResponseSingle> Get(SavedReportGetAllRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;
                    return GetReportListItems(x =>
                        x.RptSource.StartsWith("ReportEngine.Reports")
                        && x.DeptId == deptId && x.UserId == userId);
                });
        }

        /// <summary>
        /// Lists reports that other users made public in the caller's department. The caller's own
        /// public reports are excluded here because the saved-reports list already returns them.
        /// </summary>
        public CollectionResponseBase<ReportResponseSingle> Get(PublicReportGetAllRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;
                    return GetReportListItems(x =>
                        x.RptSource.StartsWith("ReportEngine.Reports")
                        && x.DeptId == deptId && x.UserId != userId && x.IsPublic);
                });
        }

        /// <summary>
        /// A report is visible when its department is unset or equals the caller's, and when it has
        /// no owner, belongs to the caller, or is public. Anything else gives NotFound, the same
        /// answer as for a missing id.
        /// </summary>
        public ReportResponseSingle Get(ReportGetByIdRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    var userId = _requestContext.UserId;
                    var deptId = _requestContext.DeptId;

                    var report = _crViewManager.GetCollection(x => x.Id == r.Id && (x.DeptId == null || x.DeptId == deptId) && (x.UserId == null || x.UserId == userId || x.IsPublic)).FirstOrDefault();

                    if (report == null)
                    {
                        throw new NotFoundException($"The report with the ID {r.Id} was not found.");
                    }

                    // GetViewItems fills report.CrViewItems. Every getter below reads from that
                    // list, so this call must come first.
                    _crViewManager.GetViewItems(report);

                    var viewItems = report.CrViewItems;

                    // A missing EntityCode parameter yields an empty string, which is what
                    // ToEntityCode receives.
                    EntityCode entityCode = GetEntityCode(viewItems).ToEntityCode();

                    // Test-run reports (TestCase) are guarded by the TestRun permission. The
                    // unmapped code is kept for choosing metadata and run-specific fields below.
                    var accessEntityCode = entityCode == EntityCode.TestCase ? EntityCode.TestRun : entityCode;

                    //check access rights for the report entity code
                    _securityProvider.CheckAccess(AccessType.View, accessEntityCode);

                    var isTimeInStatusReport = report.RptSource == RptSourceTimeInStatusReport;
                    var isAdHocReleaseReport = report.RptSource == RptSourceAdHocReleaseReport;
                    var isRunManagerReport = entityCode == EntityCode.TestCase;
                    var isTestCoverageReport = report.RptSource == RptSourceTestCoverageReport;

                    var projectId = GetProjectId(viewItems);

                    // For these four report kinds, a stored project id of 0 or below falls back to
                    // the caller's current project. Example: a time-in-status report stored with
                    // ProjId -1 and a current project 12 is returned with project 12.
                    if (projectId <= 0 && (isTimeInStatusReport || isAdHocReleaseReport || isRunManagerReport || isTestCoverageReport))
                    {
                        projectId = _requestContext.ProjId;
                    }

                    // Called without a cache, so every id other than -10, -1 and 0 is looked up in
                    // the project manager.
                    var projectName = GetProjectName(projectId);

                    // A null name means the project manager did not find the project. The report
                    // is then shown as All Projects with id 0.
                    if (projectName == null)
                    {
                        projectId = 0;
                        projectName = "All Projects";
                    }

                    var releaseId = GetReleaseId(viewItems);

                    // For ad hoc release reports, a stored release id that is 0 or below, or one
                    // of the values 9999997 and up, is replaced by the project's newest active
                    // top-level release. Example: a stored id of 9999998 with newest release 42
                    // becomes 42. If the project has no such release, the stored value stays.
                    if (isAdHocReleaseReport)
                    {
                        if (releaseId >= 9999997 || releaseId <= 0)
                        {
                            var latestReleaseId = GetLatestReleaseId(projectId);

                            releaseId = latestReleaseId ?? releaseId;
                        }
                    }

                    var releaseName = GetReleaseName(releaseId);

                    // A filter id of 0 is named "(No Filter)". A filter id that is not found gets
                    // an empty name.
                    var filterId = GetFilterId(viewItems);
                    var filterName = GetFilterName(filterId);

                    var formName = GetFormName(viewItems);
                    var sortBy = GetSortByFields(viewItems);

                    // Negative project ids such as -1 or -10 read the grid metadata of project 0.
                    var gridsProjectId = projectId < 0 ? 0 : projectId;

                    // These metadata rows provide the captions for the chosen fields. The list is
                    // materialised so that run-specific custom fields can be appended to it.
                    var grids = _metadataManager.GetCollection(x => x.ProjectId == gridsProjectId && x.EntityCode == entityCode.ToString()).ToList();

                    // Run reports can also show test custom fields that are enabled in runs. Each
                    // enabled field is added as Custom{Number} with the field's name as its
                    // caption. Example: enabled custom field number 3 named "Browser" becomes
                    // Custom3 with caption Browser. The department comes from the report's stored
                    // DeptId parameter, not from the request.
                    if (entityCode == EntityCode.TestCase)
                    {
                        var testCustomsInRun = _preferenceManager.GetTestCustomsInTestRun(gridsProjectId, GetDeptId(viewItems));
                        var testCustoms = _customFieldManager.GetCustomFields(EntityCode.Test);

                        var customTestFields = testCustoms
                            .Where(x => testCustomsInRun.Contains(x.Number))
                            .Select(x => new Metadata { Name = $"Custom{x.Number}", Caption = x.Name });

                        grids.AddRange(customTestFields);
                    }

                    var chosenFields = GetChosenFields(viewItems, grids);

                    // The FolderId column is kept only for callers with UploadGridData access on
                    // the checked entity code. The name match ignores case.
                    var itemHasAccess = _securityProvider.HasAccess(accessEntityCode, AccessType.UploadGridData);

                    var folderIdChosenField = chosenFields.FirstOrDefault(x => string.Equals(x.Value, "FolderId", StringComparison.CurrentCultureIgnoreCase));

                    if (!itemHasAccess && folderIdChosenField != null)
                    {
                        chosenFields.Remove(folderIdChosenField);
                    }

                    // Time-in-status reports never expose linked items, so their list is nulled
                    // even if parameters are stored.
                    var linkedItems = GetSelectedLinkedItems(viewItems);

                    if (isTimeInStatusReport)
                    {
                        linkedItems = null;
                    }

                    // A report with no owner matches no person, so its creator name stays empty.
                    // Otherwise the name is built as "Last, First Mi".
                    var reportCreator = _personManager.GetCollection(x => x.Id == report.UserId).FirstOrDefault();

                    var reportCreatorName = reportCreator == null
                        ? string.Empty
                        : $"{reportCreator.LastName}, {reportCreator.FirstName} {reportCreator.Mi}";

                    // CanEdit is true for built-in reports and for the caller's own reports. The
                    // Skip and Hide flags tell the client which project, release and linked-item
                    // choices do not apply to this report kind.
                    var result = new ReportResponseSingle
                    {
                        Id = report.Id,
                        ReportName = report.RptName,
                        EntityCode = entityCode.ToString(),
                        ProjectId = projectId,
                        ProjectName = projectName,
                        ReleaseId = releaseId,
                        ReleaseName = releaseName,
                        FilterId = filterId,
                        FilterName = filterName,
                        SortBy = sortBy,
                        Fields = chosenFields,
                        SelectedLinkedItems = linkedItems,
                        TimeInStatus = isTimeInStatusReport,
                        AdHocRelease = isAdHocReleaseReport,
                        AdHocTestRuns = isRunManagerReport,
                        IsPublic = report.IsPublic,
                        CanEdit = report.UserId == null || report.UserId == _requestContext.UserId,
                        UserId = report.UserId ?? 0,
                        UserName = reportCreatorName,
                        SkipAllProjects = isTimeInStatusReport || isAdHocReleaseReport || isRunManagerReport || isTestCoverageReport,
                        SkipAllReleases = isAdHocReleaseReport,
                        HideLinkedItems = isTimeInStatusReport || isTestCoverageReport,
                        FormName = formName
                    };
                   
                    // The finished response passes through the unicode helper's Decode before it
                    // is returned; the list handler does the same for each item.
                    _unicodeHelper.Decode(result);

                    return result;
                });
        }

        /// <summary>
        /// Only the caller's own report in the caller's department can be deleted. Built-in reports
        /// and other users' reports yield NotFound.
        /// </summary>
        public void Delete(ReportDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var reportId = r.Id;

                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                var report = _crViewManager.GetCollection(x => x.Id == reportId && x.DeptId == deptId && x.UserId == userId).FirstOrDefault();

                if (report == null)
                {
                    throw new NotFoundException($"The report with the ID {reportId} was not found.");
                }

                _crViewManager.GetViewItems(report);

                var entityCode = GetEntityCode(report.CrViewItems).ToEntityCode();

                entityCode = entityCode == EntityCode.TestCase ? EntityCode.TestRun : entityCode;

                // Deletion requires only View access on the report's entity code, with TestCase
                // mapped to TestRun.
                _securityProvider.CheckAccess(AccessType.View, entityCode);

                // The report row is removed first and then its parameter rows are deleted by
                // report id.
                _crViewManager.Remove(report);
                _crViewManager.DeleteViewItems(reportId);
            });
        }

        /// <summary>
        /// A ReportId of 0 creates a new report owned by the caller by copying the parameters of a
        /// visible report used as template. Any other id edits the caller's own report in the
        /// current department.
        /// </summary>
        public ReportSaveResponse Post(ReportSaveRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var reportId = r.ReportId;
                var reportName = r.ReportName;
                var templateId = r.TemplateId;

                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                if (reportId == 0)
                {
                    // Passing 0 as the id to skip means every same-named report of the caller
                    // counts toward the check.
                    CheckReportNameUniqueness(reportName, 0);

                    // A template that is missing and a template the caller cannot see raise the
                    // same message, so the response does not reveal that a hidden report exists.
                    if (!_crViewManager.IsExist(templateId))
                    {
                        throw new Exception($"The report template with the ID {templateId} was not found.");
                    }

                    var report = _crViewManager.Get(templateId);

                    // Only templates visible to the caller can be copied: built-in ones, the
                    // caller's own reports, or public reports of the same department.
                    if ((report.DeptId != null && report.DeptId != deptId) || (report.UserId != null && report.UserId != userId && !report.IsPublic))
                    {
                        throw new Exception($"The report template with the ID {templateId} was not found.");
                    }

                    // The template's parameter items are loaded and then changed in place. They
                    // are saved under the new report's id further below.
                    _crViewManager.GetViewItems(report);

                    var viewItems = report.CrViewItems;

                    var projEntityCode = GetEntityCode(viewItems).ToEntityCode();

                    var entityCode = projEntityCode == EntityCode.TestCase ? EntityCode.TestRun : projEntityCode;

                    _securityProvider.CheckAccess(AccessType.View, entityCode);

                    var withStatusFields = false;

                    // Time-in-status reports drop linked items and fall back from FormProjectId to
                    // ProjectId when no form project is given. They also enable the per-status
                    // columns in the field check.
                    if (report.RptSource == RptSourceTimeInStatusReport)
                    {
                        r.SelectedLinkedItems = null;

                        if (r.FormProjectId <= 0)
                        {
                            r.FormProjectId = r.ProjectId;
                        }

                        withStatusFields = true;
                    }

                    // This comparison ignores case, whereas the time-in-status check above uses
                    // exact equality.
                    var isTestCoverageReport = string.Equals(report.RptSource, RptSourceTestCoverageReport, System.StringComparison.CurrentCultureIgnoreCase);

                    // Validation throws on the first invalid setting before anything is written,
                    // so a rejected request leaves the template's items unchanged in storage. The
                    // unmapped entity code is passed so that TestCase-specific fields are allowed.
                    CheckReportParams(r.FormProjectId, r.ReleaseId, r.FilterId, r.Fields, r.SelectedLinkedItems, r.SortBy, projEntityCode, withStatusFields, isTestCoverageReport);
                    // Report id 0 is used for any newly added parameter item because the new
                    // report does not exist yet. The loop below assigns the real id.
                    UpdateReportParams(viewItems, 0, r.FormProjectId, r.ReleaseId, r.FilterId, r.Fields, r.SelectedLinkedItems, r.SortBy);

                    // Add returns the stored report, and its Id is used to re-home the copied
                    // parameters.
                    var addedReport = _crViewManager.Add(new CrView
                    {
                        RptName = reportName,
                        RptSource = report.RptSource,
                        UserId = userId,
                        UserEmail = _requestContext.UserEmail,
                        UserName = _requestContext.UserName,
                        AppCode = _settingsProvider.AppCode,
                        IsPublic = r.IsPublic,
                        DeptId = deptId
                    });

                    // Resetting each item's Id to 0 and pointing it at the new report means the
                    // copied items are saved as the new report's own parameters rather than
                    // keeping the template's item ids.
                    foreach (var item in viewItems)
                    {
                        item.Id = 0;
                        item.CrViewId = addedReport.Id;
                    }

                    _crViewManager.SaveViewItems(addedReport.Id, viewItems);

                    return new ReportSaveResponse
                    {
                        Id = addedReport.Id
                    };
                }
                else
                {
                    // Editing is limited to reports owned by the caller in the caller's current
                    // department.
                    var report = _crViewManager.GetCollection(x => x.Id == reportId && x.DeptId == deptId && x.UserId == userId).FirstOrDefault();

                    if (report == null)
                    {
                        throw new NotFoundException($"The report with the ID {reportId} was not found.");
                    }

                    // The report's own id is excluded, so keeping the current name passes the
                    // check.
                    CheckReportNameUniqueness(reportName, report.Id);

                    report.RptName = reportName;
                    // Clearing the token makes the next run create a new token, because a run
                    // reuses only a non-empty token of the same person login.
                    report.Token = null;
                    report.IsPublic = r.IsPublic;

                    _crViewManager.GetViewItems(report);

                    var viewItems = report.CrViewItems;

                    var projEntityCode = GetEntityCode(viewItems).ToEntityCode();

                    var entityCode = projEntityCode == EntityCode.TestCase ? EntityCode.TestRun : projEntityCode;

                    _securityProvider.CheckAccess(AccessType.View, entityCode);

                    var withStatusFields = false;

                    if (report.RptSource == RptSourceTimeInStatusReport)
                    {
                        r.SelectedLinkedItems = null;

                        if (r.FormProjectId <= 0)
                        {
                            r.FormProjectId = r.ProjectId;
                        }

                        withStatusFields = true;
                    }

                    var isTestCoverageReport = string.Equals(report.RptSource, RptSourceTestCoverageReport, System.StringComparison.CurrentCultureIgnoreCase);

                    // The checks are the same as for a new report. Here the report's own id is
                    // passed to UpdateReportParams so that any parameter it adds is already linked
                    // to this report.
                    CheckReportParams(r.FormProjectId, r.ReleaseId, r.FilterId, r.Fields, r.SelectedLinkedItems, r.SortBy, projEntityCode, withStatusFields, isTestCoverageReport);
                    UpdateReportParams(viewItems, report.Id, r.FormProjectId, r.ReleaseId, r.FilterId, r.Fields, r.SelectedLinkedItems, r.SortBy);

                    // The row is updated first and then its full parameter list is saved.
                    _crViewManager.Update(report);
                    _crViewManager.SaveViewItems(report.Id, viewItems);

                    return new ReportSaveResponse
                    {
                        Id = report.Id
                    };
                }
            });
        }

        /// <summary>
        /// Prepares a run of the caller's own report or of a public report in the caller's
        /// department. It refreshes the stored run parameters, assigns a token and returns the
        /// report engine link built from that token.
        /// </summary>
        public ReportRunResponse Post(ReportRunRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var reportId = r.Id;

                var userId = _requestContext.UserId;
                var deptId = _requestContext.DeptId;

                var report = _crViewManager.GetCollection(x => x.Id == reportId && x.DeptId == deptId && (x.UserId == userId || x.IsPublic)).FirstOrDefault();

                if (report == null)
                {
                    throw new NotFoundException($"The report with the ID {reportId} was not found.");
                }

                _crViewManager.GetViewItems(report);

                var viewItems = report.CrViewItems;

                var projEntityCode = GetEntityCode(viewItems).ToEntityCode();

                var entityCode = projEntityCode == EntityCode.TestCase ? EntityCode.TestRun : projEntityCode;

                _securityProvider.CheckAccess(AccessType.View, entityCode);

                // When the stored UserTimeShift differs from the current offset from the service
                // helpers, the new offset is written. Example: stored 2 and current 3 means the
                // parameter becomes "3".
                var userTimeShift = GetUserTimeShift(viewItems);
                var timeShift = _serviceHelpers.GetTzOffset();

                if (timeShift != userTimeShift)
                {
                    UpdateCrViewItem(viewItems, reportId, "UserTimeShift", timeShift.ToString());
                }

                var projectId = GetProjectId(viewItems);

                // A time-in-status report with no stored project takes its project from the run
                // request. The request's project is checked against the caller's allowed projects
                // with the include-inactive flag set, and is stored in ProjId. A requested id of 0
                // or below skips the check and is stored as given.
                if (report.RptSource == RptSourceTimeInStatusReport && projectId <= 0)
                {
                    projectId = r.ProjectId;

                    if (projectId > 0
                        && !_projectManager.GetAllowedProjects(deptId, userId, null, true).Any(x => x.Id == projectId))
                    {
                        throw new Exception($"A project with the ID {projectId} was not found, or you have no access to it.");
                    }

                    UpdateCrViewItem(viewItems, reportId, "ProjId", projectId.ToString());
                }

                // ProjIdsList holds the project ids the run covers. Stored id -1 asks for projects
                // with entity access with the flag true, 0 asks with false, and any other value
                // yields only that id. Example: id 7 is stored as "[7]"; id -1 with accessible
                // projects 3 and 8 is stored as "[3,8]".
                List<int> projIdsList;

                if (projectId == -1)
                {
                    projIdsList = _projectManager.GetProjectsWithEntityAccess(projEntityCode, deptId, userId, null, true).Select(x => x.Id).ToList();
                }
                else if (projectId == 0)
                {
                    projIdsList = _projectManager.GetProjectsWithEntityAccess(projEntityCode, deptId, userId, null, false).Select(x => x.Id).ToList();
                }
                else
                {
                    projIdsList = new List<int> { projectId };
                }

                var projIds = $"[{string.Join(",", projIdsList)}]";

                UpdateCrViewItem(viewItems, reportId, "ProjIdsList", projIds);

                // Project fields are fetched for each listed project only when a form name is
                // stored, the report is neither ad hoc release nor test coverage, and it is not a
                // run report.
                if (!string.IsNullOrEmpty(GetFormName(viewItems))
                    && report.RptSource != RptSourceAdHocReleaseReport
                    && report.RptSource != RptSourceTestCoverageReport
                    && projEntityCode != EntityCode.TestCase
                    )
                {
                    foreach (var _projectId in projIdsList)
                    {
                        _metadataManager.GetAdHocEntityProjectFields(projEntityCode, _projectId);
                    }
                }

                var appCode = _settingsProvider.AppCode;
                var personLoginId = _personLoginManager.CurrentPersonLogin?.Id;

                // The stored token is reused only for the same person login and only when it is
                // non-empty. Otherwise a new Guid is formatted as 32 upper-case hex digits.
                // Example: another login running a public report replaces the stored token.
                var reportToken = personLoginId == report.PersonLoginId && !string.IsNullOrEmpty(report.Token)
                    ? report.Token
                    : Guid.NewGuid().ToString("N").ToUpper();

                report.AppCode = appCode;
                report.UserName = _requestContext.UserName;
                report.UserEmail = _requestContext.UserEmail;
                // DateRuns uses the server's local time and is shown as DateLastRun in the report
                // lists.
                report.DateRuns = DateTime.Now;
                report.Token = reportToken;
                report.PersonLoginId = personLoginId;

                _crViewManager.Update(report);
                _crViewManager.SaveViewItems(reportId, viewItems);

                return new ReportRunResponse
                {
                    Url = _linkGenerator.GetReportEngineLink(reportToken)
                };
            });
        }

        /// <summary>
        /// Names must be unique per owner within a department. Each same-named report of the caller
        /// is loaded, and its stored DeptId parameter, not the row's DeptId column, is compared
        /// with the caller's department. Example: "Weekly" saved in department 2 does not block
        /// "Weekly" in department 3.
        /// </summary>
        private void CheckReportNameUniqueness(string reportName, int reportId)
        {
            var existentReports = _crViewManager.GetCollection(x => x.RptName == reportName
                                                                    && x.UserId == _requestContext.UserId
                                                                    && x.Id != reportId).ToList();

            foreach (var existentReport in existentReports)
            {
                _crViewManager.GetViewItems(existentReport);

                if (GetDeptId(existentReport.CrViewItems) == _requestContext.DeptId)
                {
                    throw new Exception($"A report with the name '{reportName}' already exists.");
                }
            }
        }

        /// <summary>
        /// Rejects a report configuration by throwing on the first problem found. The checks run in
        /// this order: project access, filter, release, linked item types, chosen fields, sort
        /// fields. Nothing is written here, so callers run it before UpdateReportParams.
        /// </summary>
        private void CheckReportParams(int formProjectId, int releaseId, int filterId, List<ReportFieldDto> fields, List<string> linkedItems, List<SortByFieldDto> sortByItems, EntityCode entityCode, bool withStatusFields, bool testCoverageReport)
        {
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;

            var strEntityCode = entityCode.ToString();

            // Form project 0 and -1 are project-wide settings. Only -1 asks for inactive projects
            // to be included in the allowed list.
            var generalProject = formProjectId == 0;
            var includeInactiveProjects = formProjectId == -1;

            var allowedProjectIds = _projectManager.GetAllowedProjects(deptId, userId, null, includeInactiveProjects).Select(x => x.Id).ToArray();

            // Only positive project ids are checked against the allowed list, so 0 and -1 pass
            // this step.
            if (formProjectId > 0 && !allowedProjectIds.Contains(formProjectId))
            {
                throw new Exception($"A project with the ID {formProjectId} was not found, or you have no access to it.");
            }

            // Filter id 0 means no filter. Otherwise the id must be among the filters of the
            // report's type, with run reports looked up as TestRun, in the form project for this
            // user and department.
            if (filterId != 0)
            {
                var filterItemsType = entityCode == EntityCode.TestCase ? EntityCode.TestRun : entityCode;
                var availableFilters = _filterManager.GetFilters(filterItemsType.ToString(), formProjectId, deptId, userId).Select(x => x.Id).ToList();

                if (!availableFilters.Contains(filterId))
                {
                    throw new Exception($"The filter with the ID {filterId} was not found.");
                }
            }

            // The three release values named in GetReleaseName skip the existence check. Any other
            // value, 0 included, is passed to CheckIsExist while the context's ProjId is set to
            // the form project, and the previous ProjId is put back afterwards.
            if (releaseId != 9999999 && releaseId != 9999998 && releaseId != 9999997)
            {
                var currentProjectId = _requestContext.ProjId;
                _requestContext.ProjId = formProjectId;
                _releaseManager.CheckIsExist(releaseId);
                _requestContext.ProjId = currentProjectId;
            }

            // A null linked-item list becomes empty, which skips the whole link check.
            var entityLinks = linkedItems?.Select(x => x.ToEntityCode()).ToList() ?? new List<EntityCode>();

            if (entityLinks.Count > 0)
            {
                var allowedCodeLinks = new List<EntityCode>();

                // Looks up the link types allowed for the report's entity code.
                AllowedEntityCodeLinks.AllowedLinks.TryGetValue(entityCode, out allowedCodeLinks);

                // While links are checked, the context roles are replaced by the user's roles in
                // the form project when it differs from the current project, so View checks apply
                // to the form project. The original roles are put back after the loop.
                var originalRoles = _requestContext.Roles;

                // pepare roles to check the access to the linked items
                if (formProjectId > 0 && formProjectId != _requestContext.ProjId)
                {
                    _requestContext.Roles = _membershipManager.GetRoles(userId, formProjectId);
                }

                foreach (var entityLink in entityLinks)
                {
                    // skip check if request entity code is Run (60) and link is Tests (13)
                    if (entityCode == EntityCode.TestCase && entityLink == EntityCode.TestCasePlan)
                    {
                        continue;
                    }

                    // List links are allowed only for entity codes in AllowedToLinkLists. Revision
                    // links and link types outside the allowed set are rejected.
                    if (entityLink == EntityCode.ListValue)
                    {
                        if (!AllowedEntityCodeLinks.AllowedToLinkLists.Contains(entityCode))
                        {
                            throw new Exception($"{entityCode.GetUserFriendlyEntityNamePlural()} and Lists cannot be linked.");
                        }
                    }
                    else if (!allowedCodeLinks.Contains(entityLink) || entityLink == EntityCode.Revision)
                    {
                        throw new Exception($"{entityCode.GetUserFriendlyEntityNamePlural()} cannot be linked to the items of selected types.");
                    }
                    else if (entityLink != EntityCode.Risk
                            && entityLink != EntityCode.LibraryCase && entityLink != EntityCode.TestSetCase
                            && entityLink != EntityCode.RequirementCase)
                    {
                        _securityProvider.CheckAccess(AccessType.View, entityLink);
                    }
                }

                _requestContext.Roles = originalRoles;
            }

            // The allowed field names start from the test-coverage field set or from the form
            // project's fields. The extra names added below extend this list.
            var allPossibleFields = testCoverageReport 
                ? _metadataManager.GetTestCoverageFields(entityCode).Select(x => x.Name).ToList()
                : _metadataManager.GetProjectFields(entityCode, formProjectId).Select(x => x.Name).ToList();

            // Run reports may also use the test custom fields enabled in runs, named
            // Custom{Number} in the same way as in the single-report read.
            if (entityCode == EntityCode.TestCase)
            {
                var testCustomsInRun = _preferenceManager.GetTestCustomsInTestRun(formProjectId, deptId);
                var testCustoms = _customFieldManager.GetCustomFields(EntityCode.Test);

                allPossibleFields.AddRange(testCustoms
                    .Where(x => testCustomsInRun.Contains(x.Number))
                    .Select(x => $"Custom{x.Number}"));
            }

            if (entityCode == EntityCode.Test)
            {
                allPossibleFields.Add("StepsExpanded");
                allPossibleFields.Add("ExpectedResultExpanded");
            }

            // ProjName and AllNotes are allowed only for reports without status columns.
            if (!withStatusFields)
            {
                allPossibleFields.Add("ProjName");
                allPossibleFields.Add("AllNotes");
            }

            // For a time-in-status report with a positive form project, one column per BugStatus
            // validation of that project is allowed, ordered by code, plus the plain __TimeIn
            // column. Example: codes Closed and Open allow __TimeInClosed, __TimeInOpen and
            // __TimeIn.
            if (withStatusFields && formProjectId > 0)
            {
                var appCode = _settingsProvider.AppCode;
                var validationType = "BugStatus";

                var statusValidations = _validationManager.GetCollection(x => x.AppCode == appCode && x.ProjectId == formProjectId && x.ValidationType == validationType)
                    .OrderBy(x => x.Code).Select(v => $"__TimeIn{v.Code}");

                allPossibleFields.AddRange(statusValidations);
                allPossibleFields.Add("__TimeIn");
            }

            //cascading related custom lookup field support
            if (generalProject || includeInactiveProjects)
            {
                // getting all projects groups by CF names
                var cfGroups = _metadataManager.GetCollection(x => allowedProjectIds.Contains(x.ProjectId) && x.EntityCode == strEntityCode && x.Name.StartsWith("Custom") && x.Name != x.Caption)
                    .ToList();

                // add CF name to Available fields list if this CF is available for all projects. Report designed is not intend to work if CF is not available for all projects
                foreach (var cfGroup in cfGroups.GroupBy(x => x.Name))
                {
                    // A custom field is accepted only when all of its rows share the same name,
                    // caption and field type. Example: Custom5 captioned Priority in one project
                    // and Severity in another is left out. Rows whose caption equals their name
                    // were excluded by the query.
                    var firstItem = cfGroup.First();

                    if (cfGroup.All(x => x.Name == firstItem.Name && x.Caption == firstItem.Caption && x.IntFieldType == firstItem.IntFieldType))
                    {
                        allPossibleFields.Add(firstItem.Name);
                    }
                }
            }

            // A null field list produces nothing to check. The error names the project whenever
            // the form project id is non-zero, which includes -1.
            var missingFields = (fields?.Select(x => x.Value) ?? new List<string>()).Where(x => !allPossibleFields.Contains(x));

            if (missingFields.Any())
            {
                throw new Exception(formProjectId == 0
                    ? $"Unable to save the chosen fields. The following fields are not available: {string.Join(", ", missingFields)}."
                    : $"Unable to save the chosen fields. The following fields are not available in the project with the ID {formProjectId}: {string.Join(", ", missingFields)}.");
            }

            // Sort fields are checked against the same allowed names as the chosen fields.
            var missingSortableFields = (sortByItems?.Select(x => x.Value) ?? new List<string>()).Where(x => !allPossibleFields.Contains(x));

            if (missingSortableFields.Any())
            {
                throw new Exception(formProjectId == 0
                    ? $"Unable to save the sorting fields. The following fields are not available: {string.Join(", ", missingSortableFields)}."
                    : $"Unable to save the sorting fields. The following fields are not available in the project with the ID {formProjectId}: {string.Join(", ", missingSortableFields)}.");
            }
        }

        /// <summary>
        /// Writes the validated settings into the in-memory parameter list. The department comes
        /// from the request context. Fields, linked items and sorting are stored as ServiceStack
        /// JSON, and null lists are stored as empty arrays. Nothing is persisted until the caller
        /// saves the items.
        /// </summary>
        private void UpdateReportParams(List<CrViewItem> viewItems, int reportId, int projectId, int releaseId, int filterId,
            List<ReportFieldDto> fields, List<string> linkedItems, List<SortByFieldDto> sortByItems)
        {
            var deptId = _requestContext.DeptId;

            UpdateCrViewItem(viewItems, reportId, "ProjId", projectId.ToString());
            UpdateCrViewItem(viewItems, reportId, "DeptId", deptId.ToString());
            UpdateCrViewItem(viewItems, reportId, "ReleaseId", releaseId.ToString());
            UpdateCrViewItem(viewItems, reportId, "FilterId", filterId.ToString());

            var fieldsList = JsonSerializer.SerializeToString((fields ?? new List<ReportFieldDto>()).Select(x => x.Value));
            UpdateCrViewItem(viewItems, reportId, "FieldsList", fieldsList);

            var linkedItemsString = JsonSerializer.SerializeToString(linkedItems ?? new List<string>());
            UpdateCrViewItem(viewItems, reportId, "LinkedItems", linkedItemsString);
            
            // Each sort entry is stored as its field name with "ASC" or "DESC". Example: Priority
            // descending becomes FieldName Priority with Sorting DESC, which GetSortByFields reads
            // back as Desc true.
            var sorting = JsonSerializer.SerializeToString((sortByItems ?? new List<SortByFieldDto>())
                .Select(x => new CrViewItemSorting
                {
                    FieldName = x.Value,
                    Sorting = x.Desc ? "DESC" : "ASC"
                }).ToArray());
            UpdateCrViewItem(viewItems, reportId, "Sorting", sorting);
        }

        /// <summary>
        /// Upserts a parameter by name, changing only the first item with that name. When no item
        /// has the name, a new item is appended carrying reportId, which is 0 for reports that are
        /// not yet created.
        /// </summary>
        private void UpdateCrViewItem(List<CrViewItem> viewItems, int reportId, string name, string value)
        {
            var viewItem = viewItems.FirstOrDefault(x => x.ParamName == name);

            if (viewItem != null)
            {
                viewItem.ParamValue = value;
            }
            else
            {
                viewItems.Add(new CrViewItem
                {
                    CrViewId = reportId,
                    ParamName = name,
                    ParamValue = value
                });
            }
        }

        /// <summary>
        /// Builds list entries from the reports that match the expression. Creators and
        /// shared-report rows are loaded in one query each. Project and release names are cached
        /// for the call, and reports without View access on their entity code are silently skipped.
        /// Count and Total both equal the number of entries kept after that skip.
        /// </summary>
        private CollectionResponseBase<ReportResponseSingle> GetReportListItems(System.Linq.Expressions.Expression<Func<CrView, bool>> expression)
        {
            var result = new List<ReportResponseSingle>();

            var reports = _crViewManager.GetCollection(expression).ToList();

            if (reports.Any())
            {
                var projectNamesProcessed = new Dictionary<int, string>();
                var releaseNamesProcessed = new Dictionary<int, string>();

                var reportsIds = reports.Select(x => x.Id).ToArray();
                // Comparing a nullable owner id with 0 drops built-in reports, so people are
                // queried only for real owners. An empty id list skips the query.
                var reportsUsersIds = reports.Select(x => x.UserId).Where(x => x > 0).Distinct().ToArray();

                var reportsUsers = reportsUsersIds.Any()
                    ? _personManager.GetCollection(x => reportsUsersIds.Contains(x.Id)).ToList()
                    : new List<Person>();

                var sharedReports = _sharedReportManager.GetCollection(x => reportsIds.Contains(x.ReportId)).ToList();

                foreach (var report in reports)
                {
                    _crViewManager.GetViewItems(report);

                    var viewItems = report.CrViewItems;

                    var projEntityCode = GetEntityCode(viewItems).ToEntityCode();

                    var entityCode = projEntityCode == EntityCode.TestCase ? EntityCode.TestRun : projEntityCode;

                    if (!_securityProvider.HasAccess(entityCode, AccessType.View))
                    {
                        continue;
                    }

                    var isTimeInStatusReport = report.RptSource == RptSourceTimeInStatusReport;
                    var isAdHocReleaseReport = report.RptSource == RptSourceAdHocReleaseReport;
                    var isRunManagerReport = projEntityCode == EntityCode.TestCase;
                    var isTestCoverageReport = report.RptSource == RptSourceTestCoverageReport;

                    var projectId = GetProjectId(viewItems);

                    // Here only three report kinds fall back to the current project. Test coverage
                    // reports keep their stored project id in the list.
                    if (projectId <= 0 && (isTimeInStatusReport || isAdHocReleaseReport || isRunManagerReport))
                    {
                        projectId = _requestContext.ProjId;
                    }

                    // The per-call dictionary means each project name is looked up at most once
                    // per list, as long as the lookup succeeds.
                    var projectName = GetProjectName(projectId, projectNamesProcessed);

                    var releaseId = GetReleaseId(viewItems);

                    if (isAdHocReleaseReport)
                    {
                        if (releaseId >= 9999997 || releaseId <= 0)
                        {
                            var latestReleaseId = GetLatestReleaseId(projectId);

                            releaseId = latestReleaseId ?? releaseId;
                        }
                    }

                    var releaseName = GetReleaseName(releaseId, releaseNamesProcessed);

                    var filterId = GetFilterId(viewItems);

                    // The Type parameter is read as stored, and an empty string is used when it is
                    // missing.
                    var reportType = GetReportType(viewItems);
                    var reportFormName = GetFormName(viewItems);

                    var reportCreator = reportsUsers.FirstOrDefault(x => x.Id == report.UserId);

                    var reportCreatorName = reportCreator == null
                        ? string.Empty
                        : $"{reportCreator.LastName}, {reportCreator.FirstName} {reportCreator.Mi}";

                    // HasExternalLinks is true when any shared-report row references this report
                    // id.
                    var item = new ReportResponseSingle
                    {
                        Id = report.Id,
                        ReportName = report.RptName,
                        Type = reportType,
                        ProjectId = projectId,
                        ProjectName = projectName,
                        ReleaseId = releaseId,
                        ReleaseName = releaseName,
                        FilterId = filterId,
                        DateLastRun = report.DateRuns,
                        TimeInStatus = isTimeInStatusReport,
                        AdHocRelease = isAdHocReleaseReport,
                        AdHocTestRuns = isRunManagerReport,
                        IsPublic = report.IsPublic,
                        CanEdit = report.UserId == null || report.UserId == _requestContext.UserId, 
                        UserId = report.UserId ?? 0,
                        UserName = reportCreatorName,
                        SkipAllProjects = isTimeInStatusReport || isAdHocReleaseReport || isRunManagerReport || isTestCoverageReport,
                        SkipAllReleases = isAdHocReleaseReport,
                        HideLinkedItems = isTimeInStatusReport || isTestCoverageReport,
                        FormName = reportFormName,
                        HasExternalLinks = sharedReports.Any(x => x.ReportId == report.Id)
                    };

                    _unicodeHelper.Decode(item);

                    result.Add(item);
                }
            }

            return new CollectionResponseBase<ReportResponseSingle>
            {
                Results = result.ToArray(),
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = result.Count,
                        Total = result.Count
                    }
                }
            };
        }

        #region Helpers

        /// <summary>
        /// A missing EntityCode parameter gives an empty string rather than null.
        /// </summary>
        private string GetEntityCode(List<CrViewItem> reportParams)
        {
            return reportParams.FirstOrDefault(x => x.ParamName == "EntityCode")?.ParamValue ?? string.Empty;
        }

        private string GetFormName(List<CrViewItem> reportParams)
        {
            return reportParams.FirstOrDefault(x => x.ParamName == "FormName")?.ParamValue ?? string.Empty;
        }

        /// <summary>
        /// A missing parameter reads as 0. A null value also reads as 0 through Convert.ToInt32,
        /// and non-numeric text throws a FormatException. The ProjId, ReleaseId and FilterId
        /// getters follow the same rules.
        /// </summary>
        private int GetDeptId(List<CrViewItem> reportParams)
        {
            var param = reportParams.FirstOrDefault(x => x.ParamName == "DeptId");

            if (param != null)
            {
                return Convert.ToInt32(param.ParamValue);
            }

            return 0;
        }

        private int GetProjectId(List<CrViewItem> reportParams)
        {
            var param = reportParams.FirstOrDefault(x => x.ParamName == "ProjId");

            if (param != null)
            {
                return Convert.ToInt32(param.ParamValue);
            }

            return 0;
        }

        private int GetReleaseId(List<CrViewItem> reportParams)
        {
            var param = reportParams.FirstOrDefault(x => x.ParamName == "ReleaseId");

            if (param != null)
            {
                return Convert.ToInt32(param.ParamValue);
            }

            return 0;
        }

        private int GetFilterId(List<CrViewItem> reportParams)
        {
            var param = reportParams.FirstOrDefault(x => x.ParamName == "FilterId");

            if (param != null)
            {
                return Convert.ToInt32(param.ParamValue);
            }

            return 0;
        }

        private double? GetUserTimeShift(List<CrViewItem> reportParams)
        {
            var param = reportParams.FirstOrDefault(x => x.ParamName == "UserTimeShift");

            if (param != null)
            {
                return Convert.ToDouble(param.ParamValue);
            }

            return null;
        }

        /// <summary>
        /// Maps the special project ids to fixed labels: -10 to an empty name, -1 to All Active
        /// Projects and 0 to All Projects. Other ids are looked up through the project manager and
        /// cached when a cache is given. A null result is not cached, so an unknown id is looked up
        /// again each time.
        /// </summary>
        private string GetProjectName(int projectId, Dictionary<int, string> projectNameCache = null)
        {
            string result;

            switch (projectId)
            {
                case -10:
                    result = string.Empty;
                    break;
                case -1: //All Active Projects
                    result = "All Active Projects";
                    break;
                case 0: //All Projects
                    result = "All Projects";
                    break;
                default:
                    if (projectNameCache != null && projectNameCache.ContainsKey(projectId))
                    {
                        result = projectNameCache[projectId];
                    }
                    else
                    {
                        result = _projectManager.GetProjectName(projectId);
                            if (result != null) projectNameCache?.Add(projectId, result);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps 9999999, 9999998 and 9999997 to their All Releases labels. Other ids are searched
        /// through each project the context allows, switching the context's ProjId until the
        /// release is found, then restoring it. Example: a release in the second allowed project is
        /// found on the second pass. An id found nowhere, 0 included, yields an empty string and is
        /// not cached.
        /// </summary>
        private string GetReleaseName(int releaseId, Dictionary<int, string> releaseNameCache = null)
        {
            string result = string.Empty;

            switch (releaseId)
            {
                case 9999999:
                    result = "All Releases";
                    break;
                case 9999998:
                    result = "All Active Releases";
                    break;
                case 9999997:
                    result = "All Inactive Releases";
                    break;
                default:
                    if (releaseNameCache != null && releaseNameCache.ContainsKey(releaseId))
                    {
                        result = releaseNameCache[releaseId];
                    }
                    else
                    {
                        var currentProjectId = _requestContext.ProjId;

                        foreach (var projectId in _requestContext.AllowedProjects.Select(x => x.ProjectId))
                        {
                            _requestContext.ProjId = projectId;

                            if (_releaseManager.IsExist(releaseId))
                            {
                                result = _releaseManager.Get(releaseId).FullReleaseNameWithFolder;

                                releaseNameCache?.Add(releaseId, result);
                                break;
                            }

                        }
                        _requestContext.ProjId = currentProjectId;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Id 0 is shown as "(No Filter)". An id with no matching filter gives an empty title.
        /// </summary>
        private string GetFilterName(int filterId)
        {
            return filterId != 0
                ? _filterManager.GetCollection(x => x.Id == filterId).FirstOrDefault()?.Title ?? string.Empty
                : "(No Filter)";
        }

        private string GetReportType(List<CrViewItem> reportParams)
        {
            return reportParams.FirstOrDefault(x => x.ParamName == "Type")?.ParamValue ?? string.Empty;
        }

        /// <summary>
        /// A missing Sorting parameter yields no sort fields. An entry is descending when its
        /// stored Sorting text, lower-cased, equals "desc".
        /// </summary>
        private List<SortByFieldDto> GetSortByFields(List<CrViewItem> reportParams)
        {
            var paramValue = reportParams.FirstOrDefault(x => x.ParamName == "Sorting");

            var sorting = paramValue == null ? new List<CrViewItemSorting>() : JsonSerializer.DeserializeFromString<List<CrViewItemSorting>>(paramValue.ParamValue);

            return sorting.Select(x => new SortByFieldDto { Value = x.FieldName, Desc = x.Sorting.ToLower() == "desc" }).ToList();
        }
        
        /// <summary>
        /// Captions come from the first metadata row with exactly the same name. A name with no
        /// match, such as a custom field missing from the grids, keeps the raw name as its caption.
        /// </summary>
        private List<ReportFieldDto> GetChosenFields(List<CrViewItem> reportParams, IEnumerable<Metadata> grids)
        {
            var paramValue = reportParams.FirstOrDefault(x => x.ParamName == "FieldsList");

            var chosenFields = paramValue == null ? new List<string>() : JsonSerializer.DeserializeFromString<List<string>>(paramValue.ParamValue);

            return chosenFields.Select(x => new ReportFieldDto
            {
                Value = x,
                Caption = grids.FirstOrDefault(field => field.Name == x)?.Caption ?? x
            }).ToList();
        }

        /// <summary>
        /// Captions are the plural user-friendly names produced from each stored linked-item
        /// string.
        /// </summary>
        private List<ReportLinkedItemDto> GetSelectedLinkedItems(List<CrViewItem> reportParams)
        {
            var paramValue = reportParams.FirstOrDefault(x => x.ParamName == "LinkedItems");

            var linkedItems = paramValue == null ? new List<string>() : JsonSerializer.DeserializeFromString<List<string>>(paramValue.ParamValue);

            return linkedItems.Select(x => new ReportLinkedItemDto
            {
                Value = x,
                Caption = x.GetUserFriendlyEntityNamePlural()
            }).ToList();
        }
        
        /// <summary>
        /// Returns the id of the project's active, top-level release (ParentId null) with the
        /// highest id, fetching one row. Returns null when the project has no such release.
        /// </summary>
        private int? GetLatestReleaseId(int projectId)
        {
            var releases = _releaseManager.GetCollection(x => x.ProjectId == projectId && x.IsActive && x.ParentId == null, new PagingParams { Limit = 1 }, new List<ISortingParams<Release>>
            {
                new SortingParams<Release>
                {
                    Key = x => x.Id,
                    Ascending = false
                }
            });

            return releases.FirstOrDefault()?.Id;
        }

        #endregion
        
        /// <summary>
        /// Serialized shape of each entry in the Sorting parameter, shared by UpdateReportParams
        /// and GetSortByFields.
        /// </summary>
        class CrViewItemSorting
        {
            public string FieldName { get; set; }
            public string Sorting { get; set; }
        }
    }
}
