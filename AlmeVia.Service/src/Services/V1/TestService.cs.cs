/*
 * Serves test queries on the generic ServiceBase, overriding the list Get and adding Post for
 * RequestTestsAllPost with identical logic. An optional filter string is parsed against
 * ResponseTestSingle and mapped onto the Test domain type. That expression is shared by the page
 * query and the count. Unlike the requirement and release services, items come from
 * GetCollectionWithSteps instead of GetCollection.
 */
using System;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Tests.V1;

namespace AlmeVia.Service.Services.V1
{
    public class TestService : ServiceBase<ZALNETIA.Common.Domain.Test, 
        RequestTestsAll, RequestTestById, RequestTestPost, RequestTestPut,
        RequestTestPatch, RequestTestDelete, ResponseTestSingle>
    {
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly ITestManager _manager;
        
        /// <summary>
        /// All dependencies go to the base, and three are also kept in fields for the overridden
        /// and added handlers.
        /// </summary>
        public TestService(ITestManager manager, IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
            _mapper = mapper;
        }

        public override CollectionResponseBase<ResponseTestSingle> Get(RequestTestsAll request)
            => ExecuteRequest(request,
                r =>
                {
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Left null when no Filter is sent, and that null reaches both
                    // GetCollectionWithSteps and Count.
                    System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Test, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseTestSingle>(r.Filter);
                        filter = _mapper.MapExpression<ResponseTestSingle, ZALNETIA.Common.Domain.Test>(responseExpression);
                    }
                    // The third argument is passed as null in both handlers.
                    var items = _manager.GetCollectionWithSteps(filter, pagingParams, null);
                    // Count uses the filter alone, without paging, so n is the total of matching
                    // tests for the response's paging data.
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseTestSingle, ZALNETIA.Common.Domain.Test>(items, pagingParams, n);
                    return response;
                });

        /// <summary>
        ///  This method will return the tests matching the posted filter 
        /// </summary>
        public CollectionResponseBase<ResponseTestSingle> Post(RequestTestsAllPost request)
            => ExecuteRequest(request,
                r =>
                {
                    // Same steps as Get, so keep the two handlers in step when changing either
                    // one.
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Test, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseTestSingle>(r.Filter);
                        filter = _mapper.MapExpression<ResponseTestSingle, ZALNETIA.Common.Domain.Test>(responseExpression);
                    }
                    var items = _manager.GetCollectionWithSteps(filter, pagingParams, null);
                    var n = _manager.Count(filter);
                    var response = _mapper.MapToResponse<ResponseTestSingle, ZALNETIA.Common.Domain.Test>(items, pagingParams, n);
                    return response;
                });
    }
}
