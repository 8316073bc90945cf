/*
 * Blocks editing or deleting an entity whose last updater is a different user, unless the caller
 * is a security admin. Only updates and deletes are checked, since a missing old version returns
 * at once. Entities whose own entity code maps to Ts are exempt. File entities are also let
 * through when the caller holds Delete access on Setting.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntity
{
    using System;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Extensions;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

    public class CheckOwnerOnlyAccess<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasUpdateUser, IIdentifiableEntity<int>, IEmbeddedDomainEntity
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ISecurityProvider _securityProvider;

        public CheckOwnerOnlyAccess(
            ILorbevelRequestContext requestContext,
            ISecurityProvider securityProvider)
        {
            _requestContext = requestContext;
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (oldEntity == null)
            {
                return;
            }

            // On delete the new version is null, so the old one supplies the entity code, the last
            // updater and the ID.
            var entity = newEntity ?? oldEntity;

            if (((IEntityCodeSpecificEntity)entity).EntityCode.ToEntityCode() == EntityCode.Ts)
            {
                return;
            }

            var entityCode = EntityExtension.GetEntityCode<TEntity>();

            if (!_requestContext.IsSecurityAdmin)
            {
                if (entity.UpdateUserId != _requestContext.UserId)
                {
                    // A foreign entity is let through only if both hold: its type is File and the
                    // caller can delete Settings. Any other entity code throws.
                    if (entityCode != EntityCode.File
                        || !_securityProvider.HasAccess(EntityCode.Setting, AccessType.Delete))
                    {
                        var entityName = entityCode.GetUserFriendlyEntityNameSingular();
                        throw new Exception($"You cannot edit or delete the {entityName} with the ID {entity.Id} because it belongs to an another person.");
                    }
                }
            }
        }
    }
}
