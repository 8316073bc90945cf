/*
 * After a bulk move to another project, changes the audit records of each moved entity from the
 * old project Id to the request's project Id. The old project is read from the first old entity
 * only and stays zero when no old entities are given. The repository is called once per new
 * entity.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post
{
    public class UpdateAuditAfterBulkMoveToProject<TEntity> : IBizPostBulkRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IAuditNewRepository _auditRepository;

        public UpdateAuditAfterBulkMoveToProject(ILorbevelRequestContext requestContext,
            IAuditNewRepository auditRepository)
        {
            _requestContext = requestContext;
            _auditRepository = auditRepository;
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Only the two move-to-project actions are handled. Any other bulk action returns at
            // once.
            if (_requestContext.BulkAction != BulkAction.MoveToProject
                && _requestContext.BulkAction != BulkAction.MoveToProjectKeepIds)
            {
                return;
            }

            if (newEntities == null)
            {
                return;
            }

            var entityCode = _requestContext.EntityCode.ToString();

            var oldProjectId = 0;
            if (oldEntities != null && oldEntities.Any())
            {
                // The first old entity stands for all of them, so every moved entity is taken to
                // come from that one project.
                oldProjectId = (oldEntities[0] as ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity).ProjectId;
            }

            foreach (var entity in newEntities)
            {
                // Each call passes the entity code string, the old and new project Ids and the
                // moved entity's Id.
                _auditRepository.UpdateProjId(entityCode, oldProjectId,
                    _requestContext.ProjId, entity.Id);
            }
        }
    }
}
