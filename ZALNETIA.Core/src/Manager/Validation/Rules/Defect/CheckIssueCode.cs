/*
 * Validates a defect's issue code against the "BugIssue" category for the defect's project via the
 * inherited IsValidValidationCode and throws on rejection. An update that keeps the old code skips
 * the lookup, as does a null or whitespace code. The list overload delegates to the single-defect
 * check without using the list.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager.Validation.Rules.Defect
{
    public class CheckIssueCode : CommonValidationsBase, IValidationRule<Common.Domain.Defect>
    {

        public CheckIssueCode(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }
        #region Implementation of IValidationRule<Defect>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity)
        {
            if (newEntity == null)
            {
                // Nothing to validate for a null new defect.
                return;
            }

            //no validation except code change
            if (oldEntity != null && newEntity.IssueCode == oldEntity.IssueCode)
            {
                return;
            }
            //custom cases
            if (!string.IsNullOrWhiteSpace(newEntity.IssueCode) && !IsValidValidationCode(newEntity.ProjectId, "BugIssue", newEntity.IssueCode))
            {
                // E.g. a new defect (old entity null) with issue code "X" that the project does
                // not accept fails here.
                throw new Exception(string.Format("Invalid Issue Code ('{0}'), please try again.", newEntity.IssueCode));
            }
        }
        /// <summary>
        /// The batch of new defects plays no part in the result.
        /// </summary>
        public void Check(Common.Domain.Defect newEntity, Common.Domain.Defect oldEntity, List<Common.Domain.Defect> newEntities)
        {
            Check(newEntity, oldEntity);
        }
        #endregion
    }
}
