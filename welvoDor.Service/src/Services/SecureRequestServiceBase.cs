/*
 * Wraps request handlers with authentication and per-request context setup. Each ExecuteRequest
 * overload runs PreparatoryOperations first and the handler second, so the handler can rely on the
 * context provider already holding the user, projects, entity info and alert flag. Preparation
 * takes an entity code from the request type's attribute and a parent id from the request. It then
 * checks the credentials and licence, checks the requested projects against the user's allowed
 * projects and department, and stores the results in the context provider. Any failure throws
 * before the handler runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Common;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Host.Security;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceClient.Web;
using System;
using ServiceEntity = welvoDor.Service.Entity.DataObjects;

namespace welvoDor.Service.Services
{
    public abstract class SecureRequestServiceBase : ServiceStack.ServiceInterface.Service
    {
        private readonly IBasicAuthenticator _basicAuthenticator;
        private readonly IContextProvider _contextProvider;

        public SecureRequestServiceBase(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider)
        {
            _basicAuthenticator = basicAuthenticator;
            _contextProvider = contextProvider;
        }

        /// <summary>
        /// Preparation throws on bad credentials or project access, so procedure runs only for
        /// requests that pass, and it receives the same request object.
        /// </summary>
        protected virtual TResult ExecuteRequest<TRequest, TResult>(TRequest request, string webMethodName, Func<TRequest, TResult> procedure)
            where TRequest : class, IRequestDto
            where TResult : class, IResponseDto, new()
        {
            PreparatoryOperations(request, webMethodName);
            return procedure(request);
        }

        /// <summary>
        /// Same sequence for handlers that return nothing; the procedure takes no arguments and
        /// gets its data from its closure or the context.
        /// </summary>
        protected virtual void ExecuteRequest<TRequest>(TRequest request, string webMethodName, Action procedure)
            where TRequest : class, IRequestDto
        {
            PreparatoryOperations(request, webMethodName);
            procedure();
        }

        private void PreparatoryOperations<TRequest>(TRequest request, string webMethodName)
        {
            var entityCode = EntityCode.Unknown;
            // The attribute is read from the type argument TRequest, not from the request's
            // runtime type; without it the entity code stays Unknown.
            var specificEntityCodeAttribute = typeof(TRequest).GetCustomAttribute(typeof(EntityCodeSpecificRequestAttribute)) as EntityCodeSpecificRequestAttribute;
            if (specificEntityCodeAttribute != null)
                entityCode = specificEntityCodeAttribute.EntityCode;

            int? parentId = null;
            var idSpecificRequest = request as IEntityIdSpecificDto<int>;
            if (idSpecificRequest != null)
            {
                parentId = idSpecificRequest.Id;
            }
            // An add request for a test step is re-keyed to its owning test, and the parent id
            // comes from the step's TestId instead of the request Id; other TestStep requests keep
            // the values set above.
            if (entityCode == EntityCode.TestStep)
            {
                var testStepRequest = request as IAddRequest<ServiceEntity.TestStep>;
                if (testStepRequest != null)
                {
                    entityCode = EntityCode.Test;
                    parentId = testStepRequest.SoapObj.TestId;
                }
            }
            // Adding a test set item is keyed to the parent test set, and the parent id is read
            // from the item's TestSetId.
            if (entityCode == EntityCode.TestSetItem)
            {
                var testSetItemRequest = request as IAddRequest<ServiceEntity.TestSetItem>;
                if (testSetItemRequest != null)
                {
                    entityCode = EntityCode.TestSet;
                    parentId = testSetItemRequest.SoapObj.TestSetId;
                }
            }

            // The context is filled only for requests carrying authentication data; other requests
            // reach the handler with no credential check. Authentication comes first, so a failed
            // login throws before anything is written to the context.
            var authenticationRequest = request as IAuthenticationRequest;
            if (authenticationRequest != null)
            {
                var authenticationData = authenticationRequest.AuthenticationData;
                BasicAuthentication(authenticationData, webMethodName);
                FillRequestContext(authenticationData.UserId, authenticationData.ProjId, authenticationData.ProjIds?.ToArray(), authenticationData.DeptId);
                _contextProvider.SetEntityInfo(entityCode, parentId);
                SetSendAlertToContext(request);
            }
        }

        /// <summary>
        /// The trial and licence check runs only after the authenticator accepts the credentials
        /// for this web method; a rejection throws AuthenticationException.
        /// </summary>
        private void BasicAuthentication(AuthenticationData authenticationData, string webMethodName)
        {
            var authData = new AuthData(
                authenticationData.AppCode,
                    authenticationData.DeptId,
                    authenticationData.ProjId,
                    authenticationData.UserId,
                    authenticationData.PassCode
                );
            var authenticated = _basicAuthenticator.TryAuthenticate(authData, webMethodName);
            if (authenticated)
            {
                _basicAuthenticator.CheckTrialAndLicense(authenticationData.AppCode, authenticationData.DeptId);
            }
            else
                throw new AuthenticationException("Authentication data is invalid. Please try again ...");
        }

        /// <summary>
        /// Puts projectId first (skipped when zero), then appends projectIds without duplicates;
        /// for example, projectId 5 with projectIds [3,5,7] gives [5,3,7], and 5 becomes the
        /// context's project.
        /// </summary>
        private void FillRequestContext(int userId, int projectId, int[] projectIds, int deptId)
        {
            var allProjectIds = new List<int>();
            if (projectId != 0)
                allProjectIds.Add(projectId);


            if (projectIds != null && projectIds.Length > 0)
            {
                foreach (var id in projectIds)
                {
                    if (!allProjectIds.Contains(id))
                        allProjectIds.Add(id);
                }
            }
            _contextProvider.FillContext(userId, allProjectIds[0]);
            // AllowedProjects is read only after FillContext. Each listed project must appear in
            // it and belong to deptId, otherwise a plain Exception is thrown.
            var allowedProjects = _contextProvider.RequestContext.AllowedProjects;
            foreach (var id in allProjectIds)
            {
                var project = allowedProjects.FirstOrDefault(x => x.ProjectId == id);
                if (project == null)
                    throw new Exception(string.Format("You do not have access to the project '{0}'.", id));
                if (project.DeptId != deptId)
                    throw new Exception(string.Format("The project with the ID {0} does not belong to the department with the ID {1}.", id, deptId));
            }

            _contextProvider.NotificationSendContext.SenderToken = Guid.NewGuid();

            // The context receives the projectIds array as it was passed in, not the merged list
            // built above.
            var hasProjects = _contextProvider.RequestContext as IHasProjectIds;
            if (hasProjects != null)
            {
                hasProjects.ProjIds = projectIds;
            }

        }

        /// <summary>
        /// The flag is set only when both the request and the request context support it.
        /// </summary>
        private void SetSendAlertToContext<TRequest>(TRequest request)
        {
            var sendAlertRequestDto = request as IHasSendEmailAlertRequest;
            if (sendAlertRequestDto == null)
                return;

            var hasSendAlert = _contextProvider.RequestContext as IHasSendEmailAlert;
            if (hasSendAlert != null)
            {
                hasSendAlert.SendEmailAlert = SendAlertOptionToBool(sendAlertRequestDto.SendEmailAlert);
            }
        }

        private bool SendAlertOptionToBool(string sendEmailAlert)
        {
            // The comparison ignores case: "Y" and "TRUE" give true, while null, "yes" and "1"
            // give false.
            return sendEmailAlert != null && (sendEmailAlert.ToLower() == "y" || sendEmailAlert.ToLower() == "true");
        }



    }
}
