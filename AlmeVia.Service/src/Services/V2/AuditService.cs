/*
 * Returns one page of audit records for a single entity. The request's entity code is normalized
 * in place before the shared ExecuteRequest pipeline runs. Inside the procedure, read access to
 * the entity type is checked, then the entity's existence. Audits are then queried with
 * DateCreated sorting, offset/limit paging and an optional text filter. The filter is parsed
 * against the response DTO's fields and translated to an Audit expression, and the same filter
 * feeds the total count. Each mapped result is then passed through the unicode converter's Decode.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Audits;
using AlmeVia.Service.Entity.Common;
using System;

namespace AlmeVia.Service.Services.V2
{
    /// <summary>
    /// A service that provides all auditable changes that have ever been made to
    /// an entity in the <see cref="RequestAuditsAll.EntityCode"/> based on the request criteria.
    /// </summary>
    public class AuditService : SecureRequestServiceBase
    {
        /// <summary>
        /// These dependencies are stored as given, without the CheckNullDependency calls
        /// ServiceBase uses.
        /// </summary>
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly IAuditNewManager _auditManager;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly ISecurityProvider _securityProvider;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        public AuditService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            IDtoMapper mapper,
            IAuditNewManager auditManager,
            IUnicodeConverter unicodeConverter,
            ISecurityProvider securityProvider,
            IDynamicManagerFactory dynamicManagerFactory)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
            _auditManager = auditManager;
            _unicodeConverter = unicodeConverter;
            _securityProvider = securityProvider;
            _dynamicManagerFactory = dynamicManagerFactory;
            _sortingParamsFactory = sortingParamsFactory;
        }

        /// <summary>
        /// Gets all auditable changes that have ever been made to an entity in the
        /// <see cref="RequestAuditsAll.EntityCode"/> based on the request criteria.
        /// </summary>
        /// <param name="request">The <see cref="RequestAuditsAll"/> defines the request criteria.</param>
        /// <returns>A collection of <see cref="ResponseAuditSingle"/>.</returns>
        public CollectionResponseBase<ResponseAuditSingle> Get(RequestAuditsAll request)
        {
            // This mutates the request before ExecuteRequest, so the security provider,
            // FillContextData and the procedure all see the prepared entity code.
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(
                request,
                r =>
                {
                    var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                    // Access to the entity type is checked before the specific EntityId is checked
                    // for existence.
                    _securityProvider.CheckAccess(AccessType.Read, entityCode);
                    _dynamicManagerFactory.Create(entityCode).CheckIsExist(r.EntityId);
                    // Sorting is on Audit.DateCreated, with the flag passed as false.
                    var sortingParams = _sortingParamsFactory.CreateSortingParams<Audit>(x => x.DateCreated, false);
                    var param = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    // Stays null when the request has no Filter, and that same null goes to both
                    // GetCollection and Count.
                    System.Linq.Expressions.Expression<Func<Audit, bool>> filter = null;
                    if (r.Filter != null)
                    {
                        // The filter text is parsed against ResponseAuditSingle's members, and the
                        // mapper then converts it to an Audit expression. Clients therefore filter
                        // using the DTO's field names.
                        var dtoFilter = new ExpressionParser(new Lexer()).Parse<ResponseAuditSingle>(r.Filter);
                        filter = _mapper.MapExpression<ResponseAuditSingle, Audit>(dtoFilter);
                    }

                    var items = _auditManager.GetCollection(filter, param, sortingParams);
                    // The count uses the filter but not paging, so it reflects the whole filtered
                    // set that the paged response is built from.
                    var itemsCount = _auditManager.Count(filter);
                    var resultResponse = _mapper.MapToResponse<ResponseAuditSingle, Audit>(items, param, itemsCount);

                    // Results may be null, in which case no decoding is attempted.
                    if (resultResponse.Results != null)
                    {
                        foreach (var item in resultResponse.Results)
                        {
                            _unicodeConverter.Decode(item);
                        }
                    }

                    return resultResponse;
                });
        }
    }
}
