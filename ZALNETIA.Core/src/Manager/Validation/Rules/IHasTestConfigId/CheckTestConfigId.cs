/*
 * Validates a test configuration ID being set on an entity against the configurations of the
 * current project. Deletes are skipped, as are updates that keep the same TestConfigId, and a null
 * or 0 value means no configuration and is accepted.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasTestConfigId
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Core.Contracts.Repository;

    using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

    public class CheckTestConfigId<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasTestConfigId
    {
        private readonly ITestConfigurationRepository _testConfigurationRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckTestConfigId(
            ITestConfigurationRepository testConfigurationRepository,
            ILorbevelRequestContext requestContext)
        {
            _testConfigurationRepository = testConfigurationRepository;
            _requestContext = requestContext;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Comparing the nullable values treats two nulls as equal, so an update that keeps the
            // ID unset returns here.
            if (oldEntity != null
                && newEntity.TestConfigId == oldEntity.TestConfigId)
            {
                return;
            }

            if (newEntity.TestConfigId.HasValue
                && newEntity.TestConfigId != 0)
            {
                // HasValue was checked above, so the cast reads a present value. The ID must match
                // a configuration whose ProjectId equals the context project, so one from another
                // project counts as missing and throws.
                var id = (int)newEntity.TestConfigId;
                var projId = _requestContext.ProjId;
                var count = _testConfigurationRepository.Count(x => x.Id == id && x.ProjectId == projId);
                if (count == 0)
                {
                    throw new Exception($"Invalid test configuration ID ('{newEntity.TestConfigId}'), please try again.");
                }
            }
        }
    }
}
