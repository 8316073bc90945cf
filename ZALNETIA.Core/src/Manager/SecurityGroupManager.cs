/*
 * Wraps a base manager for security groups and adds access to their privilege rows, which live in
 * a separate repository and are tied to a group by SecurityGroupId. Privilege reads and adds go
 * straight to that repository. Lookups of a group by name go through the inherited collection
 * query. Privilege verification is handed to the repository together with the caller's allowAll
 * flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class SecurityGroupManager :
        ManagerDecoratorBase<SecurityGroup, int>,
        ISecurityGroupManager,
        IToManyRelation<SecurityGroupPriv>,
        IManagerContract<SecurityGroup, int>
    {
        private readonly ISecurityGroupPrivRepository _securityGroupPrivRepository;

        public SecurityGroupManager(
            IManagerContract<SecurityGroup, int> baseManager,
            ISecurityGroupPrivRepository securityGroupPrivRepository
        )
            : base(baseManager)
        {
            _securityGroupPrivRepository = securityGroupPrivRepository;
        }

        protected override Expression<System.Func<SecurityGroup, bool>> Filter => null;

        /// <summary>
        /// Explicit interface member, so callers reach it only through an
        /// IToManyRelation&lt;SecurityGroupPriv&gt; reference; it returns every privilege whose
        /// SecurityGroupId equals the given id.
        /// </summary>
        IEnumerable<SecurityGroupPriv> IToManyRelation<SecurityGroupPriv>.GetRelatedEntitiesById(int entityId)
        {
            return _securityGroupPrivRepository.GetCollection(sgp => sgp.SecurityGroupId == entityId);
        }

        public SecurityGroupPriv AddRelatedEntityById(int entityId, SecurityGroupPriv relatedEntity)
        {
            // The passed entity is changed in place, and any SecurityGroupId it already carried is
            // overwritten, so the privilege is always stored under entityId.
            relatedEntity.SecurityGroupId = entityId;

            return _securityGroupPrivRepository.Add(relatedEntity);
        }

        public void RemoveEntityRelatedWithId(int entityId, SecurityGroupPriv relatedEntity)
        {
            throw new System.NotImplementedException();
        }

        void IToManyRelation<SecurityGroupPriv>.ConnectExistingEntities(int entityId, int relatedEntityId)
        {
            throw new System.NotImplementedException();
        }

        void IToManyRelation<SecurityGroupPriv>.RemoveExistingConnection(int entityId, int relatedEntityId)
        {
            throw new System.NotImplementedException();
        }

        public SecurityGroup GetByName(string securityGroupName)
        {
            // GroupName is compared by exact equality and the first row the query yields is
            // returned, or null when no group has that name.
            return GetCollection(sg => sg.GroupName == securityGroupName).FirstOrDefault();
        }

        public void VerifyGroupPrivs(int secGroupId, bool allowAll)
        {
            _securityGroupPrivRepository.VerifySecurityGroupPrivs(secGroupId, allowAll);
        }
    }
}
