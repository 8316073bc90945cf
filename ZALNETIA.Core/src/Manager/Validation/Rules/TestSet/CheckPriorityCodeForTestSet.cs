/*
 * Validates a test set's PriorityCode against the project's "TestSetPriority" codes and throws
 * when the lookup rejects it. Both Check overloads end in the same path.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestSet
{
    public class CheckPriorityCodeForTestSet : CommonValidationsBase, IValidationRule<Common.Domain.TestSet>
    {
        public CheckPriorityCodeForTestSet(IValidationRepository validationRepository,
                                           IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (newEntity == null) return;
            // A blank priority is accepted outright. This test comes before the old-value
            // comparison, so a cleared priority is never looked up.
            if (string.IsNullOrWhiteSpace(newEntity.PriorityCode)) return;            
            if (oldEntity != null && newEntity.PriorityCode == oldEntity.PriorityCode) return;

            // Unlike the schedule rules, the lookup gets the set's ProjectId as its first
            // argument.
            if (!IsValidValidationCode(newEntity.ProjectId, "TestSetPriority", newEntity.PriorityCode))                
            {
                throw new Exception(string.Format("Invalid Priority Code ('{0}'), please try again.", newEntity.PriorityCode));                
            }
        }

        /// <summary>
        /// newEntities is ignored, and each item is checked alone.
        /// </summary>
        public void Check(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity, List<Common.Domain.TestSet> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
