/*
 * Lists test configurations by overriding the collection Get of the generic ServiceBase, and
 * offers the same listing through a separate POST request type. Both methods parse an optional
 * filter written in response DTO field names and map it to an entity predicate. They then read one
 * page with no sorting parameters and count all matches with the same predicate. The page and the
 * count are mapped into one collection response. All other operations come from ServiceBase with
 * the manager, mapper and paging factory passed to it.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.TestConfigurations;

namespace AlmeVia.Service.Services.V2
{
    public class TestConfigurationService : ServiceBase<TestConfiguration, RequestTestConfigurationsAllV2, RequestTestConfigurationByIdV2, RequestTestConfigurationPostV2,
        RequestTestConfigurationPutV2, RequestTestConfigurationPatchV2, RequestTestConfigurationDeleteV2, ResponseTestConfigurationSingle>
    {
        /// <summary>
        /// The ITestConfigurationManager instance is held through its generic contract. The same
        /// instance is also given to the base class.
        /// </summary>
        private readonly IManagerContract<TestConfiguration, int> _manager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public TestConfigurationService(ITestConfigurationManager manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory,
            ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext) : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext,
                securityByRequestProvider)
        {
            _manager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }

        public override CollectionResponseBase<ResponseTestConfigurationSingle> Get(RequestTestConfigurationsAllV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                // The predicate stays null when no Filter is sent, and is passed unchanged to both
                // GetCollection and Count.
                Expression<Func<TestConfiguration, bool>> expression = null;

                if (r.Filter != null)
                {
                    var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseTestConfigurationSingle>(r.Filter);
                    // The mapped filter is the whole predicate here. Unlike the history queries,
                    // no fixed base condition is joined to it.
                    expression = _mapper.MapExpression<ResponseTestConfigurationSingle, TestConfiguration>(responseExpression);
                }

                // Null sorting parameters leave the order of the page to the manager.
                var entities = _manager.GetCollection(expression, pagingParams, null);
                // The count ignores paging, so it reports every configuration that matches the
                // predicate.
                var count = _manager.Count(expression);

                return _mapper.MapToResponse<ResponseTestConfigurationSingle, TestConfiguration>(entities, pagingParams, count);
            });
        }

        /// <summary>
        /// This method has the same body as Get but takes RequestTestConfigurationsAllPostV2. Both
        /// request types carry Offset, Limit and Filter.
        /// </summary>
        public CollectionResponseBase<ResponseTestConfigurationSingle> Post(RequestTestConfigurationsAllPostV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<TestConfiguration, bool>> expression = null;

                if (r.Filter != null)
                {
                    var responseExpression = new ExpressionParser(new Lexer()).Parse<ResponseTestConfigurationSingle>(r.Filter);
                    expression = _mapper.MapExpression<ResponseTestConfigurationSingle, TestConfiguration>(responseExpression);
                }

                var entities = _manager.GetCollection(expression, pagingParams, null);
                var count = _manager.Count(expression);

                return _mapper.MapToResponse<ResponseTestConfigurationSingle, TestConfiguration>(entities, pagingParams, count);
            });
        }
    }
}
