/*
 * Asks the security provider for access before a test run is stored. Read access to Test is
 * requested on every call, even when the new entity is null. The Run access that is then requested
 * targets TestSet when the run has a test set, and otherwise targets Test.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRun
{
    public class CheckSecurityForTestsAndTestSets : ValidationsBase<Common.Domain.TestRun>
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckSecurityForTestsAndTestSets(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            _securityProvider.CheckAccess<ZALNETIA.Common.Domain.Test>(AccessType.Read);

            if (newEntity == null)
            {
                return;
            }

            // A TestSetId of 0 is taken to mean the run has no test set, so Run access is
            // requested on Test instead of TestSet.
            if (newEntity.TestSetId != 0)
            {
                _securityProvider.CheckAccess<ZALNETIA.Common.Domain.TestSet>(AccessType.Read, AccessType.Run);
            }
            else
            {
                _securityProvider.CheckAccess<ZALNETIA.Common.Domain.Test>(AccessType.Read, AccessType.Run);
            }
        }
    }
}
