/*
 * Requires a non-blank report type on an automation to be a valid code in the
 * TestAutomationReportType validation list of the shared base class. On create, the check runs
 * whenever a report type is given; on update, it runs only when the value changed. A blank report
 * type passes this rule.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Automation
{
	public class CheckReportType : CommonValidationsBase, IValidationRule<ZALNETIA.Common.Domain.Automation>
    {
        public CheckReportType(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider) : base(validationRepository, globalSettingsProvider)
        {
        }

        public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // On update, an unchanged report type is not checked again, so previously stored
            // values are not validated a second time.
            if (oldEntity != null && newEntity.ReportType == oldEntity.ReportType)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(newEntity.ReportType) && !IsValidValidationCode(0, "TestAutomationReportType", newEntity.ReportType))
            {
                throw new Exception($"Invalid report type of test automation: ('{newEntity.ReportType}').");
            }
        }

        /// <summary>
        /// The batch overload ignores newEntities and checks each entity alone.
        /// </summary>
        public void Check(ZALNETIA.Common.Domain.Automation newEntity, ZALNETIA.Common.Domain.Automation oldEntity, List<ZALNETIA.Common.Domain.Automation> newEntities)
        {
			Check(newEntity, oldEntity);
        }
    }
}
