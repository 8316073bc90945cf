/*
 * Emails one entity to a list of users in the caller's department. The user ids are first
 * deduplicated, and the whole request fails if any user is outside _requestContext.DeptId. The
 * entity code must be in a fixed list, and the entity is loaded through a manager built for that
 * code. Each user then gets a separately generated body under a shared subject. All checks finish
 * before the first email is sent, but a failed send stops the loop, and users earlier in the list
 * have already been mailed.
 */
using System;
using System.Linq;
using ServiceStack;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.EmailGenerator;

namespace AlmeVia.Service.Services.V2
{
    public class SendEntityByEmailService : SecureRequestServiceBase
    {
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly IPersonManager _personManager;
        private readonly IEmailManager _emailManager;
        private readonly IAlertBodyGenerator _alertBodyGenerator;
        /// <summary>
        /// Kept so that Post can read DeptId for the department check.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public SendEntityByEmailService(ILorbevelRequestContext requestContext, 
            INotificationSendContext notificationSendContext,
            IDynamicManagerFactory dynamicManagerFactory,
            IPersonManager personManager,
            IEmailManager emailManager,
            IAlertBodyGenerator alertBodyGenerator,
            ISecurityByRequestProvider securityByRequestProvider = null)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _personManager = personManager;
            _emailManager = emailManager;
            _alertBodyGenerator = alertBodyGenerator;
            _dynamicManagerFactory = dynamicManagerFactory;
            _requestContext = requestContext;
        }

        public void Post(SendEntityByIdPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Distinct gives each user only one check and one email. Because of ToArray, the
                // same array feeds both the check loop and the Contains query.
                var usersIds = r.UsersIds.Distinct().ToArray();
                foreach (var userId in usersIds)
                {
                    // A single user from another department rejects the request before any lookup
                    // or email.
                    if (!_personManager.IsUserInDept(userId, _requestContext.DeptId))
                    {
                        throw new Exception($"The user with ID '{userId}' does not belong to the department with ID '{_requestContext.DeptId}'.");
                    }
                }

                var users = _personManager.GetCollection(x => usersIds.Contains(x.Id)).ToList();

                // The switch below accepts only six codes. Any other converted value throws before
                // a manager is created.
                var entityCode = r.EntityCode.ToEntityCode();
                switch (entityCode)
                {
                    case EntityCode.Test:
                    case EntityCode.TestSet:
                    case EntityCode.TestSetFolder:
                    case EntityCode.Version:
                    case EntityCode.Requirement:
                    case EntityCode.Defect:
                        break;
                    default:
                        throw new Exception($"EntityCode '{entityCode}' is not supported");
                }

                var entityDynamicManager = _dynamicManagerFactory.Create(entityCode);
                // The dynamic manager returns an untyped entity, so a missing id shows up as null
                // here.
                var entity = entityDynamicManager.Get(r.Id);
                if (entity == null)
                {
                    throw new Exception($"The entity {r.EntityCode} with the ID {r.Id} was not found.");
                }

                // Both interfaces are required: IEntity is needed by the body generator, and
                // IIdentifiableEntity<int> supplies the Id used in the subject.
                if (!(entity is IEntity) || !(entity is IIdentifiableEntity<int>))
                {
                    throw new Exception($"EntityCode '{entityCode}' is not supported");
                }

                // For example, a Defect with Id 42 gives the response name for Defect followed by
                // " # 42".
                string subject = $"{EntityCodeUtilities.EntityCodeToResponse(entityCode.ToString())} # {((IIdentifiableEntity<int>)entity).Id.ToString()}";

                foreach (var user in users)
                {
                    // The body is generated per user, so it can differ by recipient. skipHistory
                    // is set to true.
                    dynamic body = _alertBodyGenerator.GetBody((IEntity)entity, user.Id, skipHistory: true);

                    try
                    {
                        _emailManager.SendEmail(subject, body, user.Email);
                    }
                    catch (Exception e)
                    {
                        // The regex removes a leading bracketed prefix, matching greedily up to
                        // the last ']' on the first line. For example, "[Smtp] timeout" becomes "
                        // timeout". The original exception is kept as the inner exception.
                        throw new Exception(System.Text.RegularExpressions.Regex.Replace(e.Message, @"^\[.*\]", string.Empty), e);
                    }
                }

            });
        }
    }
}
