using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Manager.Validation.Rules.LinkedItem
{
    /// <summary>
    /// Implements validation rule to check the user has got access to the LinkedItem entity.
    /// </summary>
    public class CheckTraceabilityAccess : ValidationsBase<Common.Domain.LinkedItem>
    {
        private readonly ISecurityProvider _securityProvider;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.LinkedItem.CheckTraceabilityAccess class.
        /// </summary>
        public CheckTraceabilityAccess(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        /// <summary>
        /// Checks if the user has got access to the LinkedItem entity.
        /// </summary>
        public override void Check(Common.Domain.LinkedItem newEntity, Common.Domain.LinkedItem oldEntity)
        {
            // View access is checked first and on every call, including the case where both
            // entities are null, so a user without view rights is stopped before any other branch.
            _securityProvider.CheckAccess(AccessType.View, EntityCode.Traceability);

            // With neither entity given there is nothing to add, change or delete, so only the
            // view check applies.
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            // A missing new entity with an existing old one means a removal, so delete access is
            // required; a missing old entity means an insert and needs add access.
            if (newEntity == null)
            {
                _securityProvider.CheckAccess(AccessType.Delete, EntityCode.Traceability);
            }
            else if (oldEntity == null)
            {
                _securityProvider.CheckAccess(AccessType.Add, EntityCode.Traceability);
            }
            else
            {
                _securityProvider.CheckAccess(AccessType.Modify, EntityCode.Traceability);
            }
        }
    }
}
