using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Rule to set the <see cref="ListCustomField.EntityCode"/> based on the ListTypeCode in the request context.
    /// </summary>
    public class SetListCustomFieldEntityCode : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly ILorbevelRequestContext _requestContext;


        /// <summary>
        /// Initializes a new instance of the <see cref="SetListCustomFieldEntityCode"/> rule.
        /// </summary>
        public SetListCustomFieldEntityCode(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (newEntity == null) return null;

            var entityTypeCode = _requestContext.ListTypeCode;
            // A missing list code is an error rather than a blank entity code, so the save fails
            // before anything is stored.
            if (string.IsNullOrWhiteSpace(entityTypeCode))
                throw new Exception("ListTypeCode is missing in the request context.");

            // Here the raw list code is stored, without the "Lists-" prefix that other rules
            // build.
            newEntity.EntityCode = entityTypeCode;

            return newEntity;
        }
    }
}
