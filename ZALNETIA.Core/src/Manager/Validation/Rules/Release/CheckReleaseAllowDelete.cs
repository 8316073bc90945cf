/*
 * Blocks deleting a release when linked items refer to it or to the releases gathered with it.
 * Check acts only when oldEntity is set and newEntity is null, which is how a delete reaches it.
 * It parses the stored type, collects the ids to test from the release repository, and then asks
 * the linked-item repository for one matching row in the request's project.
 */
using System;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    public class CheckReleaseAllowDelete : ValidationsBase<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;
        private readonly ILinkedItemRepository _linkedItemRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CheckReleaseAllowDelete(
            ILorbevelRequestContext lorbevelRequestContext,
            IReleaseRepository releaseRepository,
            ILinkedItemRepository linkedItemRepository)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _releaseRepository = releaseRepository;
            _linkedItemRepository = linkedItemRepository;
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
            // Enum.TryParse here is case-sensitive and also accepts numeric text, so a value such
            // as "7" parses to an undefined member and lands in the default branch instead of this
            // throw.
            if (!Enum.TryParse(oldEntity.ReleaseType, out releaseType))
            {
                throw new Exception($@"Invalid release type '{oldEntity.ReleaseType}'");
            }

            var releaseId = oldEntity.Id;

            System.Collections.Generic.IEnumerable<int> releases = null;

            switch (releaseType)
            {
                case ReleaseType.R:
                    // For R, the set is every release whose ReleaseId equals this id. ToList runs
                    // the query once, so the later Contains works on a fixed list of ids.
                    releases = _releaseRepository.GetCollection(query: r => r.ReleaseId == releaseId).Select(r => r.Id).ToList();
                    break;
                case ReleaseType.I:
                    // For I, the set is this release plus every release whose ParentId points to
                    // it.
                    releases = _releaseRepository.GetCollection(query: r => r.ParentId == releaseId || r.Id == releaseId).Select(r => r.Id).ToList();
                    break;
                case ReleaseType.B:
                    releases = new[] { releaseId };
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"ReleaseType");
            }

            var projectId = _lorbevelRequestContext.ProjId;

            // Limit 1 is enough because only the existence of a link matters. The filter matches
            // links with the Release entity code whose FKId is in the collected set, within the
            // project taken from the request context.
            var linkedItems = _linkedItemRepository.GetCollection(query:
                li => li.ProjectId == projectId
                && li.EntityCode == EntityCode.Release.ToString()
                && releases.Contains(li.FKId),
                paging: new PagingParams
                {
                    Limit = 1,
                    Offset = 0
                });

            if (linkedItems.Any())
            {
                throw new Exception($@"You cannot delete {releaseType} because some items are linked to it.");
            }
        }
    }
}
