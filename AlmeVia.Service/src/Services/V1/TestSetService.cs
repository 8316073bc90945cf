/*
 * Serves test sets through the generic ServiceBase, which receives the manager, mapper and paging
 * factory; only the collection Get is overridden here. The override parses an optional filter
 * string written against response properties, maps it onto TestSet, and returns the requested page
 * together with the count of all matching test sets.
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
using AlmeVia.Service.Entity.TestSets.V1;

namespace AlmeVia.Service.Services.V1
{
    public class TestSetService : ServiceBase<TestSet, RequestTestSetAll, RequestTestSetById, RequestTestSetPost, RequestTestSetPut, RequestTestSetPatch, RequestTestSetDelete, ResponseTestSetSingle>
    {
        #region Member Variables

        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ITestSetManager _manager;

        #endregion


        #region Constructors

        /// <summary>
        /// securityByRequestProvider defaults to null and is passed to the base unchanged; the
        /// other three dependencies are also kept in fields for the Get override.
        /// </summary>
        public TestSetService(ITestSetManager manager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            ISecurityByRequestProvider securityByRequestProvider = null)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _manager = manager;
        }


        #endregion

        #region Methods
        #region Collections

        public override CollectionResponseBase<ResponseTestSetSingle> Get(RequestTestSetAll request)
        {
           return  ExecuteRequest(request, r =>
           {
               var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

               // Null means no filter: the manager receives null for both the page query and the
               // count.
               Expression<Func<TestSet, bool>> mappedfilterExpression = null;
               if (r.Filter != null)
               {
                   var parser = new ExpressionParser(new Lexer());
                   // Parsing targets ResponseTestSetSingle, so filter property names follow the
                   // response contract before MapExpression translates them to TestSet.
                   var filterExpression = parser.Parse<ResponseTestSetSingle>(r.Filter);
                   mappedfilterExpression = _mapper.MapExpression<ResponseTestSetSingle, TestSet>(filterExpression);
               }

               var testSets = _manager.GetCollection(mappedfilterExpression, pagingParams);
               // Uses the filter without paging, so total counts every match; for example 45
               // matches with Limit 20 gives 20 test sets and a total of 45.
               var total = _manager.Count(mappedfilterExpression);
               return _mapper.MapToResponse<ResponseTestSetSingle, TestSet>(testSets, pagingParams, total);                
           });
        }

        #endregion

        #endregion
    }
}
