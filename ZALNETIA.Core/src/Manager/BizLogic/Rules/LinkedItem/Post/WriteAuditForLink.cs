using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Post
{
    /// <summary>
    /// WriteAuditForLink writes audit records for linked item creation and removal.
    /// </summary>
    public class WriteAuditForLink : IBizPostRule<ZALNETIA.Common.Domain.LinkedItem>
    {
        private readonly IAuditNewRepository _auditRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteAuditForLink"/> rule.
        /// </summary>
        public WriteAuditForLink(IAuditNewRepository auditRepository)
        {
            _auditRepository = auditRepository;
        }

        public void Process(ZALNETIA.Common.Domain.LinkedItem newEntity, ZALNETIA.Common.Domain.LinkedItem oldEntity)
        {
            // Only adds and removes are audited; an update with both entities set writes nothing.
            if (newEntity != null && oldEntity != null) return;
            if (newEntity != null)
            {
                WriteAddLinkAudit(newEntity);
            }
            else if (oldEntity != null)
            {
                WriteRemovedLinkAudit(oldEntity);
            }
        }

        /// <summary>
        /// Writes an audit record when adding a new linked item.
        /// </summary>
        private void WriteAddLinkAudit(ZALNETIA.Common.Domain.LinkedItem link)
        {
            var auditLinkForEntity = CreateNewLinkAudit(link.FKId,
                link.EntityCode,
                link.LinkedFkId,
                link.LinkedEntityCode,
                link.UpdateUserId,
                link.ProjectId);
            var auditLinkForLinkedEntity = CreateNewLinkAudit(link.LinkedFkId,
                link.LinkedEntityCode,
                link.FKId,
                link.EntityCode,
                link.UpdateUserId,
                link.ProjectId);
            // Each link is audited on both sides, so the history of each entity shows the link.
            _auditRepository.Add(new List<ZALNETIA.Common.Domain.Audit> { auditLinkForEntity, auditLinkForLinkedEntity });
        }

        /// <summary>
        /// Writes an audit record when removing a linked item.
        /// </summary>
        private void WriteRemovedLinkAudit(ZALNETIA.Common.Domain.LinkedItem link)
        {
            var auditRemovedLinkForEntity = CreateRemovedLinkAudit(link.FKId,
                link.EntityCode,
                link.LinkedFkId,
                link.LinkedEntityCode,
                link.UpdateUserId,
                link.ProjectId);
            var auditRemovedLinkForLinkedEntity = CreateRemovedLinkAudit(link.LinkedFkId,
                link.LinkedEntityCode,
                link.FKId,
                link.EntityCode,
                link.UpdateUserId,
                link.ProjectId);
            // Removal is audited on both sides in the same way as an add.
            _auditRepository.Add(new List<ZALNETIA.Common.Domain.Audit>
                { auditRemovedLinkForEntity, auditRemovedLinkForLinkedEntity });
        }

        /// <summary>
        /// Creates an audit record for the entity that linked to another entity.
        /// </summary>
        /// <param name="entityId">The ID of the entity being audited.</param>
        /// <param name="entityCode">The entity code of the entity being audited.</param>
        /// <param name="linkedEntityId">The ID of the entity it was linked to.</param>
        /// <param name="linkedEntityCode">The entity code of the entity it was linked to.</param>
        /// <param name="userId">The user ID performing the action.</param>
        /// <param name="projectId">The project ID.</param>
        /// <returns>An audit record for the linking action.</returns>
        private ZALNETIA.Common.Domain.Audit CreateNewLinkAudit(int entityId,
            string entityCode,
            int linkedEntityId,
            string linkedEntityCode,
            int userId,
            int projectId)
        {
            // The title uses the friendly name of the other entity, while the values store its id.
            var linkedEntityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(linkedEntityCode);
            return new ZALNETIA.Common.Domain.Audit
            {
                FKId = entityId,
                EntityCode = entityCode,
                ProjectId = projectId,
                Title = $"Linked to {linkedEntityName}",
                OldValue = "N/A",
                NewValue = linkedEntityId.ToString(),
                UpdateUserId = userId
            };
        }

        /// <summary>
        /// Creates an audit record for the entity that unlinked from another entity.
        /// </summary>
        /// <param name="entityId">The ID of the entity being audited.</param>
        /// <param name="entityCode">The entity code of the entity being audited.</param>
        /// <param name="linkedEntityId">The ID of the entity it was unlinked from.</param>
        /// <param name="linkedEntityCode">The entity code of the entity it was unlinked from.</param>
        /// <param name="userId">The user ID performing the action.</param>
        /// <param name="projectId">The project ID.</param>
        /// <returns>An audit record for the unlinking action.</returns>
        private ZALNETIA.Common.Domain.Audit CreateRemovedLinkAudit(int entityId,
            string entityCode,
            int linkedEntityId,
            string linkedEntityCode,
            int userId,
            int projectId)
        {
            // The removal audit mirrors the add audit, with the old and new values swapped.
            var linkedEntityName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(linkedEntityCode);
            return new ZALNETIA.Common.Domain.Audit
            {
                FKId = entityId,
                EntityCode = entityCode,
                ProjectId = projectId,
                Title = $"Link to {linkedEntityName} removed",
                OldValue = linkedEntityId.ToString(),
                NewValue = "N/A",
                UpdateUserId = userId
            };
        }
    }
}
