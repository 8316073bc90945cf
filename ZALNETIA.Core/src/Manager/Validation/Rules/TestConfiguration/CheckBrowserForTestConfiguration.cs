/*
 * Validation rule for test configurations that stops at the first case that applies: no new
 * entity, a blank or whitespace Browser, or an update whose OperatingSystem and Browser both equal
 * the old values. No path in Check throws.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    public class CheckBrowserForTestConfiguration : ValidationsBase<Common.Domain.TestConfiguration>
    {
        public override void Check(Common.Domain.TestConfiguration newEntity, Common.Domain.TestConfiguration oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(newEntity.Browser))
            {
                return;
            }
            // Both OperatingSystem and Browser must match the old entity for this unchanged case
            // to return.
            if (oldEntity != null)
            {
                if (newEntity.OperatingSystem == oldEntity.OperatingSystem)
                {
                    if (newEntity.Browser == oldEntity.Browser)
                    {
                        return;
                    }
                }
            }
        }
    }
}
