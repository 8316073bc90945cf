/*
 * Reads departments through the department manager: a paged list with an optional text filter, and
 * a single department by its id. Each handler does its work inside ExecuteRequest from the secure
 * base, which is handed the raw request.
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
using AlmeVia.Service.Entity.Depts;

namespace AlmeVia.Service.Services.V1
{
    public class DeptService:SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IDeptManager _deptManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        
        public DeptService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IDeptManager deptManager, IPagingParamsFactory pagingParamsFactory, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _mapper = mapper;
            _deptManager = deptManager;
            _pagingParamsFactory = pagingParamsFactory;
        }


        public CollectionResponseBase<ResponseDeptSingle> Get(RequestDeptsAll request)
        {
            return ExecuteRequest(request, r =>
            {
                var iPagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                // Left null without a Filter; the same value goes to GetCollection and to Count,
                // so the total matches the filtered set rather than only the returned page.
                Expression<Func<Dept, bool>> serviceMapper = null;
                if (r.Filter != null)
                {
                    var expressionParser = new ExpressionParser(new Lexer());
                    // Parsed against ResponseDeptSingle, then mapped to an expression over the
                    // Dept domain type.
                    var whereFilter = expressionParser.Parse<ResponseDeptSingle>(r.Filter);
                    serviceMapper = _mapper.MapExpression<ResponseDeptSingle, ZALNETIA.Common.Domain.Dept>(whereFilter);
                }
                var response = _deptManager.GetCollection(serviceMapper, iPagingParams);
       

                return _mapper.MapToResponse<ResponseDeptSingle, Dept>(response, iPagingParams, _deptManager.Count(serviceMapper));
            });

        }


        public ResponseDeptSingle Get(RequestDeptById request)
        {
            return ExecuteRequest(request, r =>
            {
                // The manager's result goes straight to the mapper with no check here for a
                // missing department.
                var response = _deptManager.Get(r.DeptId);
                return _mapper.MapToResponse<ResponseDeptSingle, Dept>(response);
            });
        }
    }
}
