/*
 * Handles requests that create, list, fetch and remove external share links for reports, each
 * stored as a SharedReport record. Every handler passes its work as a lambda to the base class's
 * ExecuteRequest, calls the shared report manager, and maps the returned entities to responses
 * with the DTO mapper. After mapping, SetReportUrl fills in each response's Url from its Token, so
 * every returned link carries a URL. Delete returns nothing and builds no URL.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Reports.ExternalLink;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Reports.ExternalLink;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using System.Linq;

namespace ralbeRio.Service.Reports
{
    public class ReportExternalLinkService : SecureRequestServiceBase
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISharedReportManager _sharedReportManager;
        private readonly IDtoMapper _mapper;
        private readonly ILinkGenerator _linkGenerator;

        public ReportExternalLinkService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache zalnetiaServiceCache, ICachingContext cachingContext,ISharedReportManager sharedReportManager,
            IDtoMapper mapper, ILinkGenerator linkGenerator)
            : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _sharedReportManager = sharedReportManager;
            _mapper = mapper;
            _linkGenerator = linkGenerator;
        }

        /// <summary>
        /// Adds a SharedReport for the report id in the request, marked active from creation, and
        /// returns the stored record as mapped by the mapper with its URL set.
        /// </summary>
        public ReportExternalLinkResponseSingle Post(ReportExternalLinkPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                SharedReport addedReport = _sharedReportManager.Add(new SharedReport { ReportId = r.Id, IsActive = true });
                ReportExternalLinkResponseSingle response = _mapper.MapToResponse<ReportExternalLinkResponseSingle, SharedReport>(addedReport);
                SetReportUrl(response);
                return response;
            });
           }

        public CollectionResponseBase<ReportExternalLinkResponseSingle> Get(ReportExternalLinkGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var reportId = r.Id;
                // The filter matches on the local copy of the request's report id. ToList
                // materializes the query so its Count can be given to the mapper as the collection
                // total.
                var reports = _sharedReportManager.GetCollection(x => x.ReportId == reportId).ToList();
                CollectionResponseBase<ReportExternalLinkResponseSingle> response = _mapper.MapToResponse<ReportExternalLinkResponseSingle, SharedReport>(reports, null,reports.Count);
                // Mapping does not set the URL, so each mapped result gets its Url set here from
                // its own token.
                foreach (ReportExternalLinkResponseSingle item in response.Results)
                {
                    SetReportUrl(item);
                }
                return response;
            });
        }

        public CollectionResponseBase<ReportExternalLinkResponseSingle> Get(ReportExternalLinkGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Passes no predicate, unlike the per-report Get, which filters on ReportId.
                var reports = _sharedReportManager.GetCollection(null).ToList();
                CollectionResponseBase<ReportExternalLinkResponseSingle> response = _mapper.MapToResponse<ReportExternalLinkResponseSingle, SharedReport>(reports,null, reports.Count);
                foreach (ReportExternalLinkResponseSingle item in response.Results)
                {
                    SetReportUrl(item);
                }
                return response;
            });
        }

        public ReportExternalLinkResponseSingle Get(ReportExternalLinkGetByIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Looks the record up by its link id, not by the report id that the other Get
                // uses.
                SharedReport report = _sharedReportManager.Get(r.LinkId);
                ReportExternalLinkResponseSingle response = _mapper.MapToResponse<ReportExternalLinkResponseSingle, SharedReport>(report);
                SetReportUrl(response);
                return response;
            });
        }

        public void Delete(ReportExternalLinkDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Removes the share record by its link id, not by report id.
                _sharedReportManager.Remove(r.LinkId);
            });
        }

        /// <summary>
        /// The URL is built only from the response's Token in string form. The report id plays no
        /// part, so the link is tied to the share record and not to the report.
        /// </summary>
        private void SetReportUrl(ReportExternalLinkResponseSingle response)
        {
            response.Url = _linkGenerator.GetReportEngineExternalLink(response.Token.ToString());
        }
    }
}
