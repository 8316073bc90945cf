/*
 * Checks a test set's StatusCode against the "TestSetStatus" validation codes for its ProjectId
 * whenever the code is new or differs from the stored set. On failure it throws with the offending
 * code.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
    public class CheckStatusCodeForTestSet : CommonValidationsBase, IValidationRule<Common.Domain.TestSet>
    {
        public CheckStatusCodeForTestSet(IValidationRepository validationRepository,
                                         IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (newEntity == null) return;
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode) return;

            // There is no blank check here, so a null or empty StatusCode still reaches the
            // lookup, unlike in the priority rule.
            if (!IsValidValidationCode(newEntity.ProjectId, "TestSetStatus", newEntity.StatusCode))                 
            {
                throw new Exception(string.Format("Invalid Status Code ('{0}'), please try again.", newEntity.StatusCode));                 
            }
        }

        /// <summary>
        /// Delegates to the two-entity Check, and the batch list plays no part.
        /// </summary>
        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity, List<Common.Domain.TestSet> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
