/*
 * Demands Assign permission on TEntity whenever a save sets or changes the assignee. The check is
 * skipped for deletes and for saves that leave the assignee as it was.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasAssignee
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;

    public class AllowAssign<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasAssignee
    {
        private readonly ISecurityProvider _securityProvider;

        public AllowAssign(ISecurityProvider securityProvider)
        {
            _securityProvider = securityProvider;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (IsCheckNeeded(newEntity, oldEntity))
            {
                _securityProvider.CheckAccess<TEntity>(AccessType.Assign);
            }
        }

        private static bool IsCheckNeeded(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return false;
            }

            // On create, an assignee ID of 0 means no assignee and needs no permission. On update
            // any change counts, including clearing it to 0 or moving it from 5 to 7.
            if (oldEntity == null && newEntity.AssigneeUserId != 0)
            {
                return true;
            }

            if (oldEntity != null && newEntity.AssigneeUserId != oldEntity.AssigneeUserId)
            {
                return true;
            }

            return false;
        }
    }
}
