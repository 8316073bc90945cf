using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// Deleting a release also deletes every release below it (its iterations and their builds).
    /// </summary>
    public class RemoveChildReleases : IBizPostRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public RemoveChildReleases(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public void Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            // Only a delete (no new entity) removes children.
            if (newEntity != null || oldEntity == null)
            {
                return;
            }

            var childIds = ReleaseTree.GetDescendants(_releaseRepository, oldEntity.Id).Select(r => r.Id).ToList();
            if (childIds.Any())
            {
                _releaseRepository.Remove(childIds);
            }
        }
    }
}
