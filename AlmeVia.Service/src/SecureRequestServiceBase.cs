/*
 * Abstract ServiceStack service that wraps every handler call in a common pipeline. ExecuteRequest
 * first rejects callers whose context UserId is 0 or -1. It then lets the optional security
 * provider populate the request context. Next, FillContextData copies the project id, foreign-key
 * id and entity code from the request's marker interfaces into the request and notification
 * contexts and issues a fresh sender token. Only after all of that does it run the handler's
 * procedure.
 */
using System;
using System.Reflection;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using System.Security.Authentication;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service
{
    public abstract class SecureRequestServiceBase : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// Protected, so derived services can reach the provider directly as well as through
        /// ExecuteRequest.
        /// </summary>
        protected readonly ISecurityByRequestProvider _securityByRequestProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;

        /// <summary>
        /// The security provider is optional (null skips the security setup); the request context and
        /// notification context are dereferenced on every request.
        /// </summary>
        protected SecureRequestServiceBase(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
        {
            _securityByRequestProvider = securityByRequestProvider;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
        }

        /// <summary>
        /// Returns null without calling the procedure when the caller is unauthenticated and an
        /// HTTP Response exists. Otherwise it returns the procedure's result.
        /// </summary>
        protected virtual TResult ExecuteRequest<TRequest, TResult>(TRequest request, Func<TRequest, TResult> procedure)
            where TRequest : class, IRequestDto
            where TResult : class, new()
        {
            // A UserId of 0 or -1 is treated as not authenticated.
            if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
            {
                // With no Response object, the request cannot be answered with an auth-required
                // status, so it fails with AuthenticationException instead.
                if (Response == null)
                {
                    throw new AuthenticationException(ServiceErrorMessages.NotAuthenticatedRequest);
                }
                Response.ReturnAuthRequired();
                return null;
            }

            // Security setup runs before FillContextData and the procedure, so roles and
            // department are already in the context when the handler reads them.
            if (_securityByRequestProvider != null)
            {
                _securityByRequestProvider.SetupSecurity(request);
            }
            FillContextData(request);
            return procedure(request);
        }

        /// <summary>
        /// Same pipeline as the result-returning overload, for handlers that return nothing. An
        /// unauthenticated call simply returns after signalling auth-required.
        /// </summary>
        protected virtual void ExecuteRequest<TRequest>(TRequest request, Action<TRequest> procedure)
            where TRequest : class, IRequestDto
        {
            if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
            {
                if (Response == null)
                {
                    throw new AuthenticationException(ServiceErrorMessages.NotAuthenticatedRequest);
                }
                Response.ReturnAuthRequired();
                return;
            }

            if (_securityByRequestProvider != null)
            {
                _securityByRequestProvider.SetupSecurity(request);
            }
            FillContextData(request);
            procedure(request);
        }

        /// <summary>
        /// Lets a derived service set FKId and EntityCode itself. Called inside a procedure, it
        /// overwrites the values FillContextData set.
        /// </summary>
        protected void FillParentEntityInfo(EntityCode entityCode, int id)
        {
            _requestContext.FKId = id;
            _requestContext.EntityCode = entityCode;
        }

        /// <summary>
        /// A new Guid is assigned as SenderToken on every request that passes authentication, so
        /// each request gets its own token.
        /// </summary>
        private void FillContextData<TRequest>(TRequest request)
        {
            SetProjectId<TRequest>(request);
            SetFKId<TRequest>(request);
            SetEntityCode<TRequest>(request);
            _notificationSendContext.SenderToken = Guid.NewGuid();
        }

        /// <summary>
        /// ProjId and the notification ProjectId change only for project-specific requests.
        /// Otherwise they keep their previous values.
        /// </summary>
        private void SetProjectId<TRequest>(TRequest request)
        {
            var projectSpecificRequest = request as IProjectSpecificDto;
            if (projectSpecificRequest != null)
            {
                _requestContext.ProjId = projectSpecificRequest.ProjectId;
                _notificationSendContext.ProjectId = projectSpecificRequest.ProjectId;
            }
        }

        /// <summary>
        /// IEmbeddedDto takes precedence: a DTO implementing both interfaces gets EntityId, not Id,
        /// as FKId. If neither interface matches, FKId is left unchanged.
        /// </summary>
        private void SetFKId<TRequest>(TRequest request)
        {
            var embeddedRequestDto = request as IEmbeddedDto;
            if (embeddedRequestDto != null)
            {
                _requestContext.FKId = embeddedRequestDto.EntityId;
            }
            else
            {
                var identifiableRequest = request as IIdentifiableDto;
                if (identifiableRequest != null)
                {
                    _requestContext.FKId = identifiableRequest.Id;
                }
            }
        }

        /// <summary>
        /// An entity code carried in the request wins over the class attribute. The attribute is
        /// looked up on the generic argument TRequest, not the runtime type of the request. If
        /// neither is present, EntityCode is left unchanged.
        /// </summary>
        private void SetEntityCode<TRequest>(TRequest request)
        {
            var entityTypeRequest = request as IEntityCodeSpecificDto;
            if (entityTypeRequest != null)
            {
                _requestContext.EntityCode = EntityCodeUtilities.ToEntityCode(entityTypeRequest.EntityCode);
            }
            else
            {
                var requestTypeAttribute =
                    typeof (TRequest).GetCustomAttribute(typeof (EntityCodeSpecificRequestAttribute)) as
                        EntityCodeSpecificRequestAttribute;
                if (requestTypeAttribute != null)
                {
                    _requestContext.EntityCode = requestTypeAttribute.EntityCode;
                }
            }
        }
    }
}
