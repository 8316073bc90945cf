using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post
{
    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// After a release is saved or deleted, its stored stats are recomputed, and so are those of
    /// its top release when it sits below one (the top release sums its children).
    /// </summary>
    public class UpdateReleaseStats : IBizPostRule<Domain.Release>
    {
        private readonly IReleaseStatRepository _releaseStatRepository;

        public UpdateReleaseStats(IReleaseStatRepository releaseStatRepository)
        {
            _releaseStatRepository = releaseStatRepository;
        }

        public void Process(Domain.Release newEntity, Domain.Release oldEntity)
        {
            var release = newEntity ?? oldEntity;
            if (release == null)
            {
                return;
            }

            var entityCode = EntityCode.Releases.ToString();
            if (newEntity != null)
            {
                _releaseStatRepository.UpdateReleaseStats(release.Id, entityCode);
            }

            if (release.ReleaseId != 0 && release.ReleaseId != release.Id)
            {
                _releaseStatRepository.UpdateReleaseStats(release.ReleaseId, entityCode);
            }
        }
    }
}
