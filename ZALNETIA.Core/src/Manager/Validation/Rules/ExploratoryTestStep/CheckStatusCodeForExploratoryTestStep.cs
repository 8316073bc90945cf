/*
 * Rejects an exploratory test step whose status code does not convert to a known
 * ExploratoryTestStepStatus. The check is skipped on updates where the code is unchanged.
 */
using ZALNETIA.Common.Constants;
using System;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTestStep
{
    public class CheckStatusCodeForExploratoryTestStep : ValidationsBase<Common.Domain.ExploratoryTestStep>
    {
        public override void Check(Common.Domain.ExploratoryTestStep newEntity, Common.Domain.ExploratoryTestStep oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            ExploratoryTestStepStatus status = ExploratoryTestStepStatusUtilities.ToExploratoryTestStepStatus(newEntity.StatusCode);

            // A NONE result is rejected, and the offending code is echoed in the message.
            if (status == ExploratoryTestStepStatus.NONE)
            {
                throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
            }
        }
    }
}
