/*
 * Serves release queries on top of the generic ServiceBase. It overrides the list Get and adds a
 * Post that runs the same filtered, paged query. A filter string is parsed against the
 * ResponseReleaseSingle DTO, so its field names are those of the response. IDtoMapper then
 * rewrites it into an expression over the Release domain type. The same expression feeds both
 * GetCollection and Count, so the reported total and the returned items use the same criteria.
 */
using System;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Releases;
using ZALNETIA.Common.Domain;

namespace AlmeVia.Service.Services.V1
{
    public class ReleaseService : ServiceBase<Release, 
        RequestReleaseGet,
        RequestReleaseGetById,
        RequestReleasePost,
        RequestReleasePut,
        RequestReleasePatch,
        RequestReleaseDelete,
        ResponseReleaseSingle>
    {
        private readonly IReleaseManager _manager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        
        /// <summary>
        /// The security provider is optional here and defaults to null before it reaches the base
        /// constructor. The other arguments go to the base and are also kept in fields for the
        /// handlers below.
        /// </summary>
        public ReleaseService(IReleaseManager manager, IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISecurityByRequestProvider securityByRequestProvider = null)
            : base(manager, mapper, pagingParamsFactory, requestContext, 
                notificationSendContext, securityByRequestProvider)
        {
            _manager = manager;
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
        }

        public override CollectionResponseBase<ResponseReleaseSingle> Get(RequestReleaseGet request)
            => ExecuteRequest(request,
                r =>
                {
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Stays null when the request has no Filter, and that null is what the manager
                    // receives in GetCollection and Count.
                    System.Linq.Expressions.Expression<Func<Release, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseReleaseSingle>(r.Filter);
                        // The mapped expression is joined through the And extension onto the
                        // still-null filter, rather than assigned directly as in the other
                        // services.
                        filter = filter.And(_mapper.MapExpression<ResponseReleaseSingle, Release>(responseExpression));
                    }
                    var items = _manager.GetCollection(filter, pagingParams);
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseReleaseSingle, Release>(items, pagingParams, n);
                    return response;
                });

        /// <summary>
        /// This function was added to Post a search
        /// </summary>
        public CollectionResponseBase<ResponseReleaseSingle> Post(RequestReleasePostSearch request)
            => ExecuteRequest(request,
                r =>
                {
                    // Same steps as Get, only for the RequestReleasePostSearch type, so a change
                    // to the query flow has to be made in both handlers.
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    System.Linq.Expressions.Expression<Func<Release, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseReleaseSingle>(r.Filter);
                        filter = filter.And(_mapper.MapExpression<ResponseReleaseSingle, Release>(responseExpression));
                    }
                    var items = _manager.GetCollection(filter, pagingParams);
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseReleaseSingle, Release>(items, pagingParams, n);
                    return response;
                });

    }
}
