/*
 * Serves paged history, newest first, of the runs of a test set and of the run items of a test.
 * Each Get builds a predicate limited to the requested id and, if the client sent a filter, adds
 * that filter with And. The client filter is parsed against the response DTO and translated to the
 * entity by the mapper. One page and a total count are read with the same predicate. Each mapped
 * result is passed to _unicodeConverter.Decode before the response leaves ExecuteRequest.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ServiceStack;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.RunHistory;
using AlmeVia.Service.Entity.TestRuns;
using AlmeVia.Service.Entity.TestRunItems;
using AlmeVia.Service.Entity.TestRunResults;

namespace AlmeVia.Service.Services.V2
{
    public class RunHistoryService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ITestRunManager _testRunManager;
        private readonly ITestRunItemManager _testRunItemManager;
        private readonly IUnicodeConverter _unicodeConverter;

        public RunHistoryService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            ITestRunManager testRunManager,
            ITestRunItemManager testRunItemManager,
            IUnicodeConverter unicodeConverter) : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _testRunManager = testRunManager;
            _testRunItemManager = testRunItemManager;
            _unicodeConverter = unicodeConverter;
        }

        /// <summary>
        /// Returns the runs of test set r.Id, sorted by DateStarted descending and paged by
        /// r.Offset and r.Limit.
        /// </summary>
        public CollectionResponseBase<ResponseTestRunSingle> Get(TestSetRunHistoryGetRequest request)
        {
            return ExecuteRequest<TestSetRunHistoryGetRequest, CollectionResponseBase<ResponseTestRunSingle>>(request, r =>
            {
                // This base predicate is always kept, and any client filter is joined to it with
                // And. A filter can therefore narrow the results within the set but can never
                // reach runs of another set.
                Expression<Func<TestRun, bool>> expression = x => x.TestSetId == r.Id;
                if (r.Filter != null)
                {
                    // The filter is written in ResponseTestRunSingle property names. MapExpression
                    // then rewrites it to TestRun so the manager can run it against entities.
                    var dtoExpression = new ExpressionParser(new Lexer()).Parse<ResponseTestRunSingle>(r.Filter);
                    var testRunExpression = _mapper.MapExpression<ResponseTestRunSingle, TestRun>(dtoExpression);
                    expression = expression.And(testRunExpression);
                }

                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var sortingParams = new ISortingParams<TestRun>[]
                {
                    new SortingParams<TestRun>
                    {
                        // Descending order puts the most recently started run on the first page.
                        Key = x => x.DateStarted,
                        Ascending = false
                    }
                };

                // ToList reads the page into memory here. The item history passes the sequence to
                // the mapper as is.
                var entities = _testRunManager.GetCollection(expression, pagingParams, sortingParams).ToList();
                // Count uses the predicate without paging. For example, offset 20 and limit 10
                // over 35 matching runs returns 10 entities with a count of 35.
                var count = _testRunManager.Count(expression);

                var response = _mapper.MapToResponse<ResponseTestRunSingle, TestRun>(entities, pagingParams, count);

                // This check guards against the mapper returning null or a response with no
                // Results before the loop.
                if (response?.Results != null)
                {
                    foreach (var testRun in response.Results)
                    {
                        _unicodeConverter.Decode(testRun);
                    }
                }

                return response;
            });
        }

        /// <summary>
        /// Same flow as the run history, but for the items of test r.Id, read through
        /// _testRunItemManager.
        /// </summary>
        public CollectionResponseBase<TestRunItemResponseSingle> Get(TestTestRunItemHistoryGetRequest request)
        {
            return ExecuteRequest<TestTestRunItemHistoryGetRequest, CollectionResponseBase<TestRunItemResponseSingle>>(request, r =>
            {
                Expression<Func<TestRunItem, bool>> expression = x => x.TestId == r.Id;
                if (r.Filter != null)
                {
                    var dtoExpression = new ExpressionParser(new Lexer()).Parse<TestRunItemResponseSingle>(r.Filter);
                    var testRunItemExpression = _mapper.MapExpression<TestRunItemResponseSingle, TestRunItem>(dtoExpression);
                    expression = expression.And(testRunItemExpression);
                }

                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var sortingParams = new ISortingParams<TestRunItem>[]
                {
                    new SortingParams<TestRunItem>
                    {
                        Key = x => x.DateStarted,
                        Ascending = false
                    }
                };

                var entities = _testRunItemManager.GetCollection(expression, pagingParams, sortingParams);
                var count = _testRunItemManager.Count(expression);

                var response = _mapper.MapToResponse<TestRunItemResponseSingle, TestRunItem>(entities, pagingParams, count);

                if (response?.Results != null)
                {
                    foreach (var testRunItem in response.Results)
                    {
                        _unicodeConverter.Decode(testRunItem);
                        // Nested run results are cleared, so each history item is returned without
                        // its TestRunResults.
                        testRunItem.TestRunResults = null;
                    }
                }

                return response;
            });
        }
    }
}
