/*
 * Base class for automation services that refuses requests without an authenticated user and has
 * the security provider fill the request context before the service's own work runs.
 * ExecuteRequest is the single path: authentication check, then SetupSecurity, then the procedure.
 */
using System;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Contracts;
using System.Security.Authentication;

namespace AlmeVia.AutomationService
{
    public class AutomationServiceBase : ServiceStack.ServiceInterface.Service
    {
        private readonly IAutomationSecurityByRequestProvider _securityByRequestProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public AutomationServiceBase(IAutomationSecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext)
        {
            _securityByRequestProvider = securityByRequestProvider;
            _lorbevelRequestContext = requestContext;
        }

        internal TResult ExecuteRequest
            <TRequest, TResult>(TRequest request, Func<TRequest, TResult> procedure)
            where TRequest : class, IRequestDto
            where TResult : class, new()
        {
            // UserId 0 and -1 both count as unauthenticated. With a Response, it is marked as
            // needing authentication and null is returned; without one, an AuthenticationException
            // is thrown.
            if (_lorbevelRequestContext.UserId == 0 || _lorbevelRequestContext.UserId == -1)
            {
                if (Response == null)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }

                Response.ReturnAuthRequired();
                return null;
            }

            // SetupSecurity must run first so the procedure sees the department, project and roles
            // it sets. If it throws, the procedure never runs.
            _securityByRequestProvider.SetupSecurity(request);
            return procedure(request);
        }
    }
}
