/*
 * Validates a release ID being set on an entity against the releases of the current project.
 * Deletes are skipped, as are updates that keep the same ReleaseId, and a null or 0 ReleaseId is
 * accepted as no release.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasReleaseId
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;
    using ZALNETIA.Core.Contracts.Repository;

    using ILorbevelRequestContext = ZALNETIA.Common.Contracts.ILorbevelRequestContext;

    public class CheckReleaseId<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity, IHasReleaseId
    {
        private readonly IReleaseRepository _releaseRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public CheckReleaseId(
            IReleaseRepository releaseRepository,
            ILorbevelRequestContext requestContext)
        {
            _releaseRepository = releaseRepository;
            _requestContext = requestContext;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null
                && newEntity.ReleaseId == oldEntity.ReleaseId)
            {
                return;
            }

            if (newEntity.ReleaseId.HasValue
                && newEntity.ReleaseId != 0)
            {
                // HasValue was checked above, so the cast reads a present value. Only a release
                // with this ID whose ProjectId equals the context project counts, so an existing
                // release from another project is rejected, and a count of 0 throws.
                var id = (int)newEntity.ReleaseId;
                var projId = _requestContext.ProjId;
                var count = _releaseRepository.Count(x => x.Id == id && x.ProjectId == projId);
                if (count == 0)
                {
                    throw new Exception($"Invalid release ID ('{newEntity.ReleaseId}'), please try again.");
                }
            }
        }
    }
}
