using System;
using Messages = ZALNETIA.Common.Constants.ErrorMessages.InternalApi;

namespace ZALNETIA.Core.Manager.Validation.Rules.LinkedItem
{
    /// <summary>
    /// The link type ("link as" caption) is optional but limited to
    /// <see cref="LinkTypeMaxLength"/> characters. Holds no state, so one instance serves all
    /// requests.
    /// </summary>
    public class CheckLinkedItemLinkType : ValidationsBase<Common.Domain.LinkedItem>
    {
        public const int LinkTypeMaxLength = 50;

        public override void Check(Common.Domain.LinkedItem newEntity, Common.Domain.LinkedItem oldEntity)
        {
            if (newEntity?.LinkType == null)
            {
                return;
            }

            if (newEntity.LinkType.Length > LinkTypeMaxLength)
            {
                throw new Exception(string.Format(Messages.LinkTypeLenIsGreaterThan, LinkTypeMaxLength));
            }
        }
    }
}
