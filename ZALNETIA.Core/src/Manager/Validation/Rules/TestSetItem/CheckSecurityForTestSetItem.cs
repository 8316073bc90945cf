/*
 * Applies the TestSet access rule to a test set item. It hands the rule a freshly constructed
 * TestSet for each side that is present and null for each side that is absent.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSetItem
{
    public class CheckSecurityForTestSetItem : ValidationsBase<Common.Domain.TestSetItem>
    {
        private readonly CheckAccess<Common.Domain.TestSet> _rule;

        public CheckSecurityForTestSetItem(CheckAccess<Common.Domain.TestSet> rule)
        {
            _rule = rule;
        }

        public override void Check(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            Common.Domain.TestSet ts = null;
            Common.Domain.TestSet oldTS = null;

            if (newEntity != null) ts = new Common.Domain.TestSet();
            if (oldEntity != null) oldTS = new Common.Domain.TestSet();

            // The wrapped rule therefore sees the same null pattern as the item pair.
            _rule.Check(ts, oldTS);
        }
    }
}
