/*
 * Requires only Read access on TEntity's type on every call. Both entity versions are ignored, so
 * creates, updates, deletes and calls with both versions null all face the same single check.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntity
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    public class CheckReadAccess<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckReadAccess(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            _securityProvider.CheckAccess<TEntity>(AccessType.Read);
        }
    }
}
