/*
 * Requires Read access on the Test type whatever TEntity is, ignoring both entity versions. Any
 * entity using this rule is gated by the caller's right to read tests rather than by a right on
 * its own type.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntity
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    public class CheckTestReadAccess<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity
    {
        private readonly ISecurityProvider _securityProvider;

        public CheckTestReadAccess(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            _securityProvider.CheckAccess<Test>(AccessType.Read);
        }
    }
}
