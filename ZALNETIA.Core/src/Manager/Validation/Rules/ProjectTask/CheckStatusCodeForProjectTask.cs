/*
 * Guards project task status codes. Check throws when a new or changed code is not a TaskStatus
 * value for the task's ProjectId, as answered by IsValidValidationCode from CommonValidationsBase,
 * and returns quietly otherwise.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ProjectTask
{
    /// <summary>
    /// Validates a project task's status code against the project's "TaskStatus" values when the code
    /// is new or changed; a blank code is allowed.
    /// </summary>
    public class CheckStatusCodeForProjectTask : CommonValidationsBase, IValidationRule<ZALNETIA.Common.Domain.ProjectTask>
    {
        public CheckStatusCodeForProjectTask(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity)
        {
            if (newEntity == null) return;
            // An update that leaves StatusCode equal by ordinal string comparison skips the
            // lookup; creates always go on to the check below.
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode) return;

            // The lookup is skipped for null or whitespace codes, so clearing a task's status
            // never fails here.
            if (!string.IsNullOrWhiteSpace(newEntity.StatusCode) && !IsValidValidationCode(newEntity.ProjectId, ZALNETIA.Common.Domain.ValidationType.TaskStatus, newEntity.StatusCode))
            {
                throw new Exception(string.Format("Invalid Status Code ('{0}'), please try again.", newEntity.StatusCode));
            }
        }

        /// <summary>
        /// The other entities of the batch play no part in the check.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity, List<ZALNETIA.Common.Domain.ProjectTask> newEntities)
        {
            Check(newEntity, oldEntity);
        }
    }
}
