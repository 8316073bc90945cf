/*
 * Runs after a release is saved or deleted. When an old copy exists and the release was deleted or
 * its parent changed, the releases left under the old parent in the same project are sorted and
 * renumbered from 1. Only those whose number changed are written back, in one Update call.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// After a release is deleted or moved to another parent, the releases left under its old
    /// parent are renumbered 1, 2, 3 ... in their current SeqNum order, so no gap remains.
    /// </summary>
    public class RecalculateSeqNums : IBizPostRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public RecalculateSeqNums(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public void Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            // With no old copy, as on an add, no release has left a parent, so there is nothing to
            // close up.
            if (oldEntity == null)
            {
                return;
            }

            var oldParentId = oldEntity.ParentId ?? 0;
            // A null and a 0 parent both mean top level, so a change between them is not a move.
            if (newEntity != null && (newEntity.ParentId ?? 0) == oldParentId)
            {
                return;
            }

            var projectId = oldEntity.ProjectId;
            // Top-level releases may store null or 0 as parent, so both are read; ThenBy Id fixes
            // the order of equal SeqNums.
            var siblings = (oldParentId == 0
                    ? _releaseRepository.GetCollection(r => r.ProjectId == projectId && (r.ParentId == null || r.ParentId == 0))
                    : _releaseRepository.GetCollection(r => r.ProjectId == projectId && r.ParentId == oldParentId))
                .OrderBy(r => r.SeqNum)
                .ThenBy(r => r.Id)
                .ToList();

            var changed = new List<Domain.Release>();
            for (var i = 0; i < siblings.Count; i++)
            {
                // SeqNums 1, 3, 4 become 1, 2, 3, and only the last two are updated.
                if (siblings[i].SeqNum != i + 1)
                {
                    siblings[i].SeqNum = i + 1;
                    changed.Add(siblings[i]);
                }
            }

            if (changed.Any())
            {
                _releaseRepository.Update(changed);
            }
        }
    }
}
