/*
 * Serves requirement queries through the generic ServiceBase, overriding the list Get and adding
 * Post for RequestRequirementsAllPost. Both handlers run the same sequence inside ExecuteRequest.
 * They build paging parameters from Offset and Limit, turn an optional filter string into an
 * expression and fetch a page from IRequirementManager. They then count with the same filter and
 * map items, paging and total into a collection response. The filter is parsed against
 * ResponseSingleRequirement and then mapped onto the Requirement domain type, so clients filter by
 * response field names.
 */
using System;
using ServiceStack.ServiceInterface;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.Notifications;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Services.V1
{
    public class RequirementsService : ServiceBase<ZALNETIA.Common.Domain.Requirement, 
        RequestRequirementsAll,
        RequestRequirementById,
        RequestRequirementPost,
        RequestRequirementPut,
        RequestRequirementPatch,
        RequestRequirementDelete,
        ResponseSingleRequirement>
    {
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly IRequirementManager _manager;
        
        /// <summary>
        /// Every argument goes to the base constructor. The manager, mapper and paging factory are
        /// also kept in fields, because the two handlers here call them directly.
        /// </summary>
        public RequirementsService(IRequirementManager manager, IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
            _mapper = mapper;
        }

        public override CollectionResponseBase<ResponseSingleRequirement> Get(RequestRequirementsAll request)
            => ExecuteRequest(request,
                r =>
                {
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Remains null without a Filter. When a Filter is given, the mapped expression
                    // replaces it outright rather than being combined with anything.
                    System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Requirement, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseSingleRequirement>(r.Filter);
                        filter = _mapper.MapExpression<ResponseSingleRequirement, ZALNETIA.Common.Domain.Requirement>(responseExpression);
                    }
                    var items = _manager.GetCollection(filter, pagingParams);
                    // Counting with the same filter as the page query makes n the total of
                    // matching requirements, which the response carries alongside the page.
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseSingleRequirement, 
                        ZALNETIA.Common.Domain.Requirement>(items, pagingParams, n);
                    return response;
                });

        /// <summary>
        ///  This method will return the requirements matching the posted filter 
        /// </summary>
        public CollectionResponseBase<ResponseSingleRequirement> Post(RequestRequirementsAllPost request)
            => ExecuteRequest(request,
                r =>
                {
                    // Mirrors Get line for line, so the two must be kept in step whenever the
                    // query logic changes.
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Requirement, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseSingleRequirement>(r.Filter);
                        filter = _mapper.MapExpression<ResponseSingleRequirement, ZALNETIA.Common.Domain.Requirement>(responseExpression);
                    }
                    var items = _manager.GetCollection(filter, pagingParams);
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseSingleRequirement,
                        ZALNETIA.Common.Domain.Requirement>(items, pagingParams, n);
                    return response;
                });
    }
}
