/*
 * Guards ServiceStack request handling: each call passes through authentication,
 * session-department and session-expiry checks before the request's values are copied into shared
 * per-request contexts and security is set up. The two ExecuteRequest overloads run the same gate
 * in the same order. The result-returning overload also serves GET requests from the response
 * cache and stores fresh GET results there. Any non-GET call, in either overload, invalidates the
 * cached responses for the current project. UpdateProjIdInContext switches the project on all the
 * same contexts later in a request, after checking that the user may access it.
 */
using System;
using System.Linq;
using System.Reflection;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.BulkOperations;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ExtensionMethods = ServiceStack.FluentValidation.ExtensionMethods;
using ServiceStack;
using ServiceStack.Configuration;
using ServiceStack.FluentValidation;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.Text;
using AuthenticationException = ServiceStack.ServiceClient.Web.AuthenticationException;
using SessionExtensions = ServiceStack.ServiceInterface.SessionExtensions;
using ValidationException = ServiceStack.FluentValidation.ValidationException;

namespace ralbeRio.Service
{
    /// <summary>
    /// Holds the request, notification and caching contexts, so every value written here is visible
    /// to whatever code shares those instances during the request.
    /// </summary>
    public class SecureRequestServiceBase : ServiceStack.ServiceInterface.Service
    {
        private readonly ISecurityByRequestProvider _securityByRequestProvider;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly INotificationSendContext _notificationSendContext;
        private readonly IQacServiceCache _qacServiceCache;
        private readonly ICachingContext _cachingContext;

        public SecureRequestServiceBase(ISecurityByRequestProvider securityByRequestProvider, 
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
        {
            _securityByRequestProvider = securityByRequestProvider;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
            _qacServiceCache = qacServiceCache;
            _cachingContext = cachingContext;
        }

        /// <summary>
        /// Runs procedure only after the full gate passes. For GET it returns a cached response
        /// when one exists, skipping procedure entirely.
        /// </summary>
        protected virtual TResult ExecuteRequest<TRequest, TResult>(TRequest request,
            Func<TRequest, TResult> procedure) where TRequest : class, IRequestDto where TResult : class, IResponseDto, new()
        {
            // Basic-auth requests get an auth-required HTTP response when a live Response exists,
            // rather than an exception. All other requests always throw.
            if (request is IBasicAuthDto)
            {
                // A UserId of 0 or -1 both count as unauthenticated.
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    if (Response != null)
                    {
                        Response.ReturnAuthRequired();
                    }
                    else
                    {
                        throw new AuthenticationException("The request is not authenticated.");
                    }

                    // The caller receives null here, not a TResult, because the auth-required
                    // reply has already been written to Response.
                    return null;
                }
            }
            else
            {
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }
            }

            // The department and expiry checks run before FillContextData, so a rejected session
            // never changes the shared contexts.
            CheckSessionDepartmentSelected<TRequest>(request);
            
            CheckSessionExpiration();

            FillContextData<TRequest>(request);

            // Runs after FillContextData, so the security provider sees the ProjId, EntityCode and
            // other values already copied from this request.
            _securityByRequestProvider.SetupSecurity<TRequest>(request, Request);

            // check rights
            if (request is ISecurityAdminDto && !_requestContext.IsSecurityAdmin)
                throw new AccessDeniedException("This operation is available only to Security Administrators");

            TResult result;
            // The HTTP method comparison ignores case, and a null Request counts as non-GET.
            // Non-GET calls therefore also invalidate the project cache.
            if (String.Equals(Request?.HttpMethod, "GET", StringComparison.CurrentCultureIgnoreCase))
            {
                var responseFromCache = _qacServiceCache.GetResponse<TRequest, TResult>(request);
                if (responseFromCache != null)
                {
                    return responseFromCache;
                }
            }
            else
            {
                //NOTE: this is possibly very slow so not doing this for GETs
                _qacServiceCache.Invalidate(_requestContext.ProjId);
            }

            // For non-GET calls the cache is invalidated before procedure runs. A failing
            // procedure still leaves the project's cache cleared.
            result = procedure(request);

            // Only GET results are stored, keyed by the request, so a later identical GET returns
            // this same result from cache.
            if (String.Equals(Request?.HttpMethod, "GET", StringComparison.CurrentCultureIgnoreCase))
            {
                _qacServiceCache.SaveResponse<TRequest, TResult>(request, result);
            }

            return result;
        }
        
        /// <summary>
        /// Uses the same gate as the result-returning overload, but has nothing to cache. GET calls
        /// neither read nor write the response cache.
        /// </summary>
        protected virtual void ExecuteRequest<TRequest>(TRequest request,
            Action<TRequest> procedure) where TRequest : class, IRequestDto
        {
            if (request is IBasicAuthDto)
            {
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    if (Response != null)
                    {
                        Response.ReturnAuthRequired();
                    }
                    else
                    {
                        throw new AuthenticationException("The request is not authenticated.");
                    }

                    // After the auth-required reply is written, the method returns without calling
                    // procedure.
                    return;
                }
            }
            else
            {
                if (_requestContext.UserId == 0 || _requestContext.UserId == -1)
                {
                    throw new AuthenticationException("The request is not authenticated.");
                }
            }

            CheckSessionDepartmentSelected<TRequest>(request);
            CheckSessionExpiration();
            FillContextData<TRequest>(request);

            _securityByRequestProvider.SetupSecurity<TRequest>(request, Request);

            // check rights
            if (request is ISecurityAdminDto && !_requestContext.IsSecurityAdmin)
                throw new AccessDeniedException("This operation is available only to Security Administrators");

            // GET calls leave the cache untouched. Any other method clears the project's cached
            // responses before the action runs.
            if (String.Equals(Request?.HttpMethod, "GET", StringComparison.CurrentCultureIgnoreCase))
            {
                // no need to do anything
            }
            else
            {
                //NOTE: this is possibly very slow so not doing this for GETs
                _qacServiceCache.Invalidate(_requestContext.ProjId);
            }

            procedure(request);
        }

        /// <summary>
        /// Rejects requests from a session where no department has been chosen. Null requests and
        /// INoDeptSessionDto requests skip the check.
        /// </summary>
        private void CheckSessionDepartmentSelected<TRequest>(TRequest request)
            where TRequest : class, IRequestDto
        {
            if (request is null || request is INoDeptSessionDto)
            {
                return;
            }

            // A missing session, or one of another session type, passes without a check.
            if (!(Request.GetSession() is QacAuthSession session))
            {
                return;
            }

            if (!session.IsDepartmentSelected)
            {
                throw new Exception("The department is not selected. Please select a department and try again");
            }
        }

        /// <summary>
        /// Expires sessions by time since their last change. For example, a null SessionTimeout
        /// defaults to 30 minutes, so LastModified 10:00 with the current UTC time 10:31 is
        /// expired.
        /// </summary>
        private void CheckSessionExpiration()
        {
            IAuthSession session = Request.GetSession();
            if (session == null)
                return;

            int sessionTimeout = session.SessionTimeout ?? 30;

            if (session.LastModified + TimeSpan.FromMinutes(sessionTimeout) < DateTime.UtcNow)
            {
                // The session entry is removed from the cache client before the throw, so later
                // requests with the same session id find no session.
                Request.GetCacheClient().Remove(SessionFeature.GetSessionKey(session.Id));
                throw new AuthenticationException("The authentication session has expired. Please sign in again.");
            }
        }

        /// <summary>
        /// Checks the user's access and then retargets every project-aware context. If
        /// AllowedProjects is empty, All returns true and the method always throws.
        /// </summary>
        public void UpdateProjIdInContext(int destinationProjId)
        {
            if (_requestContext.AllowedProjects.All(proj => proj.ProjectId != destinationProjId))
            {
                throw new AccessDeniedException($"You do not have access to the project '{destinationProjId}'.");
            }

            // The three contexts are updated before the security provider's calls.
            _requestContext.ProjId = destinationProjId;
            _notificationSendContext.ProjectId = destinationProjId;
            _cachingContext.ProjectId = destinationProjId;
            _securityByRequestProvider.SetUserPrivs(destinationProjId);
            _securityByRequestProvider.PrepareContext(destinationProjId);
        }
        
        /// <summary>
        /// Copies identifiers from the request's marker interfaces into the shared contexts. A
        /// request can implement several of them, and each one that matches is applied.
        /// </summary>
        private void FillContextData<TRequest>(TRequest request)
        {
            if (request is IProjectSpecificDto projectSpecDto)
            {
                _requestContext.ProjId = projectSpecDto.ProjectId;
                _notificationSendContext.ProjectId = projectSpecDto.ProjectId;
                _cachingContext.ProjectId = projectSpecDto.ProjectId;
            }

            if (request is IEntityIdSpecificDto<int> fkSpecDto)
            {
                // Today there are cases when (Se|Pr)TestRunItemId is set instead (more appropriate) 
                _requestContext.FKId = fkSpecDto.Id;
            }

            if (request is ITestRunItemIdDto testRunItemIdDto)
            {
                _requestContext.TestRunItemId = testRunItemIdDto.TestRunItemId;
            }

            if (request is ITestRunIdDto testRunIdDto)
            {
                _requestContext.TestRunId = testRunIdDto.TestRunId;
            }

            // EntityCode comes from the request type's attribute, not from the request instance.
            // Types without the attribute leave it unchanged.
            if (Attribute.GetCustomAttribute(typeof(TRequest), typeof(EntityCodeSpecificRequestAttribute)) is EntityCodeSpecificRequestAttribute attribute)
            {
                _requestContext.EntityCode = attribute.EntityCode;
            }

            // A fresh token is issued on every call, including GETs that are later answered from
            // cache.
            _notificationSendContext.SenderToken = Guid.NewGuid();

            if (request is ISequentialDto sequentialDto)
            {
                _notificationSendContext.IsSequentialRequest = sequentialDto.IsSequentialRequest;
            }

            SetExportRequestFlag<TRequest>(request);

            // Setting NoCache parameter form the request. It's just set to the context here, actual behavior depends on implementation of ICache
            if (Boolean.TryParse(Request?.QueryString["nocache"], out bool noCacheValue))
            {
                // Only a parsable value changes NoCache. For example, "true" sets it, while "1" or
                // a missing parameter leaves the current value.
                _cachingContext.NoCache = noCacheValue;
            }

            if (request is IListManagerIdDto listManagerIdDto)
            {
                // resolving IListManagerEntityManager from context seems to be impossible up the call stack 
                // so we create the instance based on IResolver (hosting context) to get access to it
                var listEntityManager = (Request as IResolver)?.TryResolve<IListManagerEntityManager>();
                // The resolver must supply the list manager, so a request whose host cannot
                // resolve it fails here instead of running with missing list data.
                if (listEntityManager == null)
                {
                    throw new Exception($"Unable to resolve {nameof(IListManagerEntityManager)}");
                }

                // ListTypeCode and ListCaption come from the stored list entity looked up by the
                // request's ListManagerId.
                ListManagerEntity listEntity = listEntityManager.Get(listManagerIdDto.ListManagerId);
                _requestContext.ListTypeCode = listEntity.ListTypeCode;
                _requestContext.ListCaption = listEntity.ListCaption;
            }

            // This depends on EntityCode being set earlier in this method or already present in
            // the context. An empty or null Ids list, or an EntityCode of 0, creates no bulk
            // context.
            if (request is IBulkDto bulkDto && bulkDto.Ids?.Any() == true && _requestContext.EntityCode != 0)
            {
                Type entityType = _requestContext.EntityCode.GetEntityType();
                if (entityType != typeof(Default))
                {
                    // generics or other stuff to construct IBulkContext based on EntityType
                    var genericInterfaceType = entityType.GetInterfaces().FirstOrDefault(x =>
                        x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IIdentifiableEntity<>));

                    if (genericInterfaceType != null)
                    {
                        Type[] typeParameters = genericInterfaceType.GetGenericArguments();
                        if (typeParameters.Any())
                        {
                            // The first generic argument selects the bulk context type. For
                            // example, an entity implementing IIdentifiableEntity<int> gets a
                            // BulkContext<int>.
                            Type idType = typeParameters[0];
                            Type bulkContextType = typeof(BulkContext<>).MakeGenericType(idType);
                            _requestContext.BulkContext = (Activator.CreateInstance(bulkContextType) as IBulkContext);
                            // Ids are boxed into a list of object, and the ?. guards the case
                            // where the created instance is not an IBulkContext.
                            _requestContext.BulkContext?.Init(bulkDto.Ids.Cast<object>().ToList());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the request as an export when it asks for a non-default output format.
        /// </summary>
        private void SetExportRequestFlag<TRequest>(TRequest request)
        {
            if (!(request is IOutputFormatDto outputFormatDto))
            {
                return;
            }

            OutputFormat outputFormat = outputFormatDto.OutputFormat.ToOutputFormat();

            // Only a format other than the enum default counts as an export. The flag is set to
            // true here but never cleared.
            bool exportRequest = outputFormat != default(OutputFormat);
            if (exportRequest)
            {
                _requestContext.IsExportRequest = true;
            }
        }
    }
}
