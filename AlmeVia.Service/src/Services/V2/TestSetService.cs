/*
 * Lists TestSet entities with paging and an optional filter, over the generic ServiceBase. The
 * filter text is parsed into a predicate over ResponseTestSetSingle and mapped onto TestSet, and
 * that one predicate feeds both GetCollection and Count. The security provider parameter is
 * optional, defaults to null, and is passed to the base unchanged.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestSets.V2;

namespace AlmeVia.Service.Services.V2
{
    public class TestSetService: ServiceBase<TestSet,
        RequestTestSetAllV2,
        RequestTestSetByIdV2,
        RequestTestSetPostV2,
        RequestTestSetPutV2,
        RequestTestSetPatchV2,
        RequestTestSetDeleteV2,
        ResponseTestSetSingle>
    {
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ITestSetManager _manager;

        public TestSetService(
               ITestSetManager manager,
               IDtoMapper mapper,
               IPagingParamsFactory pagingParamsFactory,
               ILorbevelRequestContext requestContext,
               INotificationSendContext notificationSendContext,
               ISecurityByRequestProvider securityByRequestProvider = null)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
        }

        /// <summary>
        /// Unlike the Test listing, this uses GetCollection with no steps argument. With no Filter,
        /// the expression stays null for both the page and Count. For Offset 0 and Limit 25, at
        /// most 25 sets come back, and count gives the number of all sets matching the filter.
        /// </summary>
        public override CollectionResponseBase<ResponseTestSetSingle> Get(RequestTestSetAllV2 request)
        {
            return ExecuteRequest<RequestTestSetAllV2, CollectionResponseBase<ResponseTestSetSingle>>(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<TestSet, bool>> expression = null;

                if (r.Filter != null)
                {
                    var parser = new ExpressionParser(new Lexer());
                    var filterExpression = parser.Parse<ResponseTestSetSingle>(r.Filter);
                    expression = _mapper.MapExpression<ResponseTestSetSingle, TestSet>(filterExpression);
                }
                var entities = _manager.GetCollection(expression, pagingParams);
                var count = _manager.Count(expression);

                return _mapper.MapToResponse<ResponseTestSetSingle, TestSet>(entities, pagingParams, count);
            });
        }
    }
}
