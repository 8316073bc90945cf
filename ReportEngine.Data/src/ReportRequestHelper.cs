/*
 * Turns a stored report view (CrView), found by its token or by an external shared-report GUID,
 * into a ReportRequest. Both public entry points load the view and hand it to
 * PrepareReportRequest. That method returns null when the view is missing or rejected by the
 * validator; otherwise it copies named view items into request fields. The external path also
 * records the access on the shared report before the view is loaded. The constructor sets
 * ServiceStack's static JsConfig, which governs the JSON parsing of the list parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ReportEngine.Data.Contracts;
using ReportEngine.Entity;
using ServiceStack.Text;

namespace ReportEngine.Data
{
    public class ReportRequestHelper : IReportRequestHelper
    {
        private readonly ICrViewManager _crViewManager;
        private readonly IReportRequestValidator _reportRequestValidator;
        private readonly ISharedReportManager _sharedReportManager;

        public ReportRequestHelper(ICrViewManager crViewManager, IReportRequestValidator reportRequestValidator, ISharedReportManager sharedReportManager)
        {
            // JsConfig members are static, so these settings apply to all ServiceStack
            // serialization in the process, not just this instance.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            JsConfig.ExcludeTypeInfo = true;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            JsConfig.PropertyConvention = JsonPropertyConvention.Lenient;

            _crViewManager = crViewManager;
            _reportRequestValidator = reportRequestValidator;
            _sharedReportManager = sharedReportManager;
        }

        public ReportRequest PrepareReportRequestFromToken(string token)
        {
            CrView crView = _crViewManager.GetByToken(token);
            return PrepareReportRequest(crView);
        }

        public ReportRequest PrepareReportRequestFromExternalToken(string externalToken)
        {
            Guid guid;
            // A token that is not a GUID returns null without querying the shared reports.
            if (!Guid.TryParse(externalToken, out guid))
            {
                return null;
            }

            // Only an active shared report with this token matches; if several match, the first is
            // used.
            SharedReport sharedReport = _sharedReportManager.GetCollection(x => x.Token == guid && x.IsActive).FirstOrDefault();
            if (sharedReport == null)
            {
                return null;
            }

            // The access is counted and saved before the view is loaded and validated, so it is
            // recorded even when the result is null.
            sharedReport.AccessCount++;
            sharedReport.LastAccess = DateTime.Now;
            _sharedReportManager.Update(sharedReport);

            int reportId = sharedReport.ReportId;
            CrView crView = _crViewManager.Get(reportId);
            return PrepareReportRequest(crView);
        }

        /// <summary>
        /// Returns null for a missing view or one the validator rejects. Otherwise each parameter
        /// is taken from the first view item with that name, compared ordinally; an absent item
        /// leaves the request field at its default.
        /// </summary>
        private ReportRequest PrepareReportRequest(CrView crView)
        {
            if (crView == null)
            {
                return null;
            }

            if (!_reportRequestValidator.Validate(crView))
            {
                return null;
            }

            ReportRequest reportRequest = new ReportRequest();
            reportRequest.ReportType = crView.RptSource;
            // Report type names are compared case-insensitively under the current culture.
            reportRequest.WithStatusFields = string.Equals(crView.RptSource, "ReportEngine.Reports.TimeInStatusReport", StringComparison.CurrentCultureIgnoreCase);
            reportRequest.ReleaseAdHocReport = string.Equals(crView.RptSource, "ReportEngine.Reports.AdHocReleaseReport", StringComparison.CurrentCultureIgnoreCase);

            // The return value, if any, is not used; the items are read afterwards from
            // crView.CrViewItems.
            _crViewManager.GetViewItems(crView);

            // An empty list lets every lookup below find nothing instead of throwing.
            if (crView.CrViewItems == null)
            {
                crView.CrViewItems = new List<CrViewItem>();
            }

            CrViewItem formNameItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.FormName);
            if (formNameItem != null)
            {
                reportRequest.FormName = formNameItem.ParamValue;
            }

            // With no FormName item, FormName stays null, which never equals the name, so the flag
            // is false.
            reportRequest.TestRunAdHocReport = string.Equals(reportRequest.FormName, "TestRunsAdHoc", StringComparison.CurrentCultureIgnoreCase);

            CrViewItem projectIdsItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.ProjectIds);
            if (projectIdsItem != null)
            {
                // A value such as " [3,7] " is trimmed and parsed to [3, 7]; for a time-in-status
                // report, ProjectId becomes 3, or 0 if the list is empty.
                reportRequest.ProjectIds = JsonSerializer.DeserializeFromString<List<int>>(projectIdsItem.ParamValue.Trim());
                if (reportRequest.WithStatusFields)
                {
                    reportRequest.ProjectId = reportRequest.ProjectIds.FirstOrDefault();
                }
            }

            CrViewItem releaseIdItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.ReleaseId);
            if (releaseIdItem != null)
            {
                int releaseId;
                // The parse result is ignored, so a non-numeric value such as "abc" gives 0, the
                // same as "0".
                int.TryParse(releaseIdItem.ParamValue, out releaseId);
                reportRequest.ReleaseId = releaseId;
            }

            CrViewItem filterIdItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.FilterId);
            if (filterIdItem != null)
            {
                int filterId;
                int.TryParse(filterIdItem.ParamValue, out filterId);
                reportRequest.FilterId = filterId;
            }

            CrViewItem userIdItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.UserId);
            if (userIdItem != null)
            {
                int userId;
                int.TryParse(userIdItem.ParamValue, out userId);
                reportRequest.UserId = userId;
            }
            else if (crView.UserId != null)
            {
                reportRequest.UserId = crView.UserId.Value;
            }

            CrViewItem sortingItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.Sorting);
            if (sortingItem != null)
            {
                reportRequest.Sorting = JsonSerializer.DeserializeFromString<List<SortingListItem>>(sortingItem.ParamValue.Trim());
            }

            if (!reportRequest.WithStatusFields)
            {
                // Linked items are read only for reports other than time-in-status.
                CrViewItem linkedItems = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.LinkedItems);
                if (linkedItems != null)
                {
                    reportRequest.LinkedItems = JsonSerializer.DeserializeFromString<List<EntityCode>>(linkedItems.ParamValue.Trim());
                }
            }

            CrViewItem fieldsItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.Fields);
            if (fieldsItem != null)
            {
                reportRequest.Fields = JsonSerializer.DeserializeFromString<List<string>>(fieldsItem.ParamValue.Trim());
            }

            CrViewItem deptIdItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.DeptId);
            if (deptIdItem != null)
            {
                int deptId;
                int.TryParse(deptIdItem.ParamValue, out deptId);
                reportRequest.DeptId = deptId;
            }

            CrViewItem userTimeShiftItem = crView.CrViewItems.FirstOrDefault(crvi => crvi.ParamName == ParamNames.UserTimeShift);
            if (userTimeShiftItem != null)
            {
                double userTimeShift;
                // The parse uses the current culture, so the decimal separator accepted depends on
                // it; unparseable text gives 0.
                double.TryParse(userTimeShiftItem.ParamValue, out userTimeShift);
                reportRequest.UserTimeShift = userTimeShift;
            }

            return reportRequest;
        }

        /// <summary>
        /// Names of the view items read above; ProjId is not read by this class.
        /// </summary>
        private sealed class ParamNames
        {
            public const string FormName = "FormName";
            public const string ProjectIds = "ProjIdsList";
            public const string ProjId = "ProjId";
            public const string ReleaseId = "ReleaseId";
            public const string Sorting = "Sorting";
            public const string Fields = "FieldsList";
            public const string FilterId = "FilterId";
            public const string UserId = "UserId";
            public const string DeptId = "DeptId";
            public const string UserTimeShift = "UserTimeShift";
            public const string LinkedItems = "LinkedItems";
        }
    }
}
