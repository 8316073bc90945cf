/*
 * Lists departments for the automation API without going through ExecuteRequest or the security
 * provider. It repeats the same unauthenticated-user check inline, grants only depts-read for the
 * call, and returns every department from the manager, mapped into a collection response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using AlmeVia.AutomationService.DTO.Common.Dept;
using AlmeVia.AutomationService.DTO.V2.Dept;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.AutomationService
{
    public class DeptService : AutomationServiceBase
    {
        private readonly IDeptManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public DeptService(IDtoMapper mapper, IDeptManager manager,
            IAutomationSecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext lorbevelRequestContext) : base(securityByRequestProvider, lorbevelRequestContext)
        {
            _manager = manager;
            // Kept as its own field because the base class field is private.
            _lorbevelRequestContext = lorbevelRequestContext;
            _mapper = mapper.CheckNullDependency();
        }

        public CollectionResponseBase<ResponseSingleDept> Get(RequestDeptsAllV2 request)
        {
            var allDepts = GetAllDepts(request);
            // A null list comes only from the unauthenticated path and yields a null response.
            // totalCount is the full list length because no paging is applied.
            return allDepts == null
                ? null
                : _mapper.MapToResponse<ResponseSingleDept, Dept>(allDepts, totalCount: allDepts.Count);
        }

        private List<Dept> GetAllDepts(RequestDeptsAllBase request)
        {
            // Same rule as ExecuteRequest: UserId 0 or -1 means no authenticated user.
            if (_lorbevelRequestContext.UserId == 0 || _lorbevelRequestContext.UserId == -1)
            {
                if (Response == null)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }

                Response.ReturnAuthRequired();
                return null;
            }

            // Roles are replaced, not extended, so only depts-read is in effect for the manager
            // call.
            _lorbevelRequestContext.Roles = new[] { "depts-read" };
            return _manager.GetAll().ToList();
        }
    }
}
