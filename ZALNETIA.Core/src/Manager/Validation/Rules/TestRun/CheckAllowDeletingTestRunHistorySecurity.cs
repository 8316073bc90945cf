/*
 * Access rule for a test run pair: when no new entity is given but an old one is, it asks the
 * security provider to check two test access types, and other pairs pass untouched.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.TestRun
{
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Manager.Validation;

    public class CheckAllowDeletingTestRunHistorySecurity : ValidationsBase<ZALNETIA.Common.Domain.TestRun>
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckAllowDeletingTestRunHistorySecurity(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(ZALNETIA.Common.Domain.TestRun newEntity, ZALNETIA.Common.Domain.TestRun oldEntity)
        {
            // A non-null new entity returns here, so the access check is reached only when
            // newEntity is null and oldEntity is not.
            if (newEntity != null)
            {
                return;
            }

            if (oldEntity == null)
            {
                return;
            }

            _securityProvider.CheckAccess<ZALNETIA.Common.Domain.Test>(AccessType.DirectTestAccess, AccessType.AllowTestDelete);
        }
    }
}
