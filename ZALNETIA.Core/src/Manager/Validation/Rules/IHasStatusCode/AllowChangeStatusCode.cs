/*
 * Enforces project workflow rules when an update changes an entity's status. Creates, deletes,
 * unchanged statuses and blank new statuses pass without a lookup. The workflow entries for the
 * request's entity code, project and old status are fetched. The change is refused only when an
 * entry for the new status exists and is marked as not allowed.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasStatusCode
{
    using System;
    using System.Linq;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Core.Contracts.Manager;

    public class AllowChangeStatusCode<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, IHasStatusCode, IEntity
    {
        private readonly IWorkflowManager _workflowManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public AllowChangeStatusCode(IWorkflowManager workflowManager, ILorbevelRequestContext lorbevelRequestContext)
        {
            _workflowManager = workflowManager;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity == null)
            {
                return;
            }

            if (newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(newEntity.StatusCode))
            {
                return;
            }

            var entityCode = _lorbevelRequestContext.EntityCode;
            var projId = _lorbevelRequestContext.ProjId;
            var oldStatus = oldEntity.StatusCode;
            var newStatus = newEntity.StatusCode;

            var workflows = _workflowManager.GetCollection(x => x.EntityCode == entityCode.ToString() && x.ProjectId == projId && x.Status == oldStatus);

            // No entries for the old status means the workflow places no limits on it, so any
            // transition is accepted.
            if (!workflows.Any())
            {
                return;
            }

            // A transition missing from the entries is also accepted. With entries New to Open
            // allowed and New to Closed not allowed, New to Done passes and New to Closed throws.
            var workflow = workflows.FirstOrDefault(x => x.StatusTransition == newStatus);

            if (workflow == null)
            {
                return;
            }

            if (!workflow.IsAllowed)
            {
                throw new Exception($"The StatusCode value '{oldStatus}' cannot be changed to '{newStatus}'.");
            }
        }
    }
}
