/*
 * Serves paged, filtered and sorted reads of database log entries, and only to users flagged as
 * security administrators. Get checks that flag, then inside ExecuteRequest builds one predicate
 * from the date range and the project, user and severity filters. It also turns the requested sort
 * strings into entity sort parameters. GetLogs then counts the matches, fetches one page, maps it
 * to response objects and decodes each one through the unicode helper. The dependencies are stored
 * once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ServiceStack.Common.Extensions;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.DBLog;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Service used to handle DbLog.
    /// </summary>
    public class DbLogService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IDbLogManager _manager;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IExpressionParser _expressionParser;

        public DbLogService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IDtoMapper mapper,
            IDbLogManager manager,
            IUnicodeHelper unicodeHelper,
            ISortingParamsFactory sortingParamsFactory, IExpressionParser expressionParser)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _manager = manager;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _requestContext = requestContext;
            _expressionParser = expressionParser;
        }

        public DbLogResponseCollection Get(DbLogGetAllRequest request)
        {
            // The administrator check runs before ExecuteRequest is entered, so a non-admin caller
            // gets this plain exception and no query is built.
            if (!_requestContext.IsSecurityAdmin)
                throw new Exception(string.Format("The user '{0}' is not Security Admin.", _requestContext.UserName));

            return ExecuteRequest(request, r =>
            {
                Expression<Func<DbLog, bool>> filter = GetPeriodExpression(r);
                // filter is null here when no dates were given; it is combined through And, which
                // the helpers below also call with a null left side.
                filter = filter.And(GetFilterExpression(r.ProjId, r.UserId, r.SeverityCode));
                var pageParam = new PagingParams { Offset = request.Offset, Limit = request.Limit };
                var sortParam = GetSortingParams(r);
                return GetLogs(filter, pageParam, sortParam);
            });

        }

        private DbLogResponseCollection GetLogs(Expression<Func<DbLog, bool>> filter, IPagingParams pageParam, IEnumerable<ISortingParams<DbLog>> sortParam)
        {
            // The fallback of ordering by Id is used only when GetSortingParams returned null,
            // meaning the request had no sorting.
            sortParam = sortParam ?? _sortingParamsFactory.CreateSortingParams<DbLog>(d => d.Id);
            // The count uses the same filter but no paging, so the metadata reports all matches
            // rather than the size of the page.
            int count = _manager.Count(filter);
            var data = _manager.GetCollection(filter, pageParam, sortParam).ToList();
            var mappedData = _mapper.MapToResponse<DbLogResponseSingle, DbLog>(data, pageParam, count);
            // If mapping produced no results, an empty array is used instead, so callers never
            // receive null Results.
            if (mappedData.Results != null)
                foreach (var i in mappedData.Results)
                    _unicodeHelper.Decode(i);
            else mappedData.Results = new DbLogResponseSingle[] { };

            var result = new DbLogResponseCollection { Metadata = mappedData.Metadata, Results = mappedData.Results?.ToArray() };

            return result;
        }

        private Expression<Func<DbLog, bool>> GetPeriodExpression(IPeriodDto request)
        {
            // Returns null when neither bound is set; for example, with only DateFrom the
            // predicate is DateCreated >= from, and with both it is from <= DateCreated <= to,
            // inclusive at each end.
            if (request == null || (!request.DateFrom.HasValue && !request.DateTo.HasValue))
                return null;
            Expression<Func<DbLog, bool>> result = null;
            if (request.DateFrom.HasValue)
            {
                // The value is copied into a local so the lambda captures a plain nullable date
                // rather than the request object.
                DateTime? from = request.DateFrom;
                result = x => x.DateCreated >= from;
            }
            if (request.DateTo.HasValue)
            {
                DateTime? to = request.DateTo;
                result = result.And(x => x.DateCreated <= to);
            }
            return result;
        }

        private Expression<Func<DbLog, bool>> GetFilterExpression(int? projId, int? userId, string severityCode)
        {
            Expression<Func<DbLog, bool>> result = null;
            // Zero is treated like null and adds no filter; for example, projId 0, userId 5 and a
            // blank severity give only UserId == 5.
            if (projId.HasValue && projId.Value != 0)
            {
                var id = projId.Value;
                result = x => x.ProjectId == id;
            }
            if (userId.HasValue && userId.Value != 0)
            {
                var id = userId.Value;
                result = result.And(x => x.UserId == id);
            }
            if (!string.IsNullOrWhiteSpace(severityCode))
                result = result.And(x => x.SeverityCode == severityCode);

            return result;
        }

        private IEnumerable<ISortingParams<DbLog>> GetSortingParams(ISortingDto request)
        {
            // Null tells GetLogs to use its default sort by Id.
            if (request == null || request.Sorting == null || request.Sorting.IsEmpty())
                return null;

            var dict = new Dictionary<string, bool>();
            foreach (var item in request.Sorting)
            {
                if (string.IsNullOrWhiteSpace(item))
                    continue;

                // Each entry is split on spaces; for example, "DateCreated desc" gives key
                // DateCreated with asc false, while "UserId" gives asc true.
                var split = item.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (split.IsEmpty())
                    continue;

                // Any second word containing "desc", in any case, means descending; a repeated key
                // keeps its last direction.
                var asc = !(split.Length > 1 && split[1].ToLower().Contains("desc"));
                dict[split[0]] = asc;
            }

            // Id is added in descending order unless the caller already sorted by it, so rows with
            // equal sort keys are still ordered by Id.
            if (!dict.ContainsKey("Id"))
                dict["Id"] = false;

            // The keys are response property names, and the mapper translates them into sort
            // parameters on the DbLog entity.
            var sortParams = _sortingParamsFactory.CreateSortingParams<DbLogResponseSingle>(dict);
            var result = _mapper.MapSorting<DbLogResponseSingle, DbLog>(sortParams).ToList();
            return result;
        }
    }
}
