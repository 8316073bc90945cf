/*
 * After a ListCustomField is deleted, clears the lookup that backed it in the current project.
 * ListCustomFieldHelper rebuilds the lookup name from the request context's ListTypeCode and the
 * deleted field's number, the same way SetListCustomFieldLookups names it when the field is saved,
 * so the two must stay in step.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Post
{
    /// <summary>
    /// Rule to clean up lookups when a <see cref="ListCustomField"/> is deleted.
    /// </summary>
    public class DeleteLookupsForListCustomField : IBizPostRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly IValidationManager _validationManager;
        private readonly ILorbevelRequestContext _requestContext;


        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteLookupsForListCustomField"/> rule.
        /// </summary>
        public DeleteLookupsForListCustomField(IValidationManager validationManager,
            ILorbevelRequestContext requestContext)
        {
            _validationManager = validationManager;
            _requestContext = requestContext;
        }


        public void Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            // Any call with a new entity is skipped, so only deletes clean up.
            if (newEntity != null) return;

            var projectId = _requestContext.ProjId;
            var listCode = _requestContext.ListTypeCode;
            // A blank ListTypeCode throws, because the lookup name cannot be built without it.
            if (string.IsNullOrWhiteSpace(listCode))
                throw new Exception("ListTypeCode is missing in the request context.");

            var lookupName = ListCustomFieldHelper.GetLookupName(listCode, oldEntity.FieldNumber);
            _validationManager.CleanupLookups(projectId, lookupName);
        }
    }
}
