/*
 * Runs before saves of entities with a status code. When a status is set on a new entity or
 * differs from the old one, this entity type's workflow rows for the request's project are read.
 * If the row for the new status names a temporal transition, the entity's status is replaced by
 * it. Only one step is taken: the status written is not checked again for a further transition.
 * Both entry points share IsStatusChanged and ApplyTransition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre
{
    /// <summary>
    /// When an entity moves into a status whose project workflow entry names a temporal transition,
    /// the entity passes straight on to that status.
    /// </summary>
    public class StatusTemporalTransition<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity>
        where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.IHasStatusCode
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IWorkflowManager _workflowManager;

        public StatusTemporalTransition(ILorbevelRequestContext requestContext, IWorkflowManager workflowManager)
        {
            _requestContext = requestContext;
            _workflowManager = workflowManager;
        }

        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null || !IsStatusChanged(newEntity, oldEntity))
            {
                return newEntity;
            }

            ApplyTransition(newEntity, GetWorkflows());

            return newEntity;
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null || !newEntities.Any())
            {
                return newEntities;
            }

            // Stays null until the first changed entity, so a batch with no status change makes no
            // query.
            List<ZALNETIA.Common.Domain.Workflow> workflows = null;
            for (var i = 0; i < newEntities.Count; i++)
            {
                // Old copies are paired by position; entities past the end of oldEntities count as
                // new.
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                if (!IsStatusChanged(newEntities[i], oldEntity))
                {
                    continue;
                }

                // The workflow rows are read once, and only when some entity changed its status.
                workflows = workflows ?? GetWorkflows();
                ApplyTransition(newEntities[i], workflows);
            }

            return newEntities;
        }

        /// <summary>
        /// Derived classes may override the entity code used in the lookup; by default it comes
        /// from TEntity.
        /// </summary>
        protected virtual string GetEntityCode()
        {
            return EntityExtension.GetEntityCode<TEntity>().ToString();
        }

        private List<ZALNETIA.Common.Domain.Workflow> GetWorkflows()
        {
            var entityCode = GetEntityCode();
            var projectId = _requestContext.ProjId;

            return _workflowManager.GetCollection(x => x.EntityCode == entityCode && x.ProjectId == projectId).ToList();
        }

        private static bool IsStatusChanged(TEntity newEntity, TEntity oldEntity)
        {
            // An empty or whitespace status never triggers a transition, even when the old one was
            // set.
            if (string.IsNullOrWhiteSpace(newEntity.StatusCode))
            {
                return false;
            }

            // Compared ignoring case, so "open" to "Open" is no change; an entity with no old copy
            // counts as changed whenever it has a status.
            return oldEntity == null || !string.Equals(newEntity.StatusCode, oldEntity.StatusCode, StringComparison.CurrentCultureIgnoreCase);
        }

        private static void ApplyTransition(TEntity newEntity, List<ZALNETIA.Common.Domain.Workflow> workflows)
        {
            // The first row whose Status equals the new status, ignoring case, and whose
            // transition is not blank wins. A row with Status "Done" and transition "Closed" turns
            // a save to "Done" into "Closed".
            var statusWorkflow = workflows.FirstOrDefault(x =>
                string.Equals(x.Status, newEntity.StatusCode, StringComparison.CurrentCultureIgnoreCase) &&
                !string.IsNullOrWhiteSpace(x.StatusTemporalTransition));
            if (statusWorkflow != null)
            {
                newEntity.StatusCode = statusWorkflow.StatusTemporalTransition;
            }
        }
    }
}
