/*
 * Writes an audit entry for deleted test runs, recording the run's start date, creating user, test
 * set, configuration and release. Single calls act only when the new entity is null and the old
 * one exists. Bulk calls act only for a Delete bulk action with an empty new list and a non-empty
 * old list. The request context's entity code is set to TestRun for each audit write and to
 * TestPlan afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post
{
    using Common = ZALNETIA.Common;

    public class WriteAuditForTestRun : IBizPostRule<Common.Domain.TestRun>, IBizPostBulkRule<Common.Domain.TestRun>
    {
        private readonly IAuditNewManager _auditManager;
        private readonly ILorbevelRequestContext _context;

        public WriteAuditForTestRun(IAuditNewManager auditManager, ILorbevelRequestContext context)
        {
            _auditManager = auditManager;
            _context = context;
        }

        public void Process(Common.Domain.TestRun newEntity, Common.Domain.TestRun oldEntity)
        {
            // On the single path FKId is not set, so the audit uses whatever value the context
            // already holds.
            if (newEntity != null)
                return;

            if (oldEntity == null)
                return;

            ProcessEntity(oldEntity);
        }

        public void Process(List<Common.Domain.TestRun> newEntities, List<Common.Domain.TestRun> oldEntities)
        {
            // Returns unless all three hold: the bulk action is Delete, the new list is null or
            // empty, and the old list is non-empty.
            if (_context.BulkAction != BulkAction.Delete
                ||  
                ((newEntities != null && (newEntities.Any())) || (oldEntities == null || !oldEntities.Any())))
                return;
            
            foreach (var oldEntity in oldEntities)
            {
                // FKId is set for each run before its audit write, so each entry is tied to that
                // run. After the loop it holds the last run's id.
                _context.FKId = oldEntity.Id;
                ProcessEntity(oldEntity);
            }
        }

        private void ProcessEntity(Common.Domain.TestRun oldEntity)
        {
            _context.EntityCode = EntityCode.TestRun;

            var testSetId = oldEntity.TestSetId;
            // A missing configuration or release is written as 0 in the audit text.
            var configId = oldEntity.TestConfigId ?? 0;
            var releaseId = oldEntity.ReleaseId ?? 0;

            _auditManager.Add(new Common.Domain.Audit
            {
                Title = "Deleted Test Run History",
                OldValue = $"Run Date {oldEntity.DateStarted.ToString("MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture)}, by User {oldEntity.CreateUserId} with Test Set {testSetId}, Configuration {configId}, Release {releaseId}",
                NewValue = "N/A"
            });

            // The entity code is left as TestPlan rather than being set back to its earlier value.
            _context.EntityCode = EntityCode.TestPlan;
        }
    }
}
