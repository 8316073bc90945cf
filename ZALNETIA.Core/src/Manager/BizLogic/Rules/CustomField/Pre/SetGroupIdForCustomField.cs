/*
 * Before a custom field is saved, stamps it with the custom-field group id from the request
 * context, replacing any group the caller sent.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Pre
{
    public class SetGroupIdForCustomField : IBizPreRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ILorbevelRequestContext _context;

        public SetGroupIdForCustomField(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.CustomField Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // A delete carries no new entity, so null passes through.
            if (newEntity == null)
            {
                return newEntity;
            }

            // A context value of -1 is stored as is.
            newEntity.GroupId = _context.GetCustomFieldGroupId();

            return newEntity;
        }
    }
}
