/*
 * Rejects saving an email template whose name is already used by another template visible to the
 * current user within the same entity and department. Scope values come from the request context,
 * the repository is asked whether any other matching template exists, and an exception is thrown
 * when one does.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.EmailTemplate
{
    public class CheckTemplateIsUnique : ValidationsBase<Common.Domain.EmailTemplate>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IEmailTemplateRepository _emailTemplateRepository;

        public CheckTemplateIsUnique(ILorbevelRequestContext requestContext, IEmailTemplateRepository emailTemplateRepository)
        {
            _requestContext = requestContext;
            _emailTemplateRepository = emailTemplateRepository;
        }

        public override void Check(Common.Domain.EmailTemplate newEntity, Common.Domain.EmailTemplate oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            var entityCode = _requestContext.EntityCode.ToString();
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;
            var templateName = newEntity.TemplateName;

            // A clash counts only when the other template is public or was last updated by this
            // user, has the same entity code, department and exact name, and has a different Id.
            // The Id test keeps an update from colliding with its own stored record.
            if (_emailTemplateRepository.GetCollection(x => (x.IsPublic || x.UpdateUserId == userId)
                                                      && x.EntityCode == entityCode
                                                      && x.DeptId == deptId
                                                      && x.TemplateName == templateName
                                                      && x.Id != newEntity.Id,
                                                      null).Any())
            {
                throw new Exception($"A template with the '{newEntity.TemplateName}' name already exists.");
            }
        }
    }
}
