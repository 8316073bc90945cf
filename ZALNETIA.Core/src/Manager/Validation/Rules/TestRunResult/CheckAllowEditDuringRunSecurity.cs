/*
 * Requests Read and AllowEditDuringRun access on Test when a test run result is added or removed.
 * The XOR is true only when exactly one of the new and old entities is null. Updates, with both
 * present, and calls with both null request nothing.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunResult
{
    public class CheckAllowEditDuringRunSecurity : ValidationsBase<Common.Domain.TestRunResult>
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckAllowEditDuringRunSecurity(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(Common.Domain.TestRunResult newEntity, Common.Domain.TestRunResult oldEntity)
        {
            if ((newEntity == null) ^ (oldEntity == null))
            {
                _securityProvider.CheckAccess<ZALNETIA.Common.Domain.Test>(AccessType.Read, AccessType.AllowEditDuringRun);
            }
        }
    }
}
