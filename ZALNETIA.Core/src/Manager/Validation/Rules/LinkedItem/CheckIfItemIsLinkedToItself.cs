using System;
using ZALNETIA.Common.Constants;
using Messages = ZALNETIA.Common.Constants.ErrorMessages.InternalApi;

namespace ZALNETIA.Core.Manager.Validation.Rules.LinkedItem
{
    /// <summary>
    /// An item cannot be linked to itself: same entity kind (plural or singular code) and same id
    /// on both ends. Holds no state, so one instance serves all requests.
    /// </summary>
    public class CheckIfItemIsLinkedToItself : ValidationsBase<Common.Domain.LinkedItem>
    {
        public override void Check(Common.Domain.LinkedItem newEntity, Common.Domain.LinkedItem oldEntity)
        {
            if (newEntity == null || newEntity.FKId != newEntity.LinkedFkId)
            {
                return;
            }

            var sameCode = string.Equals(newEntity.EntityCode, newEntity.LinkedEntityCode, StringComparison.OrdinalIgnoreCase)
                || (newEntity.EntityCode != null && newEntity.LinkedEntityCode != null
                    && newEntity.EntityCode.ToEntityCode() != EntityCode.Unknown
                    && newEntity.EntityCode.ToEntityCode() == newEntity.LinkedEntityCode.ToEntityCode());
            if (sameCode)
            {
                throw new Exception(Messages.ItemIsLinkedToItself);
            }
        }
    }
}
