/*
 * Requires Close permission on TEntity when a save gives an entity a status containing Closed.
 * Deletes, unchanged statuses and blank statuses are skipped, while a create with a closing status
 * is checked.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    public class AllowClose<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, IHasStatusCode, IEntity
    {
        private readonly ISecurityProvider _securityProvider;

        public AllowClose(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null
                && oldEntity.StatusCode == newEntity.StatusCode)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(newEntity.StatusCode))
            {
                return;
            }

            // The substring match is case-sensitive, so Closed and ReClosed trigger the check but
            // closed does not. The permission is looked up only for matching statuses.
            if (newEntity.StatusCode.Contains("Closed")
                && !_securityProvider.HasAccess<TEntity>(AccessType.Close))
            {
                throw new Exception("You have no permissions to close items. Please choose a different status.");
            }
        }
    }
}
