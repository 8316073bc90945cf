/*
 * Enforces the parent rules for a release being saved. With a positive ParentId, the parent must
 * exist in the same project and its type must fit the child's type; without one, the type must be
 * R. Deletes, where newEntity is null, are skipped.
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

    public class CheckReleaseParent : ValidationsBase<Domain.Release>
    {
        private readonly IReleaseRepository _releaseRepository;

        public CheckReleaseParent(IReleaseRepository releaseRepository)
        {
            _releaseRepository = releaseRepository;
        }

        public override void Check(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // A ParentId of null, 0 or a negative number goes to the else branch and is treated as
            // no parent.
            if (newEntity.ParentId != null && newEntity.ParentId > 0)
            {
                var parentId = newEntity.ParentId.Value;
                var projId = newEntity.ProjectId;
                // The lookup filters on newEntity.ProjectId, so a parent in another project is
                // reported as missing.
                var parentRelease = _releaseRepository.GetCollection(
                            query: x => x.Id == parentId && x.ProjectId == projId).FirstOrDefault();

                if (parentRelease == null)
                {
                    throw new Exception("The specified parent release does not exist.");
                }

                ReleaseType releaseType;
                // The child's type is parsed only after the parent is found, so a missing parent
                // is reported first even when the child's type is also bad.
                if (!Enum.TryParse(newEntity.ReleaseType, out releaseType))
                {
                    throw new Exception($@"Invalid release type '{newEntity.ReleaseType}'");
                }

                ReleaseType parentReleaseType;
                if (!Enum.TryParse(parentRelease.ReleaseType, out parentReleaseType))
                {
                    throw new Exception($@"Invalid parent release type '{parentRelease.ReleaseType}'");
                }

                switch (releaseType)
                {
                    case ReleaseType.I:
                        if (parentReleaseType != ReleaseType.R)
                        {
                            throw new Exception("The type of the parent release must be Release.");
                        }
                        break;
                    case ReleaseType.B:
                        if (parentReleaseType != ReleaseType.R && parentReleaseType != ReleaseType.I)
                        {
                            throw new Exception("The type of the parent release must be Release or Iteration.");
                        }
                        break;
                    case ReleaseType.R:
                        throw new Exception("A release of the Release type cannot have a parent.");
                    default:
                        throw new ArgumentOutOfRangeException(@"ReleaseType");
                }
            }
            else
            {
                // This comparison ignores case, while Enum.TryParse above does not: "r" with no
                // parent passes, but "r" with a parent fails to parse.
                if (!string.Equals(newEntity.ReleaseType, ReleaseType.R.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception("The Parent Item field must not be empty.");
                }
            }
        }
    }
}
