/*
 * Validates a release's status code against the "ReleaseStatus" codes for the release's project,
 * using the base class's IsValidValidationCode. The batch overload simply delegates to the
 * single-entity check.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Release
{
    using Domain = ZALNETIA.Common.Domain;

    public class CheckStatusCodeForRelease : CommonValidationsBase, IValidationRule<Domain.Release>
    {
        public CheckStatusCodeForRelease(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Domain.Release newEntity, Domain.Release oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // An update that keeps the same code skips the lookup, so an already stored code is
            // accepted unchanged.
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            // A null, empty or whitespace code is allowed; only a code with visible characters is
            // looked up.
            if (
                !string.IsNullOrWhiteSpace(newEntity.StatusCode) &&
                !IsValidValidationCode(newEntity.ProjectId, "ReleaseStatus", newEntity.StatusCode))
            {
                throw new Exception(string.Format("Invalid Status Code ('{0}'), please try again.", newEntity.StatusCode));
            }
        }

        public void Check(Domain.Release newEntity, Domain.Release oldEntity, List<Domain.Release> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
