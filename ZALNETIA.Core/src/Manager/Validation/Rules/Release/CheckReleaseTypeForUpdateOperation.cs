/*
 * Rejects an update that changes a release's type, while inserts (oldEntity null) and deletes
 * (newEntity null) pass.
 */
using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    public class CheckReleaseTypeForUpdateOperation : ValidationsBase<Domain.Release>
    {
        public override void Check(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity == null)
            {
                return;
            }

            // Lowercasing both sides makes the comparison ignore case, so changing "R" to "r" is
            // allowed.
            if ( (newEntity.ReleaseType.ToLower() != oldEntity.ReleaseType.ToLower()))
            {
                throw new Exception("The release type cannot be changed.");
            }
        }
    }
}
