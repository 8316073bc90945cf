/*
 * Gives security administrators read access to security groups: the privileges of one named group,
 * and a paged, filterable list of group names. Each handler first checks IsSecurityAdmin on the
 * request context and throws AccessDeniedException before touching ISecurityGroupManager. Both
 * queries are scoped to the DeptId sent with the request. The request context is kept in a field
 * for that check, besides being passed to the base.
 */
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using System;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.SecurityGroup;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;

namespace AlmeVia.Service.Services.V1
{
    public class SecurityGroupService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ZALNETIA.Core.Contracts.Manager.ISecurityGroupManager _securityGroupManager;
        private readonly ILorbevelRequestContext _requestContext;
        
        public SecurityGroupService(ISecurityByRequestProvider securityByRequestProvider, 
            IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, 
            ISecurityGroupManager securityGroupManager, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _securityGroupManager = securityGroupManager;
            _requestContext = requestContext;
        }

        /// <summary>
        /// Return the privileges of the security group with the given name in the department.
        /// </summary>
        public CollectionResponseBase<ResponseSingleSecurityGroupPrivs> Get(RequestSecurityGroupByName request)
            => ExecuteRequest(request,
                r =>
                {
                    //Throw an AccessDeniedException if the user is not the security admin
                    if (!_requestContext.IsSecurityAdmin)
                        throw new AccessDeniedException("You are not allowed to use this method.");

                    var deptId = r.DeptId;
                    var groupName = r.Name;

                    // The lookup has no paging. If several groups in the department share the
                    // name, only the first one returned is used.
                    var grps= _securityGroupManager.GetCollection(x => x.DeptId == deptId && x.GroupName == groupName);
                    var group = grps.FirstOrDefault();

                    if (group != null)
                    {
                        // ToList materialises the related privileges once, so the mapping and the
                        // count work on the same list. The mapper gets null paging parameters and
                        // the full count as its total; for example, 7 privileges give a total of
                        // 7.
                        var privs = _securityGroupManager.GetRelatedEntitiesById(group.Id).ToList();
                        var response = _mapper.MapToResponse<ResponseSingleSecurityGroupPrivs, SecurityGroupPriv>(privs, 
                            null, privs.Count());
                         return response;
                    }
                    // Reached only when no group matched both the department and the name. The
                    // error message carries the requested name.
                    throw new Exception($"No group with the name '{groupName}' was found.");
                });

        /// <summary>
        /// Return the security groups defined for the department.
        /// </summary>
        public CollectionResponseBase<ResponseSingleSecurityGroupName> Get(RequestSecurityGroupsAll request)
            => ExecuteRequest(request,
                r =>
                {
                    //Throw an AccessDeniedException if the user is not the security admin
                    if (!_requestContext.IsSecurityAdmin)
                        throw new AccessDeniedException("You are not allowed to use this method.");

                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Null unless a Filter is given. A given filter is parsed against
                    // ResponseSingleSecurityGroupName and mapped onto SecurityGroup.
                    Expression<Func<SecurityGroup, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        var responseExpression =
                            new ExpressionParser(new Lexer()).Parse<ResponseSingleSecurityGroupName>(r.Filter);
                        filter = _mapper.MapExpression<ResponseSingleSecurityGroupName, SecurityGroup>(responseExpression);
                    }

                    // The department condition is appended in both cases. The same deptFilter
                    // feeds both the page query and Count, so the total follows the same criteria
                    // as the listed groups.
                    var deptFilter = filter.And(x=>x.DeptId == r.DeptId);
                    var groups = _securityGroupManager.GetCollection(deptFilter, pagingParams);
                    var response = _mapper.MapToResponse<ResponseSingleSecurityGroupName, SecurityGroup>(groups, pagingParams, 
                        _securityGroupManager.Count(deptFilter));
                    return response;
                });
    }
}
