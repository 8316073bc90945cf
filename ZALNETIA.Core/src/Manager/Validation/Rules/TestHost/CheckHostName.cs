/*
 * Rejects a test host whose name is already used by another host in the same department. The
 * lookup runs on create and when an update changes the name or the department, and it counts hosts
 * that match both values.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestHost
{
    public class CheckHostName : ValidationsBase<Common.Domain.TestHost>
    {
        private readonly ITestHostRepository _testHostRepository;
        public CheckHostName(ITestHostRepository testHostRepository)
        {
            _testHostRepository = testHostRepository;
        }

        public override void Check(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }
            // The check is skipped on update when neither the name nor the department changes.
            if (oldEntity != null && newEntity.HostName == oldEntity.HostName && newEntity.DeptId == oldEntity.DeptId)
            {
                return;
            }
            var hostName = newEntity.HostName;
            var deptId = newEntity.DeptId;
            // Name and department both come from the new entity, so a host moved to another
            // department is checked against that department's hosts.
            Expression<Func<Common.Domain.TestHost, bool>> predicate = x => x.HostName == hostName && x.DeptId == deptId;

            // On update, the host's own record is left out so it does not count as a duplicate of
            // itself. For example, host 4 renamed to a name already held by host 8 in its
            // department throws, while the same name in another department passes.
            if (oldEntity != null)
            {
                var id = oldEntity.Id;
                predicate = predicate.And(x => x.Id != id);
            }

            if (_testHostRepository.Count(predicate) != 0)
            {
                throw new Exception($"A host with the name '{hostName}' already exists.");
            }
        }
    }
}
