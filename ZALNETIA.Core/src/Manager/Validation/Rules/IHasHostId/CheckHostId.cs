/*
 * Ensures that a test host newly set on an entity belongs to the caller's department. Deletes are
 * skipped, as are updates that keep the same HostId, and a null or 0 HostId means no host and is
 * accepted. Otherwise the ID must match a test host row whose DeptId equals the request context's
 * department, or the save throws.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasHostId
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Core.Contracts.Repository;

    using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

    public class CheckHostId<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasHostId
    {
        private readonly ITestHostRepository _testHostRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CheckHostId(
            ITestHostRepository testHostRepository,
            ILorbevelRequestContext lorbevelRequestContext)
        {
            _testHostRepository = testHostRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null
                && newEntity.HostId == oldEntity.HostId)
            {
                return;
            }

            if (newEntity.HostId.HasValue
                && newEntity.HostId != 0)
            {
                // HasValue was just checked, so the cast reads a present value. The ID and
                // department are copied into locals that the repository predicate compares
                // against.
                var id = (int)newEntity.HostId;
                var deptId = _lorbevelRequestContext.DeptId;
                var count = _testHostRepository.Count(x => x.Id == id && x.DeptId == deptId);

                if (count == 0)
                {
                    throw new Exception($"Unable to use the test hosts ('{newEntity.HostId}'). The test hosts do not exist, or they do not belong to your department.");
                }
            }
        }
    }
}
