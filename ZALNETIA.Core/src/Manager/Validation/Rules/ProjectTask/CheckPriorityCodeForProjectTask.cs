/*
 * Check acts as a guard: it throws on failure and returns quietly otherwise. The lookup goes
 * through IsValidValidationCode in CommonValidationsBase, using the task's ProjectId.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ProjectTask
{
    /// <summary>
    /// Validates a project task's priority code against the project's "TaskPriority" values when the code
    /// is new or changed; a blank code is allowed.
    /// </summary>
    public class CheckPriorityCodeForProjectTask : CommonValidationsBase, IValidationRule<ZALNETIA.Common.Domain.ProjectTask>
    {
        public CheckPriorityCodeForProjectTask(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity)
        {
            if (newEntity == null) return;
            // The comparison is plain string equality, so a code that differs only by case or
            // spacing counts as changed and is looked up again.
            if (oldEntity != null && newEntity.PriorityCode == oldEntity.PriorityCode) return;

            // A non-blank code must be known for the task's own project. Otherwise the exception
            // message quotes the code exactly as entered.
            if (!string.IsNullOrWhiteSpace(newEntity.PriorityCode) && !IsValidValidationCode(newEntity.ProjectId, ZALNETIA.Common.Domain.ValidationType.TaskPriority, newEntity.PriorityCode))
            {
                throw new Exception(string.Format("Invalid Priority Code ('{0}'), please try again.", newEntity.PriorityCode));
            }
        }

        /// <summary>
        /// The batch overload ignores the sibling entities.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity, List<ZALNETIA.Common.Domain.ProjectTask> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
