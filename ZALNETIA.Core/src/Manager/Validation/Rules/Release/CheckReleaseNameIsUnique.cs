/*
 * Rejects a release whose title repeats another release's title within the same scope in the
 * request's project. The scope is chosen in this order: siblings under the same non-zero ParentId,
 * else releases sharing a ReleaseId that is non-zero and differs from the release's own Id, else
 * releases in the same FolderId. The batch overload first compares the entity with the other items
 * of newEntities and then checks the repository, leaving out every id in the batch. The
 * two-argument overload checks only the repository, leaving out the entity's own id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    public class CheckReleaseNameIsUnique : IValidationRule<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;
        private readonly ILorbevelRequestContext _context;

        public CheckReleaseNameIsUnique(
            ILorbevelRequestContext context,
            IReleaseRepository releaseRepository)
        {
            _context = context;
            _releaseRepository = releaseRepository;
        }

        /// <summary>
        /// newEntities is the whole batch being saved, so duplicates between unsaved items are
        /// caught before the repository is asked about any of them.
        /// </summary>
        public void Check(Domain.Release newEntity, Domain.Release oldEntity, List<Domain.Release> newEntities)
        {
            if (newEntity == null)
            {
                return;
            }

            var releaseId = newEntity.Id;
            var title = newEntity.Title;
            var projectId = _context.ProjId;

            if (newEntity.ParentId != null && newEntity.ParentId != 0)
            {
                // The entity itself is skipped by reference, and other items are skipped when they
                // share its non-zero Id. With Id 0 every other item counts, so two new releases
                // with the same title under ParentId 5 throw here.
                if (
                    newEntities.Any(
                        f =>
                            f.ProjectId == projectId && f.ParentId == newEntity.ParentId && f.Title == title &&
                            !ReferenceEquals(f, newEntity) && (releaseId == 0 || f.Id != releaseId)))
                {
                    throw new Exception(
                        "The release title should be unique among the children of the same parent.");
                }
            }
            else if (newEntity.ReleaseId != 0 && newEntity.ReleaseId != newEntity.Id)
            {
                if (
                    newEntities.Any(
                        f =>
                            f.ProjectId == projectId && f.ReleaseId == newEntity.ReleaseId && f.Title == title &&
                            !ReferenceEquals(f, newEntity) && (releaseId == 0 || f.Id != releaseId)))
                {
                    throw new Exception("The release title should be unique in the release parent.");
                }
            }

            else if (
                newEntities.Any(
                    f =>
                        f.ProjectId == projectId && f.FolderId == newEntity.FolderId && f.Title == title &&
                        !ReferenceEquals(f, newEntity) && (releaseId == 0 || f.Id != releaseId)))
            {
                throw new Exception("The release title should be unique in a folder.");
            }

            // Passing all batch ids keeps the repository check from matching stored rows that this
            // same batch is saving. New items add 0 to the list.
            InternalCheck(newEntity, oldEntity, newEntities.Select(r => r.Id).ToList());
        }

        public void Check(Domain.Release newEntity, Domain.Release oldEntity)
        {
            InternalCheck(newEntity, oldEntity);
        }

        private void InternalCheck(Domain.Release newEntity, Domain.Release oldEntity, List<int> excludeIds = null)
        {
            if (newEntity == null)
            {
                return;
            }

            var releaseId = newEntity.Id;
            var title = newEntity.Title;
            var projectId = _context.ProjId;

            if (excludeIds == null)
            {
                // Without a batch, only the release's own id is excluded, so an update does not
                // collide with its own stored row.
                excludeIds = new List<int>() { releaseId };
            }
            // Copied to an array for use inside the repository query predicates.
            var excludeArray = excludeIds.ToArray();

            if (newEntity.ParentId != null && newEntity.ParentId != 0)
            {
                if (
                    _releaseRepository.GetCollection(query: f => f.ProjectId == projectId && f.ParentId == newEntity.ParentId &&
                            f.Title == title &&
                            !excludeArray.Contains(f.Id)).Any())
                {
                    throw new Exception(
                        "The release title should be unique among the children of the same parent.");
                }
            }
            else if (newEntity.ReleaseId != 0 && newEntity.ReleaseId != newEntity.Id)
            {
                if (
                    _releaseRepository.GetCollection(query: f =>
                            f.ProjectId == projectId && f.ReleaseId == newEntity.ReleaseId &&
                            f.Title == title &&
                            !excludeArray.Contains(f.Id)).Any())
                {
                    throw new Exception("The release title should be unique in the release parent.");
                }
            }
            else
            {
                if (
                    _releaseRepository.GetCollection(query: f =>
                            f.ProjectId == projectId && f.FolderId == newEntity.FolderId &&
                            f.Title == title &&
                            !excludeArray.Contains(f.Id)).Any())
                {
                    throw new Exception("The release title should be unique in a folder.");
                }
            }
        }
    }
}
