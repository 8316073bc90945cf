/*
 * Rejects a test configuration whose title is already used by another configuration in the current
 * project. The project ID comes from the request context, the configuration repository runs the
 * match query, and any match throws.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    public class CheckConfigurationTitleIsUnique : ValidationsBase<Common.Domain.TestConfiguration>
    {
        private readonly ITestConfigurationRepository _testConfigurationRepository;
        private readonly ILorbevelRequestContext _context;
        public CheckConfigurationTitleIsUnique(ITestConfigurationRepository testConfigurationRepository,
            ILorbevelRequestContext context)
        {
            _testConfigurationRepository = testConfigurationRepository;
            _context = context;
        }

        public override void Check(Common.Domain.TestConfiguration newEntity, Common.Domain.TestConfiguration oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Id and Title are copied into locals so the repository predicate compares against
            // fixed values.
            var id = newEntity.Id;
            var title = newEntity.Title;
            var projectId = _context.ProjId;

            // Excluding the entity's own Id lets an update keep its current title. For example,
            // renaming configuration 5 to a title already held by configuration 7 in the same
            // project throws.
            var configurationsWithSameName = _testConfigurationRepository
                 .GetCollection((c => c.ProjectId == projectId
                 && c.Title == title
                 && c.Id != id)).Any();
            if (configurationsWithSameName)
            {

                throw new Exception($"The configuration name must be unique. There is already such a configuration name in this project.");
            }
        }
    }
}
