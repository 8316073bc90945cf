/*
 * Turns a change to a Validation record into a permission check for the matching access type,
 * which is worked out from which side of the change is missing.
 */
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// Defines the <see cref="CheckAccessForValidation" />
    /// </summary>
    public class CheckAccessForValidation : ValidationsBase<Domain.Validation>
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckAccessForValidation(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        /// <summary>
        /// Defines the newEntity.
        /// </summary>
        /// <param name="newEntity">The newEntity<see cref="Domain.Validation"/>.</param>
        /// <param name="oldEntity">The oldEntity<see cref="Domain.Validation"/>.</param>
        public override void Check(Domain.Validation newEntity, Domain.Validation oldEntity)
        {
            // There is nothing to authorize when neither side exists.
            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            // Only the old record exists, so the change is a removal and Delete access is checked.
            // A null old record checks Add, and a record present on both sides checks Update.
            if (newEntity == null)
            {
                _securityProvider.CheckAccess<Domain.Validation>(AccessType.Delete);
                return;
            }

            if (oldEntity == null)
            {
                _securityProvider.CheckAccess<Domain.Validation>(AccessType.Add);

                return;
            }

            _securityProvider.CheckAccess<Domain.Validation>(AccessType.Update);
        }
    }
}
