/*
 * Wraps a Defect manager so that removals and updates also write audit records through the audit
 * manager. Each override loads the stored defect first, then runs the wrapped operation, and only
 * afterwards adds the audits. An exception from the wrapped call therefore leaves no audit behind.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class DefectManagerWithAudits : ManagerDecoratorBase<Defect, int>, IDefectManagerWithAudits
    {
        private readonly IAuditManager _auditManager;

        public DefectManagerWithAudits(IManagerContract<Defect, int> baseManager, IAuditManager auditManager) :
            base(baseManager)
        {
            _auditManager = auditManager;
        }

        protected override Expression<Func<Defect, bool>> Filter => null;

        public override void Remove(int entityId)
        {
            // Loaded before the wrapped Remove runs, because the audit's entity code, project and
            // user are read from this stored defect rather than from the id alone.
            var defect = Get(entityId);

            base.Remove(defect.Id);

            var audit = new Audit
            {
                EntityCode = defect.GetEntityCode().ToString(),
                FKId = defect.Id,
                ProjectId = defect.ProjectId,
                UpdateUserId = defect.UpdateUserId,
                Title = "Deleted defect"
            };

            _auditManager.Add(audit);
        }

        public override Defect Update(Defect entity)
        {
            // Must run before base.Update so the prepared audits compare the stored values with
            // the incoming entity rather than with the already updated row.
            var oldDefect = Get(entity.Id);
            var audits = _auditManager.PrepareAuditsForUpdate(oldDefect, entity, entity.UpdateUserId);
            var result = base.Update(entity);
            _auditManager.Add(audits);
            return result;
        }
    }
}
