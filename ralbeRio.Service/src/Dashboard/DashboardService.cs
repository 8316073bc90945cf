/*
 * Serves the dashboard HTTP endpoints: building dashboards, rendering chart definitions and data,
 * drilldown grids, printing, PNG export, and publishing charts under a public token. Each chart is
 * a gallery item whose SQL carries placeholder tokens. ProcessChart builds the selector list and
 * optionally the data, and ProcessDataForChart fills the tokens from the caller's selector values
 * and shapes the rows into pie or multi-series data. Dashboard endpoints read project, department
 * and user from the request context. The shared-chart endpoints look up an active token first,
 * then overwrite that context with the chart creator's roles, user and project, so every later
 * access check and query runs as the creator. HasAccess gates every chart by its security
 * expression.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Dashboard;
using ralbeRio.Service.Entity.Dashboard.Response;
using ralbeRio.Service.Entity.UI.Config.Dashboard;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.PrintPageModels;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using ServiceStack.Common.Web;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace ralbeRio.Service.Dashboard
{
    /// <summary>
    /// Request service whose public Get/Post/Patch/Delete overloads are chosen by request DTO type;
    /// most wrap their work in the base ExecuteRequest, while the shared-chart viewer endpoints
    /// call managers directly.
    /// </summary>
    public class DashboardService : SecureRequestServiceBase
    {
        /// <summary>
        /// Per-request context shared with the base class; the shared-chart endpoints assign Roles,
        /// UserId, ProjId and sometimes DeptId on it, and every helper below (HasAccess, selectors,
        /// filters) reads those values afterwards.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDashboardPageManager _dashboardPageManager;
        private readonly IGalleryItemManager _galleryItemManager;
        private readonly ISecurityProvider _securityProvider;
        private readonly IFilterManager _filterManager;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly ISharedChartManager _sharedChartManager;
        private readonly IMembershipManager _membershipManager;
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// Maps stored SharedChart entities to response DTOs for the share listing endpoint.
        /// </summary>
        private readonly IDtoMapper _mapper;

        /// <summary>
        /// Passes the security, context, notification and caching dependencies to the base class
        /// and keeps the remaining managers for the handlers below.
        /// </summary>
        public DashboardService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IDashboardPageManager dashboardPageManager, IGalleryItemManager galleryItemManager,
            ISecurityProvider securityProvider, IFilterManager filterManager, IUnicodeConverter unicodeConverter, 
            ISharedChartManager sharedChartManager, IMembershipManager membershipManager, IPreferenceManager preferenceManager,
            IDtoMapper mapper)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _dashboardPageManager = dashboardPageManager;
            _galleryItemManager = galleryItemManager;
            _securityProvider = securityProvider;
            _filterManager = filterManager;
            _unicodeConverter = unicodeConverter;
            _sharedChartManager = sharedChartManager;
            _membershipManager = membershipManager;
            _preferenceManager = preferenceManager;
            _mapper = mapper;
        }

        /// <summary>
        /// Publishes an existing dashboard page item as a shared chart and returns the token that
        /// the anonymous shared-chart endpoints below use to find it.
        /// </summary>
        public Entity.Dashboard.SharedChart.Response.DashboardSharedChartPublishResponse
            Post(Entity.Dashboard.SharedChart.DashboardSharedChartPublishPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Publishing, listing, patching and deleting shared charts all require Add access
                // on the ShareCharts entity.
                _securityProvider.CheckAccess(AccessType.Add, EntityCode.ShareCharts);
                var sharedChart = _sharedChartManager.ShareChart(r.PageItemId);
                // A null result from ShareChart aborts with a generic exception rather than
                // returning an empty token.
                if (sharedChart == null)
                    throw new Exception("Unable to share the chart");
                return new Entity.Dashboard.SharedChart.Response.DashboardSharedChartPublishResponse
                {
                    Token = sharedChart.Token
                };
            });
        }


        /// <summary>
        /// Column layout for the drilldown grid of a shared chart, built from the filter values
        /// frozen in the shared chart's ChartParameters rather than from request values.
        /// </summary>
        public Entity.Dashboard.Response.DashboardDrillDownDefinitionResponse
            Get(Entity.Dashboard.SharedChart.DashboardSharedChartDrilldownConfigGetRequest request)
        {
            // Only an active shared chart with this token is used; the first match wins if several
            // exist.
            var sharedChart = _sharedChartManager.GetCollection(
                    x => x.Token == request.Token && x.IsActive)
                .FirstOrDefault();
            // A missing chart, an inactive one, or one without stored parameters all give the same
            // message, so the caller cannot tell them apart.
            if (sharedChart?.ChartParameters == null)
                throw new Exception("This chart does not exist or is not available at this moment");

            // Switches the request context to the chart creator before any access check: a null
            // CreatedBy becomes 0 for the role lookup but -1 for UserId, and ProjId is taken from
            // the shared chart.
            _requestContext.Roles = _membershipManager.GetRoles(sharedChart.CreatedBy ?? 0, sharedChart.ProjectId);
            _requestContext.UserId = sharedChart.CreatedBy ?? -1;
            _requestContext.ProjId = sharedChart.ProjectId;

            // The gallery item is checked with HasAccess against the creator's roles just
            // installed, so a creator who loses access also stops the shared view.
            var chart = _galleryItemManager.Get(sharedChart.GalleryItemId);
            if (chart == null || !HasAccess(chart.SecurityEntity))
                throw new Exception("This chart does not exist or is not available at this moment");

            // Behavior is a semicolon list of key=value options; ReplaceSqlTokens receives it
            // parsed into a dictionary.
            var behavior = ParseBehavior(chart.Behavior);
            
            // Substitutes filter, parameter, date, folder, release and configuration tokens into
            // the drilldown SQL, using the values stored when the chart was shared.
            string sql = _galleryItemManager.ReplaceSqlTokens(chart.DrillDownSQL, chart.EntityCode,
                sharedChart.ChartParameters.FilterId,
                sharedChart.ChartParameters.ParamValue,   sharedChart.ChartParameters.DateBegin, sharedChart.ChartParameters.DateEnd,
                sharedChart.ChartParameters.FolderId, sharedChart.ChartParameters.ReleaseId, sharedChart.ChartParameters.ConfigId, behavior);

            // At schema time no category has been clicked, so the quoted category placeholder
            // becomes an empty string literal and the query can still be run to read its columns.
            if (sql.Contains("'&Category'"))
                sql = sql.Replace("'&Category'", "''");

            // Each schema entry is a column name and its CLR type; DateTime columns get the date
            // field type and every other type is treated as text.
            var schema = _galleryItemManager.GetDrillDownSchema(sql, chart.ConnectionString)
                .Select(x => new DashboardDrillDownColumn()
                {
                    Name = x.Key,
                    Caption = SplitCamelCase(x.Key),
                    Type = x.Value == typeof(DateTime) ? FieldTypes.DateField.ToString() : FieldTypes.TextField.ToString(),
                    Width = GetColWidth(x)
                })
                .ToList();

            // The last column is always widened to 400 after GetColWidth, whatever its type; an
            // empty schema is left untouched.
            if (schema.Any())
            {
                schema.Last().Width = 400;
            }

            return new DashboardDrillDownDefinitionResponse()
            {
                Columns = schema
            };
        }

        /// <summary>
        /// Rows behind the clicked category of a shared chart, using the stored filter values and
        /// the request's SelectedCategory.
        /// </summary>
        public Entity.Dashboard.Response.DashboardDrillDownDataResponse
            Get(Entity.Dashboard.SharedChart.DashboardSharedChartDrilldownDataGetRequest request)
        {
            var sharedChart = _sharedChartManager.GetCollection(
                  x => x.Token == request.Token && x.IsActive)
              .FirstOrDefault();
            if (sharedChart?.ChartParameters == null)
                throw new Exception("This chart does not exist or is not available at this moment");

            // Same impersonation as the drilldown definition: the following access check and query
            // run with the creator's roles, user and project.
            _requestContext.Roles = _membershipManager.GetRoles(sharedChart.CreatedBy ?? 0, sharedChart.ProjectId);
            _requestContext.UserId = sharedChart.CreatedBy ?? -1;
            _requestContext.ProjId = sharedChart.ProjectId;

            var chart = _galleryItemManager.Get(sharedChart.GalleryItemId);
            if (chart == null || !HasAccess(chart.SecurityEntity))
                throw new Exception("This chart does not exist or is not available at this moment");

            var behavior = ParseBehavior(chart.Behavior);
            
            // GetDrillDownData receives the raw drilldown SQL together with every token value and
            // performs the substitution itself, unlike the schema path, which substitutes first.
            var items = _galleryItemManager
                .GetDrillDownData(chart.DrillDownSQL, chart.EntityCode,
                    sharedChart.ChartParameters.FilterId,
                    sharedChart.ChartParameters.ParamValue, sharedChart.ChartParameters.DateBegin, sharedChart.ChartParameters.DateEnd,
                    sharedChart.ChartParameters.FolderId, sharedChart.ChartParameters.ReleaseId, sharedChart.ChartParameters.ConfigId, behavior,
                    request.SelectedCategory, chart.ConnectionString)
                .ToList();

            // Rebuilds every row with each value converted to text and passed through the Unicode
            // decoder, so all cells reach the client as decoded strings whatever the column type
            // was.
            var decodedItems = new List<Dictionary<string, object>>();
            foreach (var item in items)
            {
                var decodedItem = new Dictionary<string, object>();
                foreach (var pair in item)
                {
                    decodedItem.Add(pair.Key, _unicodeConverter.Decode(pair.Value.ToString()));
                }
                decodedItems.Add(decodedItem);
            }

            // Count and Total are both the number of decoded rows; no paging is applied.
            items = decodedItems;
            
            return new DashboardDrillDownDataResponse
            {
                Metadata = new CollectionResponseMetadata
                {
                    ResultSet = new ResultSetMetadata
                    {
                        Count = items.Count,
                        Total = items.Count
                    }
                },
                Results = items
            };
        }

        /// <summary>
        /// Full chart definition for a shared chart, built as a preview with page item 0 and always
        /// including data.
        /// </summary>
        public Entity.Dashboard.Response.DashboardChartResponse
            Get(Entity.Dashboard.SharedChart.DashboardSharedChartConfigGetRequest request)
        {
            var sharedChart = _sharedChartManager.GetCollection(
                    x => x.Token == request.Token && x.IsActive)
                .FirstOrDefault();
            if (sharedChart?.ChartParameters == null)
                throw new Exception("This chart does not exist or is not available at this moment");

            _requestContext.Roles = _membershipManager.GetRoles(sharedChart.CreatedBy ?? 0, sharedChart.ProjectId);
            _requestContext.UserId = sharedChart.CreatedBy ?? -1;
            _requestContext.ProjId = sharedChart.ProjectId;
            // Unlike the drilldown endpoints, this one also sets DeptId, which the filter selector
            // later reads from the context.
            _requestContext.DeptId = sharedChart.DeptId;

            var chart = _galleryItemManager.Get(sharedChart.GalleryItemId);
            if (chart == null || !HasAccess(chart.SecurityEntity))
                throw new Exception("This chart does not exist or is not available at this moment");

            // Each view increments AccessCount and stamps LastAccess with local server time before
            // the chart is built.
            sharedChart.AccessCount++;
            sharedChart.LastAccess = DateTime.Now;
            _sharedChartManager.Update(sharedChart);

            // Page item id 0 keeps ProcessDataForChart from saving these selector values as a page
            // item's last state; the loadData argument is omitted and the Data property is not
            // filled.
            var response = ProcessChart(
                chart, 0,
                sharedChart.ChartParameters.FilterId,
                sharedChart.ChartParameters.ParamValue, sharedChart.ChartParameters.ShowValues,
                sharedChart.ChartParameters.DateBegin, sharedChart.ChartParameters.DateEnd, sharedChart.ChartParameters.FolderId, sharedChart.ChartParameters.ReleaseId, sharedChart.ChartParameters.ConfigId);

            // Drilldown is switched off for shared viewers even when the chart has drilldown SQL;
            // HasPrint keeps the value ProcessChart gave it.
            response.HasDrilldown = false;

            // A caption set on the shared chart overrides the gallery item's caption; null keeps
            // the original title.
            if (sharedChart.ChartCaption != null)
                response.Title = sharedChart.ChartCaption;

            // Every selector keeps only its selected values, so a shared viewer sees the frozen
            // choice instead of the full option list; selectors with null Values stay null.
            var selectors = new List<DashboardSelector>();
            foreach (var selector in response.Selectors)
            {
                selector.Values = selector.Values?.Where(x => x.Selected).ToList();
                selectors.Add(selector);
            }

            response.Selectors = selectors;

            return response;
        }

        /// <summary>
        /// Chart series for a shared chart, computed from the stored parameters with page item 0 so
        /// nothing is saved back.
        /// </summary>
        public Entity.Dashboard.Response.DashboardChartDataResponse
            Get(Entity.Dashboard.SharedChart.DashboardSharedChartDataGetRequest request)
        {
            var sharedChart = _sharedChartManager.GetCollection(
                    x => x.Token == request.Token && x.IsActive)
                .FirstOrDefault();
            if (sharedChart?.ChartParameters == null)
                throw new Exception("This chart does not exist or is not available at this moment");

            // The gallery item is fetched before the context switch, but the access check that
            // follows still runs after the creator's roles are installed.
            var chart = _galleryItemManager.Get(sharedChart.GalleryItemId);
            
            _requestContext.Roles = _membershipManager.GetRoles(sharedChart.CreatedBy ?? 0, sharedChart.ProjectId);
            _requestContext.UserId = sharedChart.CreatedBy ?? -1;
            _requestContext.ProjId = sharedChart.ProjectId;
            _requestContext.DeptId = sharedChart.DeptId;

            if (chart == null || !HasAccess(chart.SecurityEntity))
                throw new Exception("This chart does not exist or is not available at this moment");

            return ProcessDataForChart(0, chart,
                sharedChart.ChartParameters.FilterId,
                sharedChart.ChartParameters.ParamValue, sharedChart.ChartParameters.ShowValues,
                sharedChart.ChartParameters.DateBegin, sharedChart.ChartParameters.DateEnd, sharedChart.ChartParameters.FolderId, sharedChart.ChartParameters.ReleaseId, sharedChart.ChartParameters.ConfigId);

        }
        
        /// <summary>
        /// Deletes a share, but only one created by the current user in the current project; other
        /// users' tokens are reported as not found.
        /// </summary>
        public void Delete(Entity.Dashboard.SharedChart.DashboardSharedChartDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _securityProvider.CheckAccess(AccessType.Add, EntityCode.ShareCharts);

                var projectId = _requestContext.ProjId;
                var userId = _requestContext.UserId;
                // The lookup ignores IsActive, so inactive shares can still be deleted.
                var sharedChart = _sharedChartManager.GetCollection(
                    x => x.Token == r.Token && x.ProjectId == projectId && x.CreatedBy == userId)
                    .FirstOrDefault();

                if (sharedChart == null)
                    throw new Exception("This chart does not exist or is not available at this moment");

                // Remove takes the loaded entity, so the lookup above doubles as the ownership
                // check.
                _sharedChartManager.Remove(sharedChart);
            });
        }

        /// <summary>
        /// Lists every share the current user created in the current project, active or not.
        /// </summary>
        public CollectionResponseBase<Entity.Dashboard.SharedChart.Response.DashboardSharedChartResponse>
            Get(Entity.Dashboard.SharedChart.DashboardSharedChartGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                _securityProvider.CheckAccess(AccessType.Add, EntityCode.ShareCharts);

                var projectId = _requestContext.ProjId;
                var userId = _requestContext.UserId;

                var charts = _sharedChartManager.GetCollection(
                        x => x.CreatedBy == userId && x.ProjectId == projectId)
                    .ToList();

                // The list is mapped with the full count as total; the second argument is passed
                // as null.
                return _mapper.MapToResponse<Entity.Dashboard.SharedChart.Response.DashboardSharedChartResponse, SharedChart>(charts, null, charts.Count);
            });
        }

        /// <summary>
        /// Partial update of a share owned by the current user in the current project; only fields
        /// supplied in the request change.
        /// </summary>
        public void Patch(Entity.Dashboard.SharedChart.DashboardSharedChartPatchRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _securityProvider.CheckAccess(AccessType.Add, EntityCode.ShareCharts);

                var projectId = _requestContext.ProjId;
                var userId = _requestContext.UserId;
                var sharedChart = _sharedChartManager.GetCollection(
                    x => x.Token == r.Token && x.ProjectId == projectId && x.CreatedBy == userId)
                    .FirstOrDefault();

                if (sharedChart == null)
                    throw new Exception("This chart does not exist or is not available at this moment");
                // IsActive is nullable, so an absent value leaves the share's activation as it is;
                // sending false turns off every token-based endpoint for it.
                if (r.IsActive.HasValue)
                    sharedChart.IsActive = r.IsActive.Value;
                // Null keeps the caption; an empty string is stored and then replaces the title in
                // the shared view.
                if (r.ChartCaption != null)
                    sharedChart.ChartCaption = r.ChartCaption;

                _sharedChartManager.Update(sharedChart);
            });
        }

        /// <summary>
        /// PNG export for an anonymous shared viewer: the token only has to name an active share
        /// with parameters, and the image itself comes from the client-supplied data URL.
        /// </summary>
        public object Post(Entity.Dashboard.DashboardSharedChartBase64ToImagePostRequest request)
        {
            var chart = _sharedChartManager.GetCollection(
                    x => x.Token == request.Token && x.IsActive)
                .FirstOrDefault();
            if (chart?.ChartParameters == null)
                throw new Exception("This chart does not exist or is not available at this moment");
            return ConvertBase64ToImage(request.Base64, request.FileName);
        }

        /// <summary>
        /// PNG export for signed-in users; result stays null if ExecuteRequest does not run the
        /// delegate.
        /// </summary>
        public object Post(Entity.Dashboard.DashboardBase64ToImagePostRequest request)
        {
            object result = null;
            ExecuteRequest(request, r =>
            {
                result = ConvertBase64ToImage(r.Base64, r.FileName);
            });
            return result;
        }

        /// <summary>
        /// Turns a browser data URL into a PNG download. The payload after the first comma is
        /// base64-decoded, loaded with System.Drawing, and re-encoded as PNG whatever its original
        /// format.
        /// </summary>
        private static object ConvertBase64ToImage(string base64String, string fileName)
        {
            // The regex takes everything after "data:image/<type>," as the base64 payload; the
            // declared type is matched but not used.
            var base64Bytes = Convert.FromBase64String(Regex.Match(base64String, @"data:image/(?<type>.+?),(?<data>.+)").Groups["data"].Value);
            using (var ms = new MemoryStream(base64Bytes, 0, base64Bytes.Length))
            {
                using (var ms2 = new MemoryStream())
                {
                    // Image.FromStream throws on bytes it cannot decode as an image.
                    var image = Image.FromStream(ms);
                    image.Save(ms2, System.Drawing.Imaging.ImageFormat.Png);

                    // The PNG bytes are copied into a fresh stream that is not disposed here,
                    // because ms2 is disposed when the using block ends while HttpResult still
                    // needs its content.
                    var stream = new MemoryStream();
                    ms2.WriteTo(stream);
                    // The name is percent-encoded into the RFC 5987 filename* form with ".png"
                    // appended, so a name like "Sales Q1" downloads as "Sales%20Q1.png".
                    return new HttpResult(stream, "image/png")
                    {
                        Options =
                        {
                            { "Content-Disposition", $"attachment; filename*=UTF-8''{Uri.EscapeDataString(fileName)}.png" }
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Builds the named dashboard for the current project, department and user, returning one
        /// chart definition per visible page item.
        /// </summary>
        public DashboardDefinitionResponse
            Get(
            Entity.Dashboard.DashboardDefinitionGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    // The manager resolves the page by name and context; a null page yields an
                    // empty definition with no Charts list.
                    var dashboardPage = _dashboardPageManager.GetDashboardByName(r.DashboardName, projId, deptId, userId);

                    if (dashboardPage == null)
                        return new DashboardDefinitionResponse();

                    // A page with UserId 0 is cloned for the current user first, so the page items
                    // read next, and any later saved selector state, belong to the user's own
                    // copy.
                    if (dashboardPage.UserId == 0)
                    {
                        dashboardPage = _dashboardPageManager.CloneDashboard(dashboardPage, projId, deptId, userId);
                    }

                    // The page items carry each chart's last saved filter, parameter, dates,
                    // folder, release and configuration, which seed the charts below.
                    var pageItems = _dashboardPageManager.GetDashboardPageItems(r.DashboardName, dashboardPage.Id).ToList();
                    
                    // Candidate charts are the department and project gallery items that pass
                    // HasAccess and are named by some page item; the query stays lazy and is
                    // re-run for each page item lookup.
                    var charts = _galleryItemManager.GetGalleryItemsByDeptIdAndProjId(deptId, projId)
                        .Where(c => HasAccess(c.SecurityEntity))
                        .Where(c => pageItems.Any(p => p.GalleryItemName == c.GalleryItemName));

                    return
                        new DashboardDefinitionResponse
                        {
                            Charts = pageItems
                            .Select(p =>
                            {
                                // Page items are matched to gallery items by name, not id, so the
                                // first accessible item with that name is used.
                                var gItem = charts.FirstOrDefault(c => c.GalleryItemName == p.GalleryItemName);
                                // Missing, inaccessible or inactive charts become null and are
                                // filtered out, so the response can hold fewer charts than the
                                // page has items.
                                if (gItem != null && gItem.IsActive)
                                    return ProcessChart(gItem, p.Id, p.LastFilterId, p.LastParamValue, p.ShowValues, p.LastDateBegin, p.LastDateEnd, p.LastFolderId, p.LastReleaseId, p.LastConfigId, r.LoadData);
                                return null;
                            })
                            .Where(x => x != null)
                            .ToList()
                        };
                });
        }

        /// <summary>
        /// Definition of one dashboard chart, with selector values taken from the request rather
        /// than from the page item's saved state.
        /// </summary>
        public DashboardChartResponse
            Get(
            Entity.Dashboard.DashboardChartDefinitionGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    // A missing or inaccessible chart returns an empty response instead of an
                    // error.
                    var chart = _dashboardPageManager.GetChartByPageItemId(r.PageItemId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardChartResponse();

                    // The request property is named ConfgiId; it feeds the configuration selector
                    // and token.
                    return ProcessChart(chart, r.PageItemId, r.FilterId, r.ParamValue, r.ShowValues,
                        r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfgiId, r.LoadData);
                });
        }

        /// <summary>
        /// Preview of a gallery item outside any dashboard: page item 0 means nothing is saved as
        /// last state.
        /// </summary>
        public DashboardChartResponse
            Get(
            Entity.Dashboard.DashboardChartPreviewGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _galleryItemManager.Get(r.ChartId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardChartResponse();

                    return ProcessChart(chart, 0, r.FilterId, r.ParamValue, r.ShowValues, r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfigId, r.LoadData);
                });
        }

        /// <summary>
        /// Chart data for a dashboard page item; because the page item id is non-zero, these
        /// selector values are saved as the item's last state.
        /// </summary>
        public DashboardChartDataResponse
            Get(
            Entity.Dashboard.DashboardChartDataGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    // The chart is looked up by request.PageItemId, the same object the delegate
                    // receives as r.
                    var chart = _dashboardPageManager.GetChartByPageItemId(request.PageItemId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardChartDataResponse();

                    return ProcessDataForChart(r.PageItemId, chart, r.FilterId, r.ParamValue, r.ShowValues, r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfigId);
                });
        }

        /// <summary>
        /// Data for a chart preview; page item 0 skips saving selector state.
        /// </summary>
        public DashboardChartDataResponse
            Get(
            Entity.Dashboard.DashboardChartPreviewDataGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _galleryItemManager.Get(r.ChartId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardChartDataResponse();

                    return ProcessDataForChart(0, chart, r.FilterId, r.ParamValue, r.ShowValues, r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfigId);
                });
        }

        /// <summary>
        /// Drilldown rows for a dashboard page item, filtered by the clicked category and the
        /// request's selector values.
        /// </summary>
        public DashboardDrillDownDataResponse
            Get(
            Entity.Dashboard.DashboardDrillDownDataGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _dashboardPageManager.GetChartByPageItemId(request.PageItemId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardDrillDownDataResponse();

                    var behavior = ParseBehavior(chart.Behavior);
                    
                    // The raw drilldown SQL and all token values go to GetDrillDownData, which
                    // applies the substitution.
                    var items = _galleryItemManager.GetDrillDownData(
                        chart.DrillDownSQL, chart.EntityCode, r.FilterId, r.ParamValue, r.DateBegin, r.DateEnd,
                        r.FolderId, r.ReleaseId, r.ConfigId, behavior, r.SelectedCategory, chart.ConnectionString).ToList();
                    
                    // Same decoding as the shared drilldown: each cell becomes a decoded string.
                    var decodedItems = new List<Dictionary<string, object>>();
                    foreach (var item in items)
                    {
                        var decodedItem = new Dictionary<string, object>();
                        foreach (var pair in item)
                        {
                            decodedItem.Add(pair.Key, _unicodeConverter.Decode(pair.Value.ToString()));
                        }
                        decodedItems.Add(decodedItem);
                    }

                    items = decodedItems;
                    
                    return new DashboardDrillDownDataResponse
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata
                            {
                                Count = items.Count,
                                Total = items.Count
                            }
                        },
                        Results = items
                    };

                });
        }

        /// <summary>
        /// Drilldown rows for a chart preview, identified by gallery item id instead of page item.
        /// </summary>
        public DashboardDrillDownDataResponse
            Get(
            Entity.Dashboard.DashboardDrillDownPreviewDataGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _galleryItemManager.Get(r.ChartId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardDrillDownDataResponse();

                    var behavior = ParseBehavior(chart.Behavior);
                  
                    var items = _galleryItemManager.GetDrillDownData(
                        chart.DrillDownSQL, chart.EntityCode, r.FilterId, r.ParamValue, r.DateBegin, r.DateEnd,
                        r.FolderId, r.ReleaseId, r.ConfigId, behavior, r.SelectedCategory, chart.ConnectionString).ToList();

                    var decodedItems = new List<Dictionary<string, object>>();
                    foreach (var item in items)
                    {
                        var decodedItem = new Dictionary<string, object>();
                        foreach (var pair in item)
                        {
                            decodedItem.Add(pair.Key, _unicodeConverter.Decode(pair.Value.ToString()));
                        }
                        decodedItems.Add(decodedItem);
                    }

                    items = decodedItems;
                    
                    return new DashboardDrillDownDataResponse
                           {
                               Metadata = new CollectionResponseMetadata
                                          {
                                              ResultSet = new ResultSetMetadata
                                                          {
                                                              Count = items.Count,
                                                              Total = items.Count
                                                          }
                                          },
                               Results = items
                           };

                });
        }

        /// <summary>
        /// Column layout for a dashboard page item's drilldown grid.
        /// </summary>
        public DashboardDrillDownDefinitionResponse
            Get(
            Entity.Dashboard.DashboardDrillDownDefinitionGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _dashboardPageManager.GetChartByPageItemId(r.PageItemId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardDrillDownDefinitionResponse();

                    var behavior = ParseBehavior(chart.Behavior);
                    
                    var sql = _galleryItemManager.ReplaceSqlTokens(chart.DrillDownSQL, chart.EntityCode,
                        r.FilterId, r.ParamValue, r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfigId, behavior);
                    // The category placeholder is replaced unconditionally here; if it is absent,
                    // Replace simply returns the same text.
                    sql = sql.Replace("'&Category'", "''");

                    // A column named "options" is left out of the grid here, while the preview and
                    // shared variants keep every column.
                    var schema = _galleryItemManager.GetDrillDownSchema(sql, chart.ConnectionString)
                        .Where(x => x.Key != "options")
                        .Select(x => new DashboardDrillDownColumn()
                        {
                            Name = x.Key,
                            Caption = SplitCamelCase(x.Key),
                            Type = x.Value == typeof(DateTime) ? FieldTypes.DateField.ToString() : FieldTypes.TextField.ToString(),
                            Width = GetColWidth(x)
                        })
                        .ToList();

                    // The final column is forced to width 400 after per-type widths are set.
                    if (schema.Any())
                    {
                        schema.Last().Width = 400;
                    }

                    return new DashboardDrillDownDefinitionResponse()
                    {
                        Columns = schema
                    };

                });
        }

        /// <summary>
        /// Column layout for a preview drilldown; unlike the page item variant, an "options" column
        /// is kept.
        /// </summary>
        public DashboardDrillDownDefinitionResponse
            Get(
            Entity.Dashboard.DashboardDrillDownPreviewGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var chart = _galleryItemManager.Get(r.ChartId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardDrillDownDefinitionResponse();

                    var behavior = ParseBehavior(chart.Behavior);
                    
                    var sql = _galleryItemManager.ReplaceSqlTokens(chart.DrillDownSQL, chart.EntityCode,
                        r.FilterId, r.ParamValue, r.DateBegin, r.DateEnd, r.FolderId, r.ReleaseId, r.ConfigId, behavior);
                    sql = sql.Replace("'&Category'", "''");
                    
                    var schema = _galleryItemManager.GetDrillDownSchema(sql, chart.ConnectionString)
                        .Select(x => new DashboardDrillDownColumn()
                        {
                            Name = x.Key,
                            Caption = SplitCamelCase(x.Key),
                            Type = x.Value == typeof(DateTime) ? FieldTypes.DateField.ToString() : FieldTypes.TextField.ToString(),
                            Width = GetColWidth(x)
                        })
                        .ToList();

                    if (schema.Any())
                    {
                        schema.Last().Width = 400;
                    }

                    return new DashboardDrillDownDefinitionResponse()
                    {
                        Columns = schema
                    };

                });
        }
        

        /// <summary>
        /// Default grid width per column type: DateTime 150, int, double and float 70, and string
        /// and any other type 120.
        /// </summary>
        private int GetColWidth(KeyValuePair<string, Type> col)
        {
            if (col.Value == typeof(DateTime))
                return 150;
            if (col.Value == typeof(int))
                return 70;
            if (col.Value == typeof(double))
                return 70;
            if (col.Value == typeof(float))
                return 70;
            if (col.Value == typeof(string))
                return 120;

            return 120;
        }

        /// <summary>
        /// Adds a gallery item to the named dashboard and returns its definition with data, using
        /// empty selector values.
        /// </summary>
        public
            DashboardChartResponse
            Post(Entity.Dashboard.DashboardAddChartPostRequest request)
        {
            return ExecuteRequest(
                request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    var chart = _galleryItemManager.Get(r.ChartId);
                    if (chart == null || !HasAccess(chart.SecurityEntity))
                        return new DashboardChartResponse();

                    // The new page item id comes from the manager; the chart is then reloaded
                    // through that id so the response describes the page item as stored.
                    var pageItemId = _dashboardPageManager.AddChartToDashboard(r.DashboardName, chart, projId, deptId, userId);

                    chart = _dashboardPageManager.GetChartByPageItemId(pageItemId);
                    // All selector arguments are null and showValues is false, so
                    // ProcessDataForChart records this empty state as the new item's last state.
                    return ProcessChart(chart, pageItemId,null, null, false, null, null, null, null, null, true);
                });
        }

        /// <summary>
        /// Removes a page item from the named dashboard of the current project, department and
        /// user.
        /// </summary>
        public
            void Post(Entity.Dashboard.DashboardRemoveChartPostRequest request)
        {
            ExecuteRequest(
                request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    _dashboardPageManager.RemoveChartFromDashboard(r.DashboardName, r.PageItemId, projId, deptId, userId);
                });
        }

        /// <summary>
        /// Persists the order of the given page items on the named dashboard for the current
        /// context.
        /// </summary>
        public
            void Post(Entity.Dashboard.DashboardSetOrderPostRequest request)
        {
            ExecuteRequest(
                request, r =>
                {
                    var projId = _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    _dashboardPageManager.SaveChartsOrder(r.DashboardName, r.PageItems, projId, deptId, userId);
                });
        }

        /// <summary>
        /// Shares the named dashboard with the listed persons; this needs Add access on
        /// ShareDashboards.
        /// </summary>
        public
            void Post(Entity.Dashboard.DashboardShareToPostRequest request)
        {
            ExecuteRequest(
                request, r =>
                {
                    _securityProvider.CheckAccess(AccessType.Add, EntityCode.ShareDashboards);
                    var projId = _requestContext.ProjId;
                    var deptId = _requestContext.DeptId;
                    var userId = _requestContext.UserId;

                    _dashboardPageManager.ShareTo(r.DashboardName, r.ShareToPersons, userId, projId, deptId);
                });
        }

        /// <summary>
        /// Renders the printable HTML page of a chart's drilldown rows beside a client-supplied
        /// chart picture; the result stays null when the chart is missing or not accessible.
        /// </summary>
        public HttpResult
            Post(Entity.Dashboard.PrintDashboardChartDataPostRequest request)
        {
            HttpResult result = null;
            ExecuteRequest(
                request, r =>
                {
                    var chart = _dashboardPageManager.GetChartByPageItemId(request.PageItemId);
                    if (chart != null && HasAccess(chart.SecurityEntity))
                    {
                        // Print data uses no behavior options and no category, so it covers the
                        // full drilldown for the current selector values.
                        var items = _galleryItemManager.GetDrillDownData(
                            chart.DrillDownSQL,
                            chart.EntityCode,
                            r.FilterId,
                            r.ParamValue,
                            r.DateBegin,
                            r.DateEnd,
                            r.FolderId,
                            r.ReleaseId,
                            r.ConfigId,
                            null,
                            null,
                            chart.ConnectionString).ToList();

                        var decodedItems = new List<Dictionary<string, object>>();
                        foreach (var item in items)
                        {
                            var decodedItem = new Dictionary<string, object>();
                            foreach (var pair in item)
                            {
                                decodedItem.Add(pair.Key, _unicodeConverter.Decode(pair.Value.ToString()));
                            }
                            decodedItems.Add(decodedItem);
                        }

                        items = decodedItems;

                        // The print model carries the gallery item, the client's base64 chart
                        // image and the decoded rows.
                        var model = new GalleryItemPrintModel
                        {
                            Entity = chart,
                            ChartPictureBase64 = r.Base64,
                            ChartDetails = items
                        };

                        // The "PrinterPage" view renders the model as UTF-8 HTML.
                        result = new HttpResult(model)
                        {
                            View = "PrinterPage",
                            ContentType = "text/html; charset=utf-8"
                        };
                    }
                });

            return result;
        }

        /// <summary>
        /// Lists the gallery charts a user may add, for the current department and project,
        /// optionally narrowed by name.
        /// </summary>
        public DashboardChartsListResponse
            Get(
            Entity.Dashboard.DashboardChartsGetRequest request)
        {
            return ExecuteRequest(
                request, r =>
                         {
                             var response = new DashboardChartsListResponse
                                            {
                                                Charts = new List<DashboardChartsListItem>()
                                            };

                             foreach (var chart in _galleryItemManager.GetGalleryItemsByDeptIdAndProjId(_requestContext.DeptId, _requestContext.ProjId, r.Name))
                             {
                                 // Inactive charts and charts failing their security expression
                                 // are skipped.
                                 if (!chart.IsActive || !HasAccess(chart.SecurityEntity))
                                     continue;

                                 // The "TestRunTrend" chart is hidden unless the request names it
                                 // explicitly.
                                 if (chart.GalleryItemName == "TestRunTrend" && chart.GalleryItemName != r.Name)
                                     continue;

                                 // Charts without a category are grouped under "Other", and the
                                 // type is translated to the client chart type name.
                                 response.Charts.Add(
                                     new DashboardChartsListItem
                                     {
                                         Caption = chart.GalleryItemCaption,
                                         Group = chart.Category ?? "Other",
                                         Id = chart.Id,
                                         Name = chart.GalleryItemName,
                                         Type = GetChartType(chart.GalleryItemType)
                                     });
                             }

                             return response;
                         });
        }
        
        /// <summary>
        /// Saves the user's show-inactive preference for the current project; the selector queries
        /// below read it back.
        /// </summary>
        public void Patch(Entity.UI.Config.Dashboard.DashboardShowInactivePostRequest request)
        {
            this.ExecuteRequest(request, r =>
            {
                _preferenceManager.SaveListingShowInactive(EntityCode.DashboardVersion, r.ShowInactive, this._requestContext.UserId, this._requestContext.ProjId);
            });
        }

        /// <summary>
        /// Client configuration flags derived from the current user's Add rights and the saved
        /// show-inactive preference.
        /// </summary>
        public DashboardConfigResponse Get(DashboardConfigGetRequest request)
        {
            return this.ExecuteRequest(request, r =>
            {
                // Add access on ShareDashboards is reported as the right to update other users'
                // dashboards.
                var updateOtherUsersDashboards = this._securityProvider.HasAccess(EntityCode.ShareDashboards, AccessType.Add);
                var allowToShareCharts = this._securityProvider.HasAccess(EntityCode.ShareCharts, AccessType.Add);
                // The releases selector flag depends on Add access to ClientRelease.
                var showReleasesSelector = this._securityProvider.HasAccess(EntityCode.ClientRelease, AccessType.Add);
                var showInactive = this._preferenceManager.GetListingShowInactive(EntityCode.DashboardVersion, this._requestContext.UserId, this._requestContext.ProjId);

                return new DashboardConfigResponse
                {
                    UpdateOtherUsersDashboards = updateOtherUsersDashboards,
                    AllowToShareCharts = allowToShareCharts,
                    ShowReleasesSelector = showReleasesSelector,
                    ShowInactive = showInactive
                };
            });
        }

        /// <summary>
        /// Turns a PascalCase name into a caption by putting a space before each capital letter and
        /// trimming: "DateBegin" gives "Date Begin", and "ID" gives "I D".
        /// </summary>
        private static string SplitCamelCase(string input)
        {
            return Regex.Replace(input, "([A-Z])", " $1", RegexOptions.Compiled).Trim();
        }

        /// <summary>
        /// Builds a chart definition: title, type, drilldown and print flags, and one selector for
        /// each placeholder found in the chart SQL, with data attached only when loadData is true.
        /// Values passed in mark the selected option of each selector.
        /// </summary>
        private DashboardChartResponse ProcessChart
            (ZALNETIA.Common.Domain.GalleryItem chart, int pageItemId, int? filterId, string paramValue, bool? showValues, string dateBegin, string dateEnd, 
            int? folderId, int? releaseId, int? configId, bool loadData = false)
        {
            // ChartId carries the page item id, which is 0 for previews and shared charts.
            var resultChart = new DashboardChartResponse
                              {
                                  ChartId = pageItemId,
                                  Title = chart.GalleryItemCaption,
                                  Selectors = new List<DashboardSelector>(),
                                  HasDrilldown = !string.IsNullOrWhiteSpace(chart.DrillDownSQL),
                                  ExtendAttributes = chart.ExtendAttributes
                              };
            // Printing is offered only where drilldown SQL exists, since the print page shows
            // drilldown rows.
            resultChart.HasPrint = resultChart.HasDrilldown;

            var behavior = ParseBehavior(chart.Behavior);

            // ProcessDataForChart saves the selector state when pageItemId is non-zero, so loading
            // data also persists the current choices.
            if (loadData)
                resultChart.Data = ProcessDataForChart(pageItemId, chart,
                                                           filterId, paramValue, showValues, dateBegin, dateEnd, folderId, releaseId, configId);

            resultChart.Type = GetChartType(chart.GalleryItemType);
            
            // Each selector is added only if the chart SQL contains its token, so the selector
            // order is fixed: filter, folder, release, configuration, parameter, dates.
            if (chart.GalleryItemSQL.Contains("[FilterWhere]"))
            {
                resultChart.Selectors.Add(GetFilterSelector(chart.EntityCode, filterId));
            }
            
            if (chart.GalleryItemSQL.Contains("&FolderId"))
            {
                resultChart.Selectors.Add(GetFolderSelector(chart.EntityCode, folderId, behavior));
            }

            if (chart.GalleryItemSQL.Contains("&Release"))
            {
                resultChart.Selectors.Add(GetReleaseSelector(releaseId, behavior));
            }

            if (chart.GalleryItemSQL.Contains("&ConfigId"))
            {
                resultChart.Selectors.Add(GetConfigSelector(configId, behavior));
            }

            // The parameter selector needs both a dropdown query and the &ParamValue token, and it
            // is still dropped when the behavior lacks ParamName.
            if (!String.IsNullOrEmpty(chart.DropDownSQL) && chart.GalleryItemSQL.Contains("&ParamValue"))
            {
                var paramSelector = GetParamSelector(chart.DropDownSQL, behavior, chart.EntityCode, paramValue, filterId);
                if (paramSelector != null)
                {
                    resultChart.Selectors.Add(paramSelector);
                }
            }

            if (chart.GalleryItemSQL.Contains("&DateBegin"))
            {
                resultChart.Selectors.Add(GetDateSelector("DateBegin", dateBegin));
            }
            
            if (chart.GalleryItemSQL.Contains("&DateEnd"))
            {
                resultChart.Selectors.Add(GetDateSelector("DateEnd", dateEnd));
            }

            // The ShowValues checkbox is always added last, whatever the SQL contains.
            resultChart.Selectors.Add(new DashboardSelector
            {
                Name = "ShowValues",
                Caption = "Show Values",
                SelectorType = "CheckBox",
                Value = showValues
            });

            return resultChart;
        }

        /// <summary>
        /// Date selectors are free text boxes whose caption comes from the name, so "DateEnd" shows
        /// as "Date End"; the value is passed back as given.
        /// </summary>
        private DashboardSelector GetDateSelector(string name, string value)
        {
            var dates = new DashboardSelector
                          {
                              Name = name,
                              Caption = SplitCamelCase(name),
                              SelectorType = "TextBoxDate",
                              Value = value
                          };

            return dates;
        }

        /// <summary>
        /// Saved filters for the chart's entity and current context become combo values; the filter
        /// equal to filterId is selected, or none if no filter has id 0.
        /// </summary>
        private DashboardSelector GetFilterSelector(string entityCode, int? filterId)
        {
            var projId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;
            var filters = _filterManager.GetFilters(entityCode, projId, deptId, userId);

            return new DashboardSelector
                   {
                       Name = "FilterId",
                       Caption = "Filter",
                       SelectorType = "ComboBox",
                       Values = filters.Select(f => new DashboardSelectorValue
                                                    {
                                                        Value = f.Id.ToString(),
                                                        Caption = _unicodeConverter.Decode(f.Title),
                                                        Selected = f.Id == (filterId ?? 0)
                                                    }).ToList()
                   };
        }

        /// <summary>
        /// Builds the folder combo from a SQL UNION of optional "(All Folders)" (-1) and "(Items
        /// with no Folder)" (0) rows plus the project's folders for the entity, sorted by Ord.
        /// </summary>
        private DashboardSelector GetFolderSelector(string entityCode, int? folderId, IReadOnlyDictionary<string, string> chartBehaviors)
        {
            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;
            // The show-inactive preference is passed to GetSelectorValues together with the query.
            var showInactive = _preferenceManager.GetListingShowInactive(EntityCode.DashboardVersion, userId, projId);

            var defaultFolderId = -1;

            // A missing or non-numeric DefaultFolderId leaves the default at -1, the All option;
            // TryParse writes 0 on failure, so the reset is required.
            if (chartBehaviors.ContainsKey("DefaultFolderId") && !int.TryParse(chartBehaviors["DefaultFolderId"], out defaultFolderId))
                defaultFolderId = -1;

            var allowAllFolder = true;
            var allowNoFolder = true;

            // Only a case-insensitive "y" keeps an option; any other value turns it off, and a
            // missing key keeps it on. For example, "AllowNoFolder=n" removes the 0 row.
            if (chartBehaviors.ContainsKey("AllowAllFolder"))
                allowAllFolder = chartBehaviors["AllowAllFolder"].ToLower() == "y";

            if (chartBehaviors.ContainsKey("AllowNoFolder"))
                allowNoFolder = chartBehaviors["AllowNoFolder"].ToLower() == "y";

            // "select - 1" is SQL unary minus, giving -1; Ord '!' sorts before '!!', which places
            // the All row above the no-folder row and both ahead of usual folder names.
            var selectedAllOption = allowAllFolder
                ? @"select - 1 as FolderId, '(All Folders)' as FullFolderName, 'Y' As IsActive, '!' AS Ord
union
"
                : string.Empty;

            var selectedNoFolder = allowNoFolder
                ? @"select 0 as FolderId, '(Items with no Folder)' as FullFolderName, 'Y' AS IsActive, '!!' AS Ord
union
"
                : string.Empty;

            // Placeholders 0 and 1 hold the optional UNION prefixes, 2 the project id and 3 the
            // entity code inside quotes; the result columns are id, name and activity.
            var folderSql = string.Format(
                @"Select FolderId, FullFolderName, IsActive as FolderName 
from
    ({0}
    {1}
Select FolderId, FullFolderName, IsActive, FullFolderName as Ord
from View_Folders
Where ProjId = {2} and EntityCode = '{3}') TMP
    Order By Ord",
                selectedAllOption,
                selectedNoFolder,
                projId,
                entityCode);

            // An explicit folderId wins over the behavior default; the value is compared as text
            // with the returned keys.
            var selectedValue = (folderId ?? defaultFolderId).ToString();

            // Keys are the id column and values the decoded display name; the option whose key
            // matches the chosen id is marked selected.
            var folders = _galleryItemManager.GetSelectorValues(folderSql, selectedValue, showInactive)
                .Select(x => new DashboardSelectorValue
                             {
                                 Value = x.Key,
                                 Caption = _unicodeConverter.Decode(x.Value),
                                 Selected = x.Key == selectedValue
                             })
                .ToList();
            
            var folder = new DashboardSelector
                         {
                             Name = "FolderId",
                             Caption = "Folder",
                             SelectorType = "ComboBox",
                             Values = folders
                         };

            return folder;
        }

        /// <summary>
        /// Builds the release combo the same way as the folder combo, from View_Releases with
        /// optional All (-1) and no-release (0) rows and defaults read from the chart behavior.
        /// </summary>
        private DashboardSelector GetReleaseSelector(int? releaseId, IReadOnlyDictionary<string, string> chartBehaviors)
        {
            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;
            var showInactive = _preferenceManager.GetListingShowInactive(EntityCode.DashboardVersion, userId, projId);

            var defaultReleaseId = -1;

            // DefaultReleaseId follows the same rule as the folder default: missing or unparsable
            // gives -1.
            if (chartBehaviors.ContainsKey("DefaultReleaseId") && !int.TryParse(chartBehaviors["DefaultReleaseId"], out defaultReleaseId))
                defaultReleaseId = -1;

            var allowAllRelease = true;
            var allowNoRelease = true;

            if (chartBehaviors.ContainsKey("AllowAllRelease"))
                allowAllRelease = chartBehaviors["AllowAllRelease"].ToLower() == "y";

            if (chartBehaviors.ContainsKey("AllowNoRelease"))
                allowNoRelease = chartBehaviors["AllowNoRelease"].ToLower() == "y";

            // Ord '!' and '!!' keep the All and no-release rows ahead of the real releases.
            var selectedAllOption = allowAllRelease
                ? @"SELECT -1 AS Id,'(All Releases)' AS FullReleaseNameWithFolder,'Y' AS IsActive, '!' AS Ord
UNION
"
                : string.Empty;

            var selectedNoRelease = allowNoRelease
                ? @"SELECT 0 AS Id,'(Items with no assigned Release)' AS FullReleaseNameWithFolder,'Y' AS IsActive, '!!' AS Ord
UNION
"
                : string.Empty;
            
            // Ord builds a sort key from names and ids zero-padded to ten digits, so text order
            // follows numeric order, for example id 42 becomes '0000000042'; iterations and other
            // items sort under their parent release by sequence number.
            var releaseSql =
                    string.Format(
                        @"SELECT Id,FullReleaseNameWithFolder,IsActive
FROM
    ({0}{1}SELECT Id,FullReleaseNameWithFolder,IsActive, (CASE WHEN releasetype = 'release' THEN title + '_' + RIGHT('0000000000' + CAST(ISNULL(Id, 0) AS varchar(50)), 10)
        WHEN releasetype = 'iteration' THEN releaseName + '_' + RIGHT('0000000000' + CAST(ISNULL(ReleaseId, 0) AS varchar(50)), 10) +
        '_' + RIGHT('0000000000' + CAST(ISNULL(SeqNum, 0) AS varchar(50)), 10) + '_' + Title ELSE
        releaseName + '_' + RIGHT('0000000000' + CAST(ISNULL(ReleaseId, 0) AS varchar(50)), 10) + '_' +
        CASE WHEN parentid=releaseid THEN RIGHT('0000000000' + CAST(ISNULL(SeqNum, 0) AS varchar(50)), 10) + '_' + Title
        ELSE RIGHT('0000000000' + CAST(ISNULL(ParentSeqNum, 0) AS varchar(50)), 10) + '_' + ParentName + '_' +
        RIGHT('0000000000' + CAST(ISNULL(SeqNum, 0) AS varchar(50)), 10) + '_' + Title END END) AS Ord
FROM dbo.View_Releases   
WHERE ProjId = {2}) TMP
ORDER BY Ord",
                        selectedAllOption,
                        selectedNoRelease,
                        projId);

            // The chosen release is the request value or else the behavior default, as text for
            // comparison with keys.
            var selectedValue = (releaseId ?? defaultReleaseId).ToString();

            var releases = _galleryItemManager.GetSelectorValues(releaseSql, selectedValue, showInactive)
                .Select(x => new DashboardSelectorValue
                             {
                                 Value = x.Key,
                                 Caption = _unicodeConverter.Decode(x.Value),
                                 Selected = x.Key == selectedValue
                             })
                .ToList();

            var release = new DashboardSelector
                          {
                              Name = "ReleaseId",
                              Caption = "Release",
                              SelectorType = "ComboBox",
                              Values = releases
                          };

            return release;
        }

        /// <summary>
        /// Builds the configuration combo from TestConfigurations for the project, with optional
        /// All (-1) and no-configuration (0) rows driven by chart behavior.
        /// </summary>
        private DashboardSelector GetConfigSelector(int? configId, IReadOnlyDictionary<string, string> chartBehaviors)
        {
            var projId = _requestContext.ProjId;
            var userId = _requestContext.UserId;
            var showInactive = _preferenceManager.GetListingShowInactive(EntityCode.DashboardVersion, userId, projId);

            var defaultConfigId = -1;

            if (chartBehaviors.ContainsKey("DefaultConfigId") && !int.TryParse(chartBehaviors["DefaultConfigId"], out defaultConfigId))
                defaultConfigId = -1;

            var allowAllConfig = true;
            var allowNoConfig = true;

            if (chartBehaviors.ContainsKey("AllowAllConfig"))
                allowAllConfig = chartBehaviors["AllowAllConfig"].ToLower() == "y";

            if (chartBehaviors.ContainsKey("AllowNoConfig"))
                allowNoConfig = chartBehaviors["AllowNoConfig"].ToLower() == "y";

            var selectedAllOption = allowAllConfig
                ? @"select - 1 as ConfigId, '(All Configurations)' as ConfigurationName, 'Y' As IsActive, '!' AS Ord
union
"
                : string.Empty;

            // The variable names reuse "folder" but hold the configuration rows and query.
            var selectedNoFolder = allowNoConfig
                ? @"select 0 as ConfigId, '(Items with no Configuration)' as ConfigurationName, 'Y' AS IsActive, '!!' AS Ord
union
"
                : string.Empty;

            // Configurations are filtered only by project, with no entity code, and ordered by
            // name behind the '!' and '!!' rows.
            var folderSql = string.Format(
                @"Select ConfigId, ConfigurationName, IsActive 
from
    ({0}
    {1}
Select ConfigId, ConfigurationName, IsActive, ConfigurationName as Ord
from TestConfigurations
Where ProjId = {2}) TMP
    Order By Ord",
                selectedAllOption,
                selectedNoFolder,
                projId);

            // An explicit configId wins; otherwise DefaultConfigId or -1.
            var selectedValue = (configId ?? defaultConfigId).ToString();

            var configurations = _galleryItemManager.GetSelectorValues(folderSql, selectedValue, showInactive)
                .Select(x => new DashboardSelectorValue
                             {
                                 Value = x.Key,
                                 Caption = _unicodeConverter.Decode(x.Value),
                                 Selected = x.Key == selectedValue
                             })
                .ToList();
            
            var config = new DashboardSelector
                         {
                             Name = "ConfigId",
                             Caption = "Configuration",
                             SelectorType = "ComboBox",
                             Values = configurations
                         };

            return config;
        }

        /// <summary>
        /// Builds the free parameter combo from the chart's dropdown SQL; the behavior must give
        /// ParamName, which becomes the caption, and may give DefaultParamValue.
        /// </summary>
        private DashboardSelector
            GetParamSelector(string dropDownSql, IReadOnlyDictionary<string, string> chartBehaviors,
            string entityCode, string paramValue, int? filterId)
        {
            // Without ParamName the method returns null and ProcessChart adds no parameter
            // selector.
            if (!chartBehaviors.ContainsKey("ParamName"))
                return null;

            var paramName = chartBehaviors["ParamName"];
            var defaultValue = string.Empty;

            if (chartBehaviors.ContainsKey("DefaultParamValue"))
                defaultValue = chartBehaviors["DefaultParamValue"];

            var showInactive = _preferenceManager.GetListingShowInactive(EntityCode.DashboardVersion, _requestContext.UserId, _requestContext.ProjId);
            // Only filter and parameter tokens are filled in the dropdown SQL; dates, folder,
            // release and configuration are passed as null.
            dropDownSql = _galleryItemManager.ReplaceSqlTokens(dropDownSql, entityCode, filterId, paramValue, null, null, null, null, null, chartBehaviors);

            var param = new DashboardSelector
                        {
                            Name = "ParamValue",
                            Caption = paramName,
                            SelectorType = "ComboBox",
                            Values = new List<DashboardSelectorValue>()
                        };

            // The current paramValue also goes to GetSelectorValues; an option is selected when it
            // equals paramValue, or the default when paramValue is null.
            param.Values = _galleryItemManager.GetSelectorValues(dropDownSql, paramValue, showInactive)
                        .Select(x => new DashboardSelectorValue
                                     {
                                         Value = x.Key,
                                         Caption = _unicodeConverter.Decode(x.Value),
                                         Selected = x.Key == (paramValue ?? defaultValue)
                                     })
                        .ToList();
            
            return param;
        }

        /// <summary>
        /// Parses behavior text such as "ParamName = Status; DefaultFolderId=7" into {ParamName:
        /// Status, DefaultFolderId: 7}; null or blank text gives an empty dictionary, which every
        /// caller handles.
        /// </summary>
        private Dictionary<string, string> ParseBehavior(string behavior)
        {
            var behaviors = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(behavior))
                return behaviors;

            // Blank segments, such as a trailing ';', are skipped. Each other segment must contain
            // '=', since x[1] is read, and keys must be unique or ToDictionary throws. Only the
            // text between the first and second '=' is kept, and only spaces are trimmed.
            behaviors = behavior.Split(';')
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(item => item.Split('='))
                .ToDictionary(x => x[0].Trim(' '), x => x[1].Trim(' '));

            return behaviors;
        }

        /// <summary>
        /// Runs the chart's main SQL with the selector values and shapes the rows into the
        /// structure the client chart type expects, also filling colors and subtitle tokens; for a
        /// real page item it first stores the values as that item's last state.
        /// </summary>
        private DashboardChartDataResponse ProcessDataForChart
            (int pageItemId, ZALNETIA.Common.Domain.GalleryItem chart, int? filterId, string paramValue, bool? showValues, string dateBegin, 
            string dateEnd, int? folderId, int? releaseId, int? configId)
        {
            // Page item 0, used by previews and shared charts, skips persisting, so viewing those
            // never changes a user's dashboard state.
            if (pageItemId != 0)
                _dashboardPageManager.SaveLastFolderAndFilter(pageItemId, filterId, paramValue, showValues, dateBegin, dateEnd, folderId, releaseId, configId);

            var behavior = ParseBehavior(chart.Behavior);
            
            // The main chart SQL gets all selector tokens, including folder, release and
            // configuration, plus the behavior options.
            var sql = _galleryItemManager.ReplaceSqlTokens(chart.GalleryItemSQL, chart.EntityCode,
                filterId, paramValue, dateBegin, dateEnd, folderId, releaseId, configId, behavior);

            var data = new DashboardChartDataResponse
                            {
                                Categories = new List<string>(),
                                SubTitle = chart.SubCaption
                            };


            // Spaces are removed from the color list, so "#f00, #0f0" reaches the client as
            // "#f00,#0f0".
            if (!string.IsNullOrWhiteSpace(chart.Colors))
                data.Colors = chart.Colors.Replace(" ", "");

            if (!string.IsNullOrWhiteSpace(data.SubTitle))
            {
                // [ClosedStatus] in the subtitle is always replaced by the literal "Closed".
                if (data.SubTitle.Contains("[ClosedStatus]"))
                {
                    data.SubTitle = data.SubTitle.Replace("[ClosedStatus]", "Closed");
                }

                // [Count] is replaced only when ExcludedSQL exists; it runs with the same tokens
                // and its count is written in. Otherwise the token stays in the subtitle.
                if (data.SubTitle.Contains("[Count]") && !string.IsNullOrWhiteSpace(chart.ExcludedSQL))
                {
                    var excludedSql = _galleryItemManager.ReplaceSqlTokens(chart.ExcludedSQL, chart.EntityCode,
                        filterId, paramValue, dateBegin, dateEnd, folderId, releaseId, configId, behavior);

                    data.SubTitle = data.SubTitle.Replace("[Count]", _galleryItemManager.GetExcludedCount(excludedSql, chart.ConnectionString).ToString());
                }
            }


            // Chart types not listed leave Data unset and Categories empty; GetChartType reports
            // them as "unknown".
            switch (chart.GalleryItemType)
            {
                case "Pie3D":
                case "Pie2D":
                    // Pie data is a single-element list holding one series of name/value points,
                    // built in one step from GetPieChartData's tuples.
                    var pieChartData = new List<DashboardPieChartData>
                                           {
                                               new DashboardPieChartData
                                               {
                                                   Data = new List<DashboardPieChartDataItem>()
                                               }
                                           };

                    var chartData = pieChartData.FirstOrDefault();
                    if (chartData != null)
                    {
                        chartData.Data =
                        _galleryItemManager.GetPieChartData(sql, chart.ConnectionString)
                            .Select(x => new DashboardPieChartDataItem
                                         {
                                             Name = x.Item1,
                                             Y = x.Item2
                                         })
                            .ToList();
                    }

                    data.Data = pieChartData;
                    break;

                // Multi-series rows are (series, category, value) tuples; all listed types share
                // this shaping.
                case "MSBar2D":
                case "MSLine":
                case "MSStackedLine":
                case "MSArea":
                case "MSStackedArea":
                case "MSStackedColumn2D":
                case "StackedColumn3D":
                case "StackedBar2D":
                case "MSColumn3D":

                    var series = new List<DashboardChartDataItem>();
                    var itemsCollection = _galleryItemManager.GetChartData(sql, chart.ConnectionString);
                    // The rows are materialised once, so finding the first series and the loop
                    // below do not read the data twice.
                    var items = itemsCollection as IList<Tuple<string, string, decimal?>> ?? itemsCollection.ToList();

                    // Categories are taken only from rows of the first series; with no rows,
                    // firstSeries is null and the loop does nothing.
                    var firstSeries = items.FirstOrDefault()?.Item1;

                    foreach (var item in items)
                    {
                        var seriesName = item.Item1;
                        var category = item.Item2;
                        var value = item.Item3;

                        // Every other series appends values by position, so rows must be grouped
                        // by series with categories in the same order. For example,
                        // (A,Jan,1),(A,Feb,2),(B,Jan,3),(B,Feb,4) gives categories [Jan,Feb],
                        // A=[1,2] and B=[3,4].
                        if (seriesName == firstSeries)
                        {
                            var i = 0;

                            while (true)
                            {
                                // A repeated category in the first series gets a counter suffix: a
                                // second "Jan" becomes "Jan (1)" and a third becomes "Jan (2)", so
                                // axis labels stay unique.
                                var catValue = i == 0 ? category : $"{category} ({i})";

                                if (!data.Categories.Contains(catValue))
                                {
                                    data.Categories.Add(catValue);
                                    break;
                                }
                                // After "X (1000)" has also been tried and found taken, the loop
                                // stops without adding the category.
                                if (i++ >= 1000)
                                    break;
                            }


                        }

                        // Series are found by name, or created with an empty value list on first
                        // sight, and keep the order in which they first appear.
                        var s = series.FirstOrDefault(x => x.Name == seriesName);
                        if (s == null)
                        {
                            series.Add(new DashboardChartDataItem
                            {
                                Name = seriesName,
                                Data = new List<decimal?>()
                            });
                        }

                        var cur = series.First(x => x.Name == seriesName);
                        cur.Data.Add(value);
                    }
                    data.Data = series;
                    break;
            }

            // Categories are decoded only after deduplication, so uniqueness was checked on the
            // raw text.
            if (data.Categories.Any())
            {
                for (var i = 0; i < data.Categories.Count; i++)
                {
                    data.Categories[i] = _unicodeConverter.Decode(data.Categories[i]);
                }
            }

            return data;
        }

        /// <summary>
        /// Maps the stored gallery item type to the client chart type name; for example
        /// "StackedColumn3D" and "MSStackedColumn2D" both map to "columnstacked", and anything not
        /// listed gives "unknown".
        /// </summary>
        private static string GetChartType(string galleryItemType)
        {
            string chartType = "unknown";

            switch (galleryItemType)
            {
                case "Pie2D":
                case "Pie3D":
                    chartType = "pie";
                    break;
                case "MSLine":
                    chartType = "line";
                    break;
                case "MSStackedLine":
                    chartType = "linestacked";
                    break;
                case "MSArea":
                    chartType = "area";
                    break;
                case "MSStackedArea":
                    chartType = "areastacked";
                    break;
                case "MSStackedColumn2D":
                case "StackedColumn3D":
                    chartType = "columnstacked";
                    break;
                case "MSBar2D":
                    chartType = "bar";
                    break;
                case "MSColumn3D":
                    chartType = "column";
                    break;
                case "StackedBar2D":
                    chartType = "barstacked";
                    break;
            }

            return chartType;
        }

        /// <summary>
        /// Evaluates a chart's security expression. Null allows access, "SecurityAdmin" in any case
        /// needs the admin flag, '|' means any part may pass and '&amp;' means every part must
        /// pass. Any other name needs Add access on the entity code parsed from it.
        /// </summary>
        private bool HasAccess(string securityEntity)
        {
            if (securityEntity == null)
                return true;

            // The admin name is compared before any splitting, so inside a composite expression it
            // is reached by the recursive calls.
            if (string.Compare(securityEntity, "SecurityAdmin", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return _requestContext.IsSecurityAdmin;
            }

            // '|' is split first, so it binds loosest: "A|B&C" passes when A passes, or when both
            // B and C pass.
            if (securityEntity.Contains("|"))
            {
                var access = securityEntity.Split('|').Any(HasAccess);
                return access;
            }
            // Each '&' part is checked recursively, so every entity named must grant access.
            if (securityEntity.Contains("&"))
            {
                var access = securityEntity.Split('&').All(HasAccess);
                return access;
            }

            // A plain name is converted with ToEntityCode and needs Add access for the current
            // context, which on shared-chart endpoints is the chart creator's.
            return _securityProvider.HasAccess(securityEntity.ToEntityCode(), AccessType.Add);
        }
    }
}
