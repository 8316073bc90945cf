using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// Gives a new release, or one moved under another parent, the next sequence number among its
    /// siblings (same project and parent) unless the caller set one. With siblings numbered up to
    /// 4 the release gets 5.
    /// </summary>
    public class SetSeqNumForRelease : IBizPreRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public SetSeqNumForRelease(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public Domain.Release Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            var parentId = newEntity.ParentId ?? 0;
            var parentChanged = oldEntity != null && (oldEntity.ParentId ?? 0) != parentId;
            if (oldEntity != null && !parentChanged)
            {
                return newEntity;
            }

            if (oldEntity == null && newEntity.SeqNum > 0)
            {
                return newEntity;
            }

            var projectId = newEntity.ProjectId;
            var id = newEntity.Id;
            // As the other sequence rules, an empty sibling set gives a maximum of 0, so the first
            // release gets 1.
            var maxSeq = parentId == 0
                ? _releaseRepository.Max(r => r.SeqNum, r => r.ProjectId == projectId && (r.ParentId == null || r.ParentId == 0) && r.Id != id)
                : _releaseRepository.Max(r => r.SeqNum, r => r.ProjectId == projectId && r.ParentId == parentId && r.Id != id);

            newEntity.SeqNum = maxSeq + 1;
            return newEntity;
        }
    }
}
