/*
 * Serves paged, filterable defect listings over the request types given to the generic
 * ServiceBase, which receives the same manager, mapper and paging factory. The overridden Get and
 * the extra Post both run inside ExecuteRequest. Each builds paging parameters from Offset and
 * Limit, turns an optional text filter into an expression over the response type and maps it onto
 * the Defect domain type. It then fetches one page and a filtered count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Defects;

namespace AlmeVia.Service.Services.V1
{
    public class DefectService:ServiceBase<
        ZALNETIA.Common.Domain.Defect,
        RequestDefectsAll,
        RequestDefectById,
        RequestDefectPost,
        RequestDefectPut,
        RequestDefectPatch,
        RequestDefectDelete,
        ResponseSingleDefect>
    {
        private readonly IDefectManager _manager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;

        public DefectService(IDefectManager manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _manager = manager;
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
        }

        public override CollectionResponseBase<ResponseSingleDefect> Get(RequestDefectsAll request)
        {
            return ExecuteRequest(request, r =>
                {
                    var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Stays null when the request has no Filter and is passed as is to both
                    // GetCollection and Count, so the page and the total use the same condition.
                    Expression<Func<Defect, bool>> whereFilter = null;
                    if (r.Filter != null)
                    {
                        var expressionParser = new ExpressionParser(new Lexer());
                        // The filter text is parsed against the response fields, not the domain
                        // fields; MapExpression then translates it to an expression over Defect.
                        var expression = expressionParser.Parse<ResponseSingleDefect>(r.Filter);

                        whereFilter = _mapper.MapExpression<ResponseSingleDefect, ZALNETIA.Common.Domain.Defect>(expression);
                    }

                    var response = _manager.GetCollection(whereFilter, iPagingParams);



                    // Count takes the filter but no paging parameters, so the total reported
                    // beside the page counts every matching defect.
                    return _mapper.MapToResponse<ResponseSingleDefect, Defect>(response, iPagingParams, _manager.Count(whereFilter));
                });

        }

        /// <summary>
        /// Repeats Get step for step for the RequestDefectsAllPost type, so a change to one needs
        /// the same change in the other.
        /// </summary>
        public CollectionResponseBase<ResponseSingleDefect> Post(RequestDefectsAllPost request)
        {
            return ExecuteRequest(request, r =>
            {
                var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<Defect, bool>> whereFilter = null;
                if (r.Filter != null)
                {
                    var expressionParser = new ExpressionParser(new Lexer());
                    var expression = expressionParser.Parse<ResponseSingleDefect>(r.Filter);

                    whereFilter = _mapper.MapExpression<ResponseSingleDefect, ZALNETIA.Common.Domain.Defect>(expression);
                }

                var response = _manager.GetCollection(whereFilter, iPagingParams);



                return _mapper.MapToResponse<ResponseSingleDefect, Defect>(response, iPagingParams, _manager.Count(whereFilter));
            });
        }

    }
}
