/*
 * Ensures a test host's DeptId points to an existing department. The department repository is
 * queried only on create or when an update changes DeptId.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using System;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestHost
{
    public class CheckDeptId : ValidationsBase<Common.Domain.TestHost>
    {
        private readonly IDeptRepository _deptRepository;
        public CheckDeptId(IDeptRepository deptRepository)
        {
            _deptRepository = deptRepository;
        }

        public override void Check(Common.Domain.TestHost newEntity, Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }
            // An unchanged department on update needs no lookup.
            if (oldEntity != null && newEntity.DeptId == oldEntity.DeptId)
            {
                return;
            }
            var deptId = newEntity.DeptId;
            // For example, moving a host from department 3 to 9 counts departments with Id 9, and
            // a count of zero throws with that ID in the message.
            if (_deptRepository.Count(x => x.Id == deptId) == 0)
            {
                throw new Exception($"Invalid department ID ('{deptId}'), please try again.");
            }
        }
    }
}
