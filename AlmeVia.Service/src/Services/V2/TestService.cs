/*
 * Lists Test entities with paging and an optional text filter, on top of a generic ServiceBase
 * that receives the same manager, mapper and paging factory. ExpressionParser turns the filter
 * text into a predicate over ResponseTestSingle, and the mapper turns that into a predicate over
 * Test. That one predicate drives both the page query and the count. Post with
 * RequestTestsAllPostV2 runs the identical query, so a list can also be requested through POST.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Tests.V2;

namespace AlmeVia.Service.Services.V2
{
    public class TestService: ServiceBase<Test,
        RequestTestsAllV2,
        RequestTestByIdV2,
        RequestTestPostV2,
        RequestTestPutV2,
        RequestTestPatchV2,
        RequestTestDeleteV2,
        ResponseTestSingle>
    {
        private readonly IPagingParamsFactory _pagingParamsFactory;        
        private readonly ITestManager _manager;
        private readonly IDtoMapper _mapper;

        public TestService(
                ITestManager manager,
                IDtoMapper mapper,
                IPagingParamsFactory pagingParamsFactory,
                ISecurityByRequestProvider securityByRequestProvider,
                ILorbevelRequestContext requestContext,
                INotificationSendContext notificationSendContext)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {           
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
            _mapper = mapper;
        }

        /// <summary>
        /// Overrides the base listing so that entities come from GetCollectionWithSteps. A null
        /// Filter leaves expression null, and that same null goes to both the query and Count, so
        /// the page and the count always describe the same set.
        /// </summary>
        public override CollectionResponseBase<ResponseTestSingle> Get(RequestTestsAllV2 request)
        {
            return ExecuteRequest<RequestTestsAllV2, CollectionResponseBase<ResponseTestSingle>>(request, r=>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<Test, bool>> expression = null;

                if (r.Filter != null)
                {
            
                    var parser = new ExpressionParser(new Lexer());                    
                    // Parsing targets the response DTO, so filter field names are those of
                    // ResponseTestSingle. MapExpression then rewrites them onto Test properties.
                    var filterExpression = parser.Parse<ResponseTestSingle>(r.Filter);
                    expression = _mapper.MapExpression<ResponseTestSingle, Test>(filterExpression);
                }
                var entities = _manager.GetCollectionWithSteps(expression, pagingParams, null);
                var count = _manager.Count(expression);

                return _mapper.MapToResponse<ResponseTestSingle, Test>(entities, pagingParams, count);
            });           
        }


        /// <summary>
        /// ExcludeFromCodeCoverage keeps this method out of coverage measurement. It returns a
        /// collection rather than a created entity and repeats Get step for step, so a change to
        /// filtering in one needs the same change in the other.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public CollectionResponseBase<ResponseTestSingle> Post(RequestTestsAllPostV2 request)
        {
            return ExecuteRequest<RequestTestsAllPostV2, CollectionResponseBase<ResponseTestSingle>>(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<Test, bool>> expression = null;

                if (r.Filter != null)
                {

                    var parser = new ExpressionParser(new Lexer());
                    var filterExpression = parser.Parse<ResponseTestSingle>(r.Filter);
                    expression = _mapper.MapExpression<ResponseTestSingle, Test>(filterExpression);
                }
                var entities = _manager.GetCollectionWithSteps(expression, pagingParams, null);
                var count = _manager.Count(expression);

                return _mapper.MapToResponse<ResponseTestSingle, Test>(entities, pagingParams, count);
            });
        }
    }
}
