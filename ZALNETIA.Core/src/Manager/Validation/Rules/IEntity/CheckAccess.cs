/*
 * Enforces type-level permissions on TEntity for a save or delete, choosing the right from which
 * entity versions are present. Read is demanded first. A missing new version means Delete, a
 * missing old version means Create, and both present means Update. When Update is denied, the
 * helper decides from the old version whether Create access can stand in for it.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntity
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Exceptions;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager.Helpers;

    public class CheckAccess<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ICheckAccessValidationRuleHelper _checkAccessValidationRuleHelper;

        public CheckAccess(ISecurityProvider securityProvider, ICheckAccessValidationRuleHelper checkAccessValidationRuleHelper)
        {
            _securityProvider = securityProvider;
            _checkAccessValidationRuleHelper = checkAccessValidationRuleHelper;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            // Runs before the null checks, so even a call with both versions null requires Read.
            _securityProvider.CheckAccess<TEntity>(AccessType.Read);

            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            if (newEntity == null)
            {
                _securityProvider.CheckAccess<TEntity>(AccessType.Delete);
                return;
            }

            if (oldEntity == null)
            {
                _securityProvider.CheckAccess<TEntity>(AccessType.Create);
                return;
            }

            // A denied Update arrives as AccessDeniedException. If the helper accepts the old
            // entity, passing the Create check is enough; otherwise the caught denial is rethrown.
            try
            {
                _securityProvider.CheckAccess<TEntity>(AccessType.Update);
            }
            catch (AccessDeniedException e)
            {
                if (_checkAccessValidationRuleHelper.NeedCheckAddAccess(oldEntity))
                {
                    _securityProvider.CheckAccess<TEntity>(AccessType.Create);
                }
                else
                {
                    throw e;
                }
            }
        }
    }
}
