using System;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// Keeps Release.ReleaseId pointing at the top release of the tree: a child (iteration or
    /// build) takes its parent's ReleaseId, a top release its own Id. A new top release has no Id
    /// before the insert, so the post step stores it once the row exists.
    /// </summary>
    public class SetReleaseId : IBizPreRule<Domain.Release>, IBizPostRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public SetReleaseId(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public Domain.Release Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            if (newEntity.ParentId != null && newEntity.ParentId != 0)
            {
                var parent = _releaseRepository.Get(newEntity.ParentId.Value);
                if (parent == null)
                {
                    throw new Exception($"The parent release with the ID {newEntity.ParentId} was not found.");
                }

                newEntity.ReleaseId = parent.ReleaseId != 0 ? parent.ReleaseId : parent.Id;
            }
            else
            {
                newEntity.ReleaseId = newEntity.Id;
            }

            return newEntity;
        }

        void IBizPostRule<Domain.Release>.Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            // Only a top release inserted just now still lacks its own id.
            if (newEntity == null || oldEntity != null || newEntity.Id == 0 || newEntity.ReleaseId != 0)
            {
                return;
            }

            if (newEntity.ParentId != null && newEntity.ParentId != 0)
            {
                return;
            }

            newEntity.ReleaseId = newEntity.Id;
            _releaseRepository.Update(newEntity);
        }
    }
}
