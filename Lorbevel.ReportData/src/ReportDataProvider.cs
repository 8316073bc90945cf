/*
 * Serves an ad hoc reporting front end. Most public methods build a response object from injected
 * managers, catch exceptions inside and report them as Success = false, and return the response as
 * a JSON string. A saved report is a CrView whose settings are name/value CrViewItems such as
 * EntityCode, ProjId, DeptId, ReleaseId, FieldsList and Sorting: GetViewItems loads them,
 * UpdateViewItemsParams writes them, and GetReportItems and ProcessReportData read them back.
 * CheckSecurity matches a report's EntityCode against a caller-supplied list, and updates and
 * deletes also require the report to belong to userId. FillContext, called first by several
 * methods, overwrites the shared request context, and error log filters are built as expression
 * trees.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;
using Lorbevel.Mapping;
using static Lorbevel.ReportData.Entity.JsonClasses;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Linq;

namespace Lorbevel.ReportData
{
    [ComVisible(true)]
    public class ReportDataProvider : IReportDataProvider
    {
        /// <summary>
        /// Turns every response into JSON except the error log response, which uses its own typed
        /// serializer. Its output follows the JsConfig settings made in the constructor.
        /// </summary>
        private readonly ITypeSerializer<object> _serializer;

        private readonly ICrViewManager _crViewManager;
        private readonly IProjectManager _projectManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IMetadataManager _metadataManager;
        private readonly IFilterManager _filterManager;
        private readonly IDbLogManager _dbLogManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDataProviderMapper _mapper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        /// The only injected dependency this class writes to. FillContext replaces its user,
        /// project, department and roles.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IMembershipManager _membershipManager;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly ISecurityProvider _securityProvider;
        private readonly IListManagerEntityManager _listManager;
        private readonly IPersonManager _personManager;

        /// <summary>
        /// Only stores the dependencies and configures JSON output; no manager is called while
        /// constructing.
        /// </summary>
        public ReportDataProvider(ICrViewManager crViewManager, 
                                  IProjectManager projectManager, 
                                  IReleaseManager releaseManager,
                                  IMetadataManager metadataManager, 
                                  IFilterManager filterManager, 
                                  IDbLogManager dbLogManager,
                                  IPagingParamsFactory pagingParamsFactory, 
                                  IDataProviderMapper mapper,
                                  ISortingParamsFactory sortingParamsFactory, 
                                  ILorbevelRequestContext requestContext,
                                  IMembershipManager membershipManager, 
                                  IUnicodeConverter unicodeConverter,
                                  ISecurityProvider securityProvider,
                                  IListManagerEntityManager listManager,
                                  IPersonManager personManager)
        {
            _crViewManager = crViewManager;
            _projectManager = projectManager;
            _releaseManager = releaseManager;
            _metadataManager = metadataManager;
            _filterManager = filterManager;
            _dbLogManager = dbLogManager;
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
            _sortingParamsFactory = sortingParamsFactory;
            _requestContext = requestContext;
            _membershipManager = membershipManager;
            _unicodeConverter = unicodeConverter;
            _securityProvider = securityProvider;
            _listManager = listManager;
            _personManager = personManager;

            // JsConfig is ServiceStack's static configuration, so these settings hold
            // process-wide, not only for _serializer. They give lower-case underscore property
            // names, no type information, ISO 8601 dates, and lenient matching of property names
            // when reading JSON.
            JsConfig.EmitLowercaseUnderscoreNames = true;
            JsConfig.ExcludeTypeInfo = true;
            JsConfig.DateHandler = JsonDateHandler.ISO8601;
            JsConfig.PropertyConvention = JsonPropertyConvention.Lenient;

            _serializer = new JsonSerializer<object>();
        }

        /// <summary>
        /// Returns whether a report's EntityCode expression is satisfied by securityInfo, a
        /// comma-separated list of allowed codes. '|' is split before '&amp;', so '&amp;' binds
        /// tighter: "A|B&amp;C" against "b,c" is "A" (not listed) or ("B" and "C"), which gives
        /// true. The final membership test ignores case but does not trim, so in "a, b" the second
        /// entry is " b" with its leading space.
        /// </summary>
        private bool CheckSecurity(string securityEntity, string securityInfo)
        {
            // A report without an EntityCode item, or a call without securityInfo, is not
            // restricted.
            if (securityEntity == null || securityInfo == null)
            {
                return true;
            }

            // or
            if (securityEntity.Contains("|"))
            {
                // Each part is checked recursively, so a part can itself contain '&'.
                return securityEntity.Split('|').Any(c => CheckSecurity(c, securityInfo));
            }
            
            // and
            if (securityEntity.Contains("&"))
            {
                return securityEntity.Split('&').All(c => CheckSecurity(c, securityInfo));
            }

            // in
            return securityInfo.ToLower().Split(',').Contains(securityEntity.ToLower());
        }

        /// <summary>
        /// Narrows the context to exactly one allowed project with the given ids, labelled as a
        /// "user" login. Callers run it before their other manager calls.
        /// </summary>
        private void FillContext(int userId, int projId, int deptId)
        {
            _requestContext.AllowedProjects = new[] { new ProjectShortInfo { ProjectId = projId, DeptId = deptId } };
            _requestContext.AuthenticatedAs = "user";
            _requestContext.DeptId = deptId;
            _requestContext.ProjId = projId;
            _requestContext.UserId = userId;
            // Roles are looked up for this user in this project only; a failure here is caught by
            // the calling method.
            _requestContext.Roles = _membershipManager.GetRoles(userId, projId);
        }

        /// <summary>
        /// Lists ad hoc report rows that have no owning user. The userId and projId arguments play
        /// no part in the query.
        /// </summary>
        public string GetReports(int userId, int projId, int deptId, string securityInfo = null)
        {
            var response = new ReportsListResult { Data = new List<ReportItem>() };
            // Any exception leaves Data as the empty list set above with Success false.
            // Serialization runs after the try, so the caller always gets JSON back.
            try
            {
                response.Data = GetReportItems(x => x.RptSource == "ReportEngine.Reports.AdHocReport" && x.UserId == null, deptId, securityInfo);
                response.Success = true;
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        public string GetSavedReports(int userId, int projId, int deptId, string securityInfo = null)
        {
            var response = new ReportsListResult { Data = new List<ReportItem>() };
            try
            {
                // The context is filled before any report is read.
                FillContext(userId, projId, deptId);
                // Only reports owned by userId are listed; security and department filtering then
                // happen in GetReportItems.
                response.Data = GetReportItems(x => x.UserId == userId && x.RptSource == "ReportEngine.Reports.AdHocReport", deptId, securityInfo);
                response.Success = true;
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Loads the CrViews matching the expression, keeps those that pass CheckSecurity and the
        /// department rule, then projects each one into a ReportItem with project and release names
        /// resolved. A null or empty query result gives an empty list.
        /// </summary>
        private List<ReportItem> GetReportItems(Expression<Func<CrView, bool>> expression, int deptId, string securityInfo)
        {
            var savedReports = _crViewManager.GetCollection(expression);
            if (savedReports != null && savedReports.Any())
            {
                var sourceList = new List<CrView>();
                foreach (var report in savedReports)
                {
                    // Called before CrViewItems is read, both here and in the other methods that
                    // read a report's items.
                    _crViewManager.GetViewItems(report);
                    var reportEntityCode = report.CrViewItems.FirstOrDefault(x => x.ParamName == "EntityCode");
                    if (CheckSecurity(reportEntityCode?.ParamValue, securityInfo))
                    {
                        var reportDeptId = report.CrViewItems.FirstOrDefault(x => x.ParamName == "DeptId");
                        // A missing DeptId item counts as 0. Convert.ToInt32 turns a null value
                        // into 0 and throws on non-numeric text, which fails the whole list in the
                        // calling method.
                        var reportDeptIdValue = reportDeptId == null ? 0 : Convert.ToInt32(reportDeptId.ParamValue);
                        // A report with DeptId 0 passes for any department, and a caller with
                        // deptId 0 sees every department. With caller deptId 4, reports with
                        // DeptId 0 or 4 are kept and one with 5 is dropped.
                        if (reportDeptIdValue == 0 || reportDeptIdValue == deptId || deptId == 0)
                        {
                            sourceList.Add(report);
                        }
                    }
                }
                // These caches live only for this call, so each project or release name is fetched
                // at most once per listing.
                var projectNameCache = new Dictionary<int, string>();
                var releaseNameCache = new Dictionary<int, string>();
                var list = sourceList.Select(report =>
                {
                    var projIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "ProjId");
                    var projIdParamValue = projIdParam == null ? 0 : Convert.ToInt32(projIdParam.ParamValue);
                    var projName = string.Empty;
                    // ProjId 0, or a missing ProjId item, is shown as "All Projects" without a
                    // lookup.
                    if (projIdParamValue == 0)
                    {
                        projName = "All Projects";
                    }
                    else if (projectNameCache.ContainsKey(projIdParamValue))
                    {
                        projName = projectNameCache[projIdParamValue];
                    }
                    else
                    {
                        projName = _projectManager.GetProjectName(projIdParamValue);
                        // An unknown project is cached as an empty name, so it is not looked up
                        // again in this call.
                        projName = projName ?? string.Empty;
                        projectNameCache.Add(projIdParamValue, projName);
                    }

                    var releaseIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "ReleaseId");
                    var releaseIdParamValue = releaseIdParam == null ? 0 : Convert.ToInt32(releaseIdParam.ParamValue);
                    string releaseName;
                    // Three fixed ids get captions instead of a lookup. They are the same values
                    // GetFieldsValues offers in its release list.
                    switch (releaseIdParamValue)
                    {
                        case 9999999:
                            releaseName = "All Releases";
                            break;
                        case 9999998:
                            releaseName = "All Active Releases";
                            break;
                        case 9999997:
                            releaseName = "All Inactive Releases";
                            break;
                        default:
                            if (releaseNameCache.ContainsKey(releaseIdParamValue))
                            {
                                releaseName = releaseNameCache[releaseIdParamValue];
                            }
                            else if (_releaseManager.IsExist(releaseIdParamValue))
                            {
                                releaseName = _releaseManager.Get(releaseIdParamValue).FullReleaseNameWithFolder;
                                releaseNameCache.Add(releaseIdParamValue, releaseName);
                            }
                            else
                            {
                                releaseName = string.Empty;
                            }
                            break;
                    }

                    var filterIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "FilterId");
                    var filterIdParamValue = filterIdParam == null ? 0 : Convert.ToInt32(filterIdParam.ParamValue);

                    var typeParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "Type");
                    string type = typeParam == null ? string.Empty : typeParam.ParamValue;

                    // Datelastrun is an empty string when the report has never recorded a run.
                    return new ReportItem
                    {
                        Reportid = report.Id,
                        Reportname = report.RptName,
                        Type = type,
                        Projid = projIdParamValue,
                        Projname = projName,
                        Releaseid = releaseIdParamValue,
                        Releasename = releaseName,
                        Filterid = filterIdParamValue,
                        Datelastrun = report.DateRuns != null ? report.DateRuns.ToString() : string.Empty
                    };
                }).ToList();
                return list;
            }
            return new List<ReportItem>();
        }

        /// <summary>
        /// Returns the full definition of one report for editing or running. The report is not
        /// checked against userId, only against CheckSecurity.
        /// </summary>
        public string GetReportData(int rptId, int userId, int projId, int deptId, string securityInfo = null)
        {
            var response = new ReportDataResponse { Data = new ReportDataItem() };
            try
            {
                FillContext(userId, projId, deptId);
                var report = _crViewManager.Get(rptId);
                // When no report has this id, Success is never assigned and Data stays the empty
                // item.
                if (report != null)
                {
                    _crViewManager.GetViewItems(report);
                    var entityCode = report.CrViewItems.FirstOrDefault(x => x.ParamName == "EntityCode");
                    if (CheckSecurity(entityCode?.ParamValue, securityInfo))
                    {
                        response.Data = ProcessReportData(report);
                        response.Success = true;
                    }
                    else
                    {
                        response.Success = false;
                    }
                }
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Builds a ReportDataItem from the report's stored items. Missing numeric items default to
        /// 0, and missing JSON lists become empty lists.
        /// </summary>
        private ReportDataItem ProcessReportData(CrView report)
        {
            var reportData = new ReportDataItem { Reportid = report.Id, Name = report.RptName };

            var entityCodeParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "EntityCode");
            reportData.Entitycode = entityCodeParam == null ? string.Empty : entityCodeParam.ParamValue;

            var projIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "ProjId");
            reportData.Project = projIdParam == null ? 0 : Convert.ToInt32(projIdParam.ParamValue);

            var releaseIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "ReleaseId");
            reportData.Release = releaseIdParam == null ? 0 : Convert.ToInt32(releaseIdParam.ParamValue);

            var filterIdParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "FilterId");
            reportData.Filter = filterIdParam == null ? 0 : Convert.ToInt32(filterIdParam.ParamValue);

            var sortingParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "Sorting");
            // Sorting is stored as a JSON array of CrViewItemSorting. Desc is true only for "desc"
            // in any case, which matches the "DESC"/"ASC" values UpdateViewItemsParams writes.
            var sortingItems = sortingParam == null ? new List<CrViewItemSorting>() : new JsonSerializer<List<CrViewItemSorting>>().DeserializeFromString(sortingParam.ParamValue);
            reportData.Sortby = sortingItems
                            .Select(x => new ReportDataSortby
                            {
                                Value = x.FieldName,
                                Desc = x.Sorting.ToLower() == "desc"
                            }).ToList();

            // Field metadata for the report's project and entity. It is used only to turn stored
            // field names into captions.
            var grids = _metadataManager.GetCollection(x => x.ProjectId == reportData.Project
                                                            && x.EntityCode == reportData.Entitycode);

            var fieldsParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "FieldsList");
            var fieldsList = fieldsParam == null ? new List<string>() : new JsonSerializer<List<string>>().DeserializeFromString(fieldsParam.ParamValue);
            // A field with no metadata entry keeps its raw name as its caption, so "Custom7" with
            // no match shows as "Custom7".
            reportData.Fields = fieldsList
                        .Select(x => new ReportDataField
                        {
                            Caption = (grids.FirstOrDefault(field => field.Name == x) == null)
                                ? x
                                : grids.FirstOrDefault(field => field.Name == x).Caption,
                            Value = x
                        }).ToList();

            reportData.Allowedlinkeditems = new List<ReportDataLinkedItem>();
            // Linked entity types are offered only when the report has an EntityCode; otherwise
            // the list stays empty.
            if (entityCodeParam?.ParamValue != null)
            {
                var entityCode = EntityCodeUtilities.ToEntityCode(entityCodeParam.ParamValue);

                if (AllowedEntityCodeLinks.AllowedLinks.ContainsKey(entityCode))
                {
                    foreach (var entity in AllowedEntityCodeLinks.AllowedLinks[entityCode])
                    {
                        // Only entities the security provider grants read access to are offered.
                        // Lists is always left out here and added separately below.
                        if (_securityProvider.HasAccess(entity, AccessType.Read) && entity != EntityCode.Lists)
                        {
                            reportData.Allowedlinkeditems.Add(new ReportDataLinkedItem { Value = entity.ToString(), Caption = entity.GetUserFriendlyEntityNamePlural() });
                        }
                    }
                }

                if (AllowedEntityCodeLinks.AllowedToLinkLists.Any(x => x == entityCode))
                {
                    // Entities that may link to lists get a ListManager entry captioned "Lists",
                    // even though Lists itself was skipped above.
                    reportData.Allowedlinkeditems.Add(new ReportDataLinkedItem { Value = EntityCode.ListManager.ToString(), Caption = "Lists" });
                }

                // Sorted by caption, so the "Lists" entry takes its alphabetical place.
                reportData.Allowedlinkeditems = reportData.Allowedlinkeditems.OrderBy(x => x.Caption).ToList();
            }

            var linkedItemsParam = report.CrViewItems.FirstOrDefault(x => x.ParamName == "LinkedItems");
            // The stored selection is returned as saved; it is not checked against the allowed
            // items built above.
            var linktedItemsList = linkedItemsParam == null ? new List<string>() : new JsonSerializer<List<string>>().DeserializeFromString(linkedItemsParam.ParamValue);
            reportData.Selectedlinkeditems = linktedItemsList;

            return reportData;
        }

        /// <summary>
        /// Creates a report when rptId is 0, otherwise updates an existing one owned by userId. The
        /// object arrays are cast element by element, so a wrong element type throws, is caught,
        /// and gives Success false.
        /// </summary>
        public string SaveReport(int rptId,
                                string reportName,
                                int releaseId,
                                int filterId,
                                object[] fields,
                                object[] sortBy,
                                object[] linkedItems,
                                int templateId,
                                int userId,
                                int projId, 
                                int deptId,
                                string securityInfo = null)
        {
            var response = new SaveReportResponse();
            try
            {
                var linkedItemsList = new List<string>();
                if (linkedItems != null)
                {
                    // Each element must be a string or null; any other type fails the cast.
                    linkedItemsList.AddRange(Array.ConvertAll(linkedItems, x => (string)x).ToList());
                }

                var fieldsList = new List<string>();
                if (fields != null)
                {
                    fieldsList.AddRange(Array.ConvertAll(fields, x => (string)x).ToList());
                }

                var sortByList = new List<ReportDataSortby>();
                if (sortBy != null)
                {
                    // Each sortBy element must be a SortByObject, the type GetSortbyObject hands
                    // out.
                    sortByList.AddRange(Array.ConvertAll(sortBy, x => (SortByObject)x)
                                        .Select(x => new ReportDataSortby
                                        {
                                            Value = x.Value,
                                            Desc = x.Desc
                                        }).ToList());
                }

                if (rptId == 0)
                {
                    // Names must be unique only among this user's reports; another user may
                    // already have one with the same name.
                    if (_crViewManager.GetCollection(x => x.RptName == reportName
                                                && x.UserId == userId).Any())
                    {
                        var resp = new SaveReportResponse
                        {
                            Success = false,
                            Msg = "Unable to add a new report. A report with this name already exists."
                        };
                        return _serializer.SerializeToString(resp);
                    }

                    // The CrView is stored before any items, so its generated Id is available for
                    // them.
                    var entity = _crViewManager.Add(
                        new CrView
                        {
                            RptName = reportName,
                            RptSource = "ReportEngine.Reports.AdHocReport",
                            UserId = userId,
                            UserEmail = "TODO",
                            UserName = "TODO",
                            AppCode = "TODO"
                        });
                    response.Id = entity.Id;

                    // Settings are written only when the template exists. Without it the new
                    // report is saved with no items at all, not even project, fields or sorting.
                    if (_crViewManager.IsExist(templateId))
                    {
                        var template = _crViewManager.Get(templateId);
                        _crViewManager.GetViewItems(template);
                        var viewItems = template.CrViewItems;
                        foreach (var viewItem in viewItems)
                        {
                            // Clearing Id and pointing CrViewId at the new report makes
                            // SaveViewItems store copies, and leaves the template's own rows in
                            // place.
                            viewItem.Id = 0;
                            viewItem.CrViewId = entity.Id;
                        }
                        // The copied items, including the template's EntityCode, are overwritten
                        // or extended with the caller's settings.
                        UpdateViewItemsParams(viewItems, entity.Id, projId, deptId, releaseId, filterId, fieldsList, sortByList, linkedItemsList);

                        _crViewManager.SaveViewItems(entity.Id, viewItems);
                    }
                    
                    // Success is reported whether or not a template was found.
                    response.Success = true;
                }
                else if (_crViewManager.IsExist(rptId))
                {
                    var report = _crViewManager.Get(rptId);
                    // Name and Token are changed in memory before the ownership check. They are
                    // persisted only when the check passes and Update runs.
                    report.RptName = reportName;
                    report.Token = null;
                    _crViewManager.GetViewItems(report);

                    var entityCode = report.CrViewItems.FirstOrDefault(x => x.ParamName == "EntityCode");
                    // Only the owner may update, and the report's stored EntityCode must still
                    // pass CheckSecurity.
                    if (report.UserId == userId && CheckSecurity(entityCode?.ParamValue, securityInfo))
                    {
                        UpdateViewItemsParams(report.CrViewItems, report.Id, projId, deptId, releaseId, filterId, fieldsList, sortByList, linkedItemsList);

                        // The report row is updated first, then its items are saved under its Id.
                        _crViewManager.Update(report);
                        _crViewManager.SaveViewItems(report.Id, report.CrViewItems);

                        response.Id = report.Id;
                        response.Success = true;
                    }
                    else
                    {
                        response.Success = false;
                    }    
                }
                else
                {
                    // A non-zero rptId that does not exist gives Success false without a message.
                    response.Success = false;
                }
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Writes the caller's settings into viewItems in place. Each of the six parameters is
        /// updated when present and appended when missing, so the list holds at most one of each
        /// that it did not already duplicate. EntityCode and any other items are left untouched.
        /// </summary>
        private void UpdateViewItemsParams(List<CrViewItem> viewItems,
                                           int reportId,
                                           int projId,
                                           int deptId,
                                           int releaseId,
                                           int filterId,
                                           IEnumerable<string> fields, 
                                           IEnumerable<ReportDataSortby> sortByItems, 
                                           IEnumerable<string> linkedItems)
        {
            var projParam = viewItems.FirstOrDefault(x => x.ParamName == "ProjId");
            if (projParam != null)
            {
                projParam.ParamValue = projId.ToString();
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "ProjId", ParamValue = projId.ToString() });
            }

            var deptParam = viewItems.FirstOrDefault(x => x.ParamName == "DeptId");
            if (deptParam != null)
            {
                deptParam.ParamValue = deptId.ToString();
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "DeptId", ParamValue = deptId.ToString() });
            }

            var releaseIdParam = viewItems.FirstOrDefault(x => x.ParamName == "ReleaseId");
            if (releaseIdParam != null)
            {
                releaseIdParam.ParamValue = releaseId.ToString();
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "ReleaseId", ParamValue = releaseId.ToString() });
            }

            var filterIdParam = viewItems.FirstOrDefault(x => x.ParamName == "FilterId");
            if (filterIdParam != null)
            {
                filterIdParam.ParamValue = filterId.ToString();
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "FilterId", ParamValue = filterId.ToString() });
            }

            var fieldsParam = viewItems.FirstOrDefault(x => x.ParamName == "FieldsList");
            if (fieldsParam != null)
            {
                // Lists are stored as JSON text produced by _serializer, which ProcessReportData
                // parses back with typed serializers.
                fieldsParam.ParamValue = _serializer.SerializeToString(fields);
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "FieldsList", ParamValue = _serializer.SerializeToString(fields) });
            }

            var linkedItemsParam = viewItems.FirstOrDefault(x => x.ParamName == "LinkedItems");
            if (linkedItemsParam != null)
            {
                linkedItemsParam.ParamValue = _serializer.SerializeToString(linkedItems);
            }
            else
            {
                viewItems.Add(new CrViewItem { CrViewId = reportId, ParamName = "LinkedItems", ParamValue = _serializer.SerializeToString(linkedItems) });
            }

            var sortingParam = viewItems.FirstOrDefault(x => x.ParamName == "Sorting");
            if (sortingParam != null)
            {
                // Desc is stored as "DESC" and anything else as "ASC". For example, {Value
                // "Title", Desc true} is stored as FieldName "Title", Sorting "DESC".
                sortingParam.ParamValue = _serializer.SerializeToString(sortByItems.Select(item => new CrViewItemSorting
                {
                    FieldName = item.Value,
                    Sorting = item.Desc ? "DESC" : "ASC"
                }).ToArray());
            }
            else
            {
                viewItems.Add(new CrViewItem { 
                                            CrViewId = reportId, 
                                            ParamName = "Sorting",
                                            ParamValue = _serializer.SerializeToString(sortByItems.Select(item => new CrViewItemSorting
                                            {
                                                FieldName = item.Value,
                                                Sorting = item.Desc ? "DESC" : "ASC"
                                            }).ToArray()) 
                });
            }
        }

        /// <summary>
        /// Gathers everything a report editor offers for one entity: saved filters, fields and
        /// releases. The fields and releases are unicode-decoded JSON.
        /// </summary>
        public string GetFieldsValues(string entityCode, int projId, int deptId, int userId)
        {
            var response = new ReportFieldsValuesResponse
            {
                Filters = new List<ReportDataValuesItem>(),
                Fields = new List<ReportDataValuesItem>(),
                Releases = new List<ReportDataValuesItem>()
            };
            try
            {
                var filters = _filterManager.GetFilters(entityCode, projId, deptId, userId);
                filters = filters.OrderBy(x => x.Title);
                var fields = _metadataManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projId);
                // When the project has no metadata for this entity, the project-0 metadata is used
                // instead.
                if (!fields.Any())
                {
                    fields = _metadataManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == 0);
                }

                var releases = _releaseManager.GetCollection(x => x.ProjectId == projId);
                releases = releases.OrderBy(x => x.FullReleaseName);

                response.Filters = filters.Select(x => new ReportDataValuesItem { Value = x.Id.ToString(), Caption = x.Title }).ToList();
                // The three fixed release choices always come first, followed by the project's
                // releases sorted by full name.
                response.Releases.AddRange(new List<ReportDataValuesItem>
                {
                    new ReportDataValuesItem { Value = "9999999", Caption = "All Releases" },
                    new ReportDataValuesItem { Value = "9999998", Caption = "All Active Releases" },
                    new ReportDataValuesItem { Value = "9999997", Caption = "All Inactive Releases" }
                });
                response.Releases.AddRange(releases.Select(x => new ReportDataValuesItem { Value = x.Id.ToString(), Caption = x.FullReleaseNameWithFolder }).ToList());

                response.Fields = fields.Select(x => new ReportDataValuesItem { Value = x.Name, Caption = x.Caption }).ToList();
                // For project 0, custom fields from every allowed project are added as well. Only
                // fields whose caption differs from their name are considered, grouped by name.
                if (projId == 0)
                {
                    var allAllowedProjects = _projectManager.GetAllowedProjects(deptId, userId);
                    var customGroup = _metadataManager.GetCollection(x => allAllowedProjects.Select(p => p.Id).Contains(x.ProjectId) 
                                                                        && x.Name.StartsWith("Custom")
                                                                        && x.Name != x.Caption
                                                                        && x.EntityCode == entityCode).GroupBy(x => x.Name);
                    foreach (var metadatas in customGroup)
                    {
                        var firstItem = metadatas.First();
                        // A field is added only when all projects agree on it. Custom3 captioned
                        // "Severity" with the same field type in two projects is added once; if
                        // one project calls it "Priority", it is left out.
                        if (metadatas.All(x => x.Name == firstItem.Name && x.Caption == firstItem.Caption && x.IntFieldType == firstItem.IntFieldType))
                        {
                            response.Fields.Add(new ReportDataValuesItem { Value = firstItem.Name, Caption = firstItem.Caption });
                        }
                    }
                }
                
                response.Fields.Add(new ReportDataValuesItem { Value = "ProjName", Caption = "Project" });
                // "Project" is appended before the sort, so it lands alphabetically among the
                // other captions rather than at the end.
                response.Fields = response.Fields.OrderBy(x => x.Caption).ToList();

                response.Success = true;
            }
            catch (Exception)
            {
                response.Success = false;
            }

            var json = _serializer.SerializeToString(response);
            // The serialized JSON is passed through the unicode converter before being returned.
            return _unicodeConverter.Decode(json);
        }

        public string GetUsers(int userId, int projId, int deptId, string securityInfo = null)
        {
            var response = new ReportUsersResponse { Users = new List<ReportDataValuesItem>() };
            try
            {
                FillContext(userId, projId, deptId);
                // Project 0 stands for all projects, as in GetProjects: then every user of the
                // department is listed.
                var users = projId == 0 ? _personManager.GetUsersByDeptId(deptId) : _personManager.GetUsersByProjId(projId);
                users = users.OrderBy(x => x.LastName).ThenBy(x => x.FirstName);
                // "All Users" with value 0 always comes first, followed by users sorted by last
                // name, then first name.
                response.Users.Add(new ReportDataValuesItem { Value = "0", Caption = "All Users" });
                response.Users.AddRange(users.Select(x => new ReportDataValuesItem { Value = x.Id.ToString(), Caption = string.Format("{0}, {1}", x.LastName, x.FirstName) }).ToList());

                response.Success = true;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the exception message is passed back in Msg.
                response.Success = false;
                response.Msg = ex.Message;
            }

            var json = _serializer.SerializeToString(response);
            return _unicodeConverter.Decode(json);
        }
        /// <summary>
        /// Lists the projects the user may see in the department, after an "All Projects" entry
        /// with value 0. That 0 is the same value the report methods treat as all projects.
        /// </summary>
        public string GetProjects(int deptId, int userId)
        {
            var response = new ReportProjectsResponse { Projects = new List<ReportDataValuesItem>() };
            try
            {
                var projects = _projectManager.GetAllowedProjects(deptId, userId);
                projects = projects.OrderBy(x => x.ProjName);
                response.Projects.Add(new ReportDataValuesItem { Value = "0", Caption = "All Projects" });
                response.Projects.AddRange(projects.Select(x => new ReportDataValuesItem { Value = x.Id.ToString(), Caption = x.ProjName }).ToList());

                response.Success = true;
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        public string DeleteReport(int rptId, 
                                    int userId,
                                    string securityInfo = null)
        {
            var response = new DeleteReportResponse();
            try
            {
                // The lookup is restricted to the owner, so another user's report id behaves like
                // a missing one.
                var report = _crViewManager.GetCollection(x => x.Id == rptId && x.UserId == userId).FirstOrDefault();
                if (report != null)
                {
                    _crViewManager.GetViewItems(report);
                    var entityCode = report.CrViewItems.FirstOrDefault(x => x.ParamName == "EntityCode");
                    if (CheckSecurity(entityCode?.ParamValue, securityInfo))
                    {
                        // The report row is removed before its items are deleted by id.
                        _crViewManager.Remove(report);
                        _crViewManager.DeleteViewItems(rptId);
                        response.Success = true;
                    }
                    else
                    {
                        response.Success = false;
                    }
                }
                else
                {
                    response.Success = false;
                }
            }
            catch (Exception)
            {
                response.Success = false;
            }
            return _serializer.SerializeToString(response);
        }

        /// <summary>
        /// Callers can fill the returned object and pass it in SaveReport's sortBy array, whose
        /// elements are cast to SortByObject.
        /// </summary>
        public SortByObject GetSortbyObject()
        {
            return new SortByObject();
        }

        /// <summary>
        /// Returns a page of log entries restricted to the user's allowed projects, along with the
        /// total count and the request's filtering and order echoed back.
        /// </summary>
        public string GetErrorLogs(string jsonRequest, int userId, int projId, int deptId, string securityInfo = null)
        {
            var seriliazer = new JsonSerializer<ErrorLogResponse>();
            var response = new ErrorLogResponse { Data = new List<ErrorLogItem>() };
            // Deserialization runs before the try, so an exception thrown here reaches the caller
            // instead of becoming a failed response.
            var request = new JsonSerializer<GetErrorLogRequest>().DeserializeFromString(jsonRequest);

            try
            {
                if (request.Filtering != null)
                {
                    IPagingParams pagingParams = null;
                    // Without Length, no paging parameters are passed and the whole filtered set
                    // is requested.
                    if (request.Length != null)
                    {
                        pagingParams = _pagingParamsFactory.CreatePagingParam(request.Start, request.Length);
                    }

                    var expression = CreateDblogFilterExpression(request.Filtering, deptId, userId);
                    // Entries are always ordered by DateCreated; any order in the request is only
                    // echoed back.
                    var sortingParams = _sortingParamsFactory.CreateSortingParams<DbLog>(x => x.DateCreated, false);

                    var domainEntitiesList = _dbLogManager
                        .GetCollection(expression, pagingParams, sortingParams)
                        .ToList();

                    // Counted with the same expression and no paging, so the count covers all
                    // matching rows, not just this page.
                    var recordsTotal = _dbLogManager.Count(expression);

                    response.Data = _mapper.Map<IEnumerable<DbLog>, IEnumerable<ErrorLogItem>>(domainEntitiesList);
                    response.Filtering = request.Filtering;
                    response.Order = request.Order;
                    response.Recordstotal = recordsTotal;
                    // Both totals are the filtered count, so they are always equal.
                    response.Recordsfiltered = recordsTotal;
                    response.Reportname = "Error log report";
                    response.Reportdate = DateTime.Now;
                    response.Success = true;
                }
                else
                {
                    // Thrown inside the try, so a request without filtering gives Success false
                    // with this text in Msg.
                    throw new Exception("Incorrect filtering");
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Msg = ex.Message;
            }

            return seriliazer.SerializeToString(response);
        }

        /// <summary>
        /// Builds dblog =&gt; body, where every part is combined with And. The project part is
        /// always present, so an empty filter still limits rows to allowed projects.
        /// </summary>
        private Expression<Func<DbLog, bool>> CreateDblogFilterExpression(ErrorLogFiltering filtering, int deptId, int userId)
        {
            Expression body;

            // Properties are bound by name, so renaming one on DbLog makes Expression.Property
            // throw here.
            var pe = Expression.Parameter(typeof(DbLog), "dblog");
            var projectIdProperty = Expression.Property(pe, "ProjectId");
            var dateCreatedProperty = Expression.Property(pe, "DateCreated");
            var severityProperty = Expression.Property(pe, "SeverityCode");
            var userIdProperty = Expression.Property(pe, "UserId");

            if (filtering.Projectid != 0)
            {
                // A specific project must be one the user is allowed; otherwise the call fails
                // with an exception.
                if (!_projectManager.GetAllowedProjects(deptId, userId).Any(project => project.Id == filtering.Projectid))
                {
                    throw new Exception("Project is not allowed");
                }

                body = Expression.Equal(projectIdProperty, Expression.Constant(filtering.Projectid));
            }
            else
            {
                // Folds the allowed projects into one OR chain: ids 3 and 7 give ProjectId == 3 |
                // ProjectId == 7. With no allowed projects the seed null survives and triggers the
                // exception below.
                var allowedProjectsExp = _projectManager
                                    .GetAllowedProjects(deptId, userId)
                                    .Aggregate((Expression)null, (current, project) =>
                                                                    current != null
                                                                    ? Expression.Or(current, Expression.Equal(projectIdProperty, Expression.Constant(project.Id)))
                                                                    : Expression.Equal(projectIdProperty, Expression.Constant(project.Id)));

                if (allowedProjectsExp == null)
                {
                    throw new Exception("Not found any allowed projects");
                }

                body = allowedProjectsExp;
            }

            // Each bound applies only if it is present and parses; an unparseable date is ignored,
            // not rejected. Both bounds are inclusive.
            if (filtering.Date != null)
            {
                DateTime startDate;
                if (!string.IsNullOrWhiteSpace(filtering.Date.Startdate) && DateTime.TryParse(filtering.Date.Startdate, out startDate))
                {
                    // Expression.And on boolean operands is a logical AND that evaluates both
                    // sides.
                    body = Expression.And(body, Expression.GreaterThanOrEqual(dateCreatedProperty, Expression.Constant(startDate)));
                }

                DateTime endDate;
                if (!string.IsNullOrWhiteSpace(filtering.Date.Enddate) && DateTime.TryParse(filtering.Date.Enddate, out endDate))
                {
                    body = Expression.And(body, Expression.LessThanOrEqual(dateCreatedProperty, Expression.Constant(endDate)));
                }
            }

            if (!string.IsNullOrWhiteSpace(filtering.Severitycode))
            {
                // "ldap" in any case matches both LDAP severity codes; any other code must match
                // exactly.
                if (filtering.Severitycode.ToLower() == "ldap")
                {
                    var ldapInfo = Expression.Equal(severityProperty, Expression.Constant("LDAP-Info"));
                    var ldapError = Expression.Equal(severityProperty, Expression.Constant("LDAP-Error"));
                    body = Expression.And(body, Expression.Or(ldapInfo, ldapError));
                }
                else
                {
                    body = Expression.And(body, Expression.Equal(severityProperty, Expression.Constant(filtering.Severitycode)));
                }
            }

            // A Userid of 0 means no user filter. With projects 3 and 7, "LDAP" and user 5, the
            // result is ((P == 3 | P == 7) & (S == "LDAP-Info" | S == "LDAP-Error")) & U == 5.
            if (filtering.Userid != 0)
            {
                body = Expression.And(body, Expression.Equal(userIdProperty, Expression.Constant(filtering.Userid)));
            }

            return Expression.Lambda<Func<DbLog, bool>>(body, pe);
        }
    }
}
