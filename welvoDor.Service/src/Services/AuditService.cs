/*
 * Exposes two audit operations: adding one audit record, and loading audit records for an entity
 * type with optional filter and sort text. Each handler runs inside ExecuteRequest from the base
 * class and wraps its work in a profiler that is finished in a finally block, so timing is
 * recorded even when the work throws. Both handlers turn the request's entity code into an
 * EntityCode value, reject None, and record it on the shared context before calling the audit
 * manager. Loading also screens the raw Where and OrderBy text before it is parsed.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Audit;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace welvoDor.Service.Services
{
    public class AuditService : SecureRequestServiceBase
    {
        private readonly IAuditNewManager _auditManager;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IContextProvider _contextProvider;
        private readonly IDtoMapper _mapper;
        private readonly ISortingParamsCreator _sortingParamsCreator;
        private readonly IExpressionParser _expressionParser;

        public AuditService(
            IBasicAuthenticator basicAuthenticator,
            IContextProvider contextProvider,
            IAuditNewManager auditService,
            IPerfLogsManager perfLogsManager,
            IDtoMapper mapper,
            ISortingParamsCreator sortingParamsCreator,
            IExpressionParser expressionParser)
            : base(basicAuthenticator, contextProvider)
        {
            _auditManager = auditService;
            _perfLogsManager = perfLogsManager;
            _contextProvider = contextProvider;
            _mapper = mapper;
            _sortingParamsCreator = sortingParamsCreator;
            _expressionParser = expressionParser;
        }

        public Audits_AddResponse Any(Audits_Add request)
        {
            // The string is the operation name handed to ExecuteRequest; the lambda receives the
            // request as r.
            return ExecuteRequest(request, "Audits_Add", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.Audits_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // The prepared code is what gets turned into the enum; an unknown code yields
                    // None, and the request fails with EntityCodeError before anything is written.
                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.Audit.EntityCode);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        throw new Exception(ErrorMessages.EntityCodeError);
                    }

                    // The audit's own FKId goes onto the context together with the entity code.
                    _contextProvider.SetEntityInfo(entity, r.Audit.FKId);

                    // The project id comes from the request's authentication data, not from the
                    // audit DTO.
                    var audit = _mapper.MapFromSoapObject<Audit, ZALNETIA.Common.Domain.Audit>(r.Audit, r.AuthenticationData.ProjId);
                    _auditManager.Add(audit);
                }
                finally
                {
                    profiler.Finish();
                }
                // This is reached only when the add completes; an exception from any step above
                // leaves the lambda once the profiler finishes.
                return new Audits_AddResponse();
            });
        }

        public Audits_LoadElevatedResponse Any(Audits_LoadElevated request)
        {
            return ExecuteRequest(request, "Audits_LoadElevated", (r) =>
            {
                var profiler = new Profiler.Profiler("Service.Audits_LoadElevated", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Both texts are screened first, so rejected input fails before any parsing or
                    // data access.
                    CheckWhereParam(r.Where);
                    CheckOrderByParam(r.OrderBy);

                    var entityCode = ZALNETIA.Common.Constants.EntityCodeUtilities.PrepareEntityCode(r.EntityCode);
                    var entity = ZALNETIA.Common.Constants.EntityCodeUtilities.ToEntityCode(entityCode);
                    if (entity == ZALNETIA.Common.Constants.EntityCode.None)
                    {
                        throw new Exception(ErrorMessages.EntityCodeError);
                    }

                    // No single record is targeted, so the id on the context is set to null.
                    _contextProvider.SetEntityInfo(entity, null);

                    var orderBy = _sortingParamsCreator.GetSortingParams<ZALNETIA.Common.Domain.Audit, Audit>(r.OrderBy);

                    // The filter matches the prepared code string, the same form used to build the
                    // enum above.
                    var whereExpression = GetWhereExpression(r.Where, entityCode);
                    var audits = _auditManager.GetCollection(whereExpression, null, orderBy).ToList();
                    var result = _mapper.MapToSoapObject<ZALNETIA.Common.Domain.Audit, Audit>(audits).ToList();
                    return new Audits_LoadElevatedResponse() { Result = result };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }

        private System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, bool>> GetWhereExpression(string where, string entityCode)
        {
            // The entity code condition is always present, so a blank Where still limits results
            // to one entity type.
            System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, bool>> whereExpression = x => x.EntityCode == entityCode;

            if (string.IsNullOrWhiteSpace(where))
            {
                return whereExpression;
            }

            var soapObjectWhereExpression = _expressionParser.Parse<Audit>(where);
            System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, bool>> obj = _mapper.MapExpression<Audit, ZALNETIA.Common.Domain.Audit>(soapObjectWhereExpression);
            // The parsed DTO-level filter is mapped onto the domain type first, then joined to the
            // entity code condition with And.
            whereExpression = whereExpression.And(obj);

            return whereExpression;
        }

        private void CheckWhereParam(string where)
        {
            if (string.IsNullOrWhiteSpace(where))
            {
                return;
            }

            // The text is upper-cased for each keyword test, so lowercase input such as 'drop ' is
            // caught; each keyword needs a trailing space. The regex rejects a digit, an x of
            // either case and a hex digit in a row, as in 0x1F. Example: "Name = 'a'; x" fails on
            // the semicolon.
            if (where.ToUpper().Contains("UNION ")
                || where.ToUpper().Contains("INSERT ")
                || where.ToUpper().Contains("UPDATE ")
                || where.ToUpper().Contains("DELETE ")
                || where.ToUpper().Contains("TRUNCATE ")
                || where.ToUpper().Contains("DROP ")
                || where.ToUpper().Contains(";")
                || Regex.IsMatch(where, @"[0-9][xX][0-9a-fA-F]"))
            {
                throw new Exception(ErrorMessages.SQLInjectionInWhere);
            }
        }

        private void CheckOrderByParam(string orderBy)
        {
            if (string.IsNullOrWhiteSpace(orderBy))
            {
                return;
            }
            // These are the same tests as CheckWhereParam, differing only in the message thrown.
            if (orderBy.ToUpper().Contains("UNION ")
                || orderBy.ToUpper().Contains("INSERT ")
                || orderBy.ToUpper().Contains("UPDATE ")
                || orderBy.ToUpper().Contains("DELETE ")
                || orderBy.ToUpper().Contains("TRUNCATE ")
                || orderBy.ToUpper().Contains("DROP ")
                || orderBy.ToUpper().Contains(";")
                || Regex.IsMatch(orderBy, @"[0-9][xX][0-9a-fA-F]"))
            {
                throw new Exception(ErrorMessages.SQLInjectionInOrderBy);
            }
        }
    }
}
