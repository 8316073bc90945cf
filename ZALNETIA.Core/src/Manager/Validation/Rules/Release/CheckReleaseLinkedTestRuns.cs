/*
 * Blocks deleting a release while test runs in its project point at it or at releases gathered
 * with it. Like the linked-item rule, it runs only for deletes, where oldEntity is set and
 * newEntity is null. It builds the id set from the release type, then loads matching test runs
 * from the repository and throws if any exist.
 */
using System;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    public class CheckReleaseLinkedTestRuns : ValidationsBase<Domain.Release>
    {
        private readonly ITestRunsRepository _testRunsRepository;
        private readonly IReleaseRepository _releaseRepository;

        public CheckReleaseLinkedTestRuns(
            ITestRunsRepository testRunsRepository,
            IReleaseRepository releaseRepository)
        {
            _testRunsRepository = testRunsRepository;
            _releaseRepository = releaseRepository;
        }

        public override void Check(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (oldEntity == null)
            {
                return;
            }

            if (newEntity != null)
            {
                return;
            }

            ReleaseType releaseType;
            // Text that cannot be parsed throws here. Numeric text that names no member still
            // parses and reaches the default branch.
            if (!Enum.TryParse(oldEntity.ReleaseType, out releaseType))
            {
                throw new Exception($@"Invalid release type '{oldEntity.ReleaseType}'");
            }

            var releaseId = oldEntity.Id;

            System.Collections.Generic.IEnumerable<int> releases = null;
            switch (releaseType)
            {
                case ReleaseType.R:
                    releases = _releaseRepository.GetCollection(query: r => r.ReleaseId == releaseId).Select(r => r.Id).ToList();
                    break;
                case ReleaseType.I:
                    releases = _releaseRepository.GetCollection(query: r => r.ParentId == releaseId || r.Id == releaseId).Select(r => r.Id).ToList();
                    break;
                case ReleaseType.B:
                    releases = new[] { releaseId };
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"ReleaseType");
            }


            // A run with a null ReleaseId is compared as 0. The project filter uses
            // oldEntity.ProjectId, not the request context.
            var testRuns = _testRunsRepository.GetCollection(query:
                x => releases.Contains(x.ReleaseId ?? 0) && x.ProjectId == oldEntity.ProjectId).ToList();

            if (testRuns.Any())
            {
                throw new Exception($@"Unable to delete {oldEntity.ReleaseType} because test runs are assigned to it or to one of its children.");
            }
        }
    }
}
