/*
 * Requires Approve permission on TEntity when a save moves an entity into an approving or
 * rejecting status. Deletes, unchanged statuses and blank statuses are skipped. On create, any
 * non-blank status is checked.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    public class AllowApprove<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, IHasStatusCode, IEntity
    {
        private readonly ISecurityProvider _securityProvider;

        public AllowApprove(ISecurityProvider securityProvider)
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

            // Matching is by case-sensitive substring, so Approved or Rejected needs the
            // permission while approved in lowercase does not. Only the new status is examined,
            // not the old one.
            if (newEntity.StatusCode.Contains("Approve")
                || newEntity.StatusCode.Contains("Reject"))
            {
                if (!_securityProvider.HasAccess<TEntity>(AccessType.Approve))
                {
                    throw new Exception("You have no permissions to approve or reject items. Please choose a different status.");
                }
            }
        }
    }
}
