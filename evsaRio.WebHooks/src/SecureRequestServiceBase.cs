/*
 * Base for the authenticated webhook services. Each request runs through ExecuteRequest, which
 * rejects callers whose context user id is 0 or -1, then calls
 * ISecurityByRequestProvider.SetupSecurity, and only then invokes the service's own procedure.
 * Requests marked IBasicAuthDto get an HTTP authentication challenge instead of an exception when
 * an HTTP response is available. The void overload also enforces ISecurityAdminRequired, and the
 * overload that returns a result does not.
 */
using System;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO.Interfaces;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Contracts;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks
{
    public class SecureRequestServiceBase : Service
    {
        private readonly ISecurityByRequestProvider _securityByRequestProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;

        public SecureRequestServiceBase(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext)
        {
            _securityByRequestProvider = securityByRequestProvider;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
        }

        /// <summary>
        /// Returns whatever the procedure returns, or null when a basic-auth request is challenged.
        /// </summary>
        protected virtual TResult ExecuteRequest<TRequest, TResult>(
            TRequest request,
            Func<TRequest, TResult> procedure)
            where TRequest : class, IRequestDto
            where TResult : class, IResponseDto, new()
        {
            if (request is IBasicAuthDto)
            {
                // Both 0 and -1 count as no user; any other id passes, including other negative
                // ones.
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    var httpResponse = Response;
                    //authorization required only for user login request
                    if (httpResponse != null)
                        httpResponse.ReturnAuthRequired();
                    else
                        throw new AuthenticationException("The request is not authenticated.");
                    return default(TResult); // default result
                }
            }
            else
            {
                // authorization required for all requests except for auth
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }
            }

            // Reached only after the user id has passed, so roles are never loaded for id 0 or -1.
            _securityByRequestProvider.SetupSecurity(request);

            return procedure.Invoke(request);
        }

        protected virtual void ExecuteRequest<TRequest>(
            TRequest request,
            Action<TRequest> procedure)
            where TRequest : class, IRequestDto
        {
            if (request is IBasicAuthDto)
            {
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1) // don't authorized
                {
                    var httpResponse = Response;
                    // authorization required only for user login request
                    if (httpResponse != null)
                        httpResponse.ReturnAuthRequired();
                    else
                        throw new AuthenticationException("The request is not authenticated.");
                    return;
                }
            }
            else
            {
                // authorization required for all requests except for auth
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }
            }

            _securityByRequestProvider.SetupSecurity(request);

            // Checked after SetupSecurity, so it sees the context as that call left it, including
            // the roles it just stored.
            if (request is ISecurityAdminRequired)
            {
                if (!_requestContext.IsSecurityAdmin)
                {
                    throw new AuthenticationException("The user must be Security Administrator.");
                }
            }

            // Exceptions from the procedure reach the caller unchanged.
            procedure.Invoke(request);
        }
    }
}
