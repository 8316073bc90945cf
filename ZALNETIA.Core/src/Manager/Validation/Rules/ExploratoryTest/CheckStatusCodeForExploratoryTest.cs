/*
 * Rejects an exploratory test whose StatusCode does not convert to a known ExploratoryTestStatus.
 * A null new entity passes, and so does a code unchanged from the old entity.
 */
using System;
using ZALNETIA.Common.Constants;

namespace ZALNETIA.Core.Manager.Validation.Rules.ExploratoryTest
{
    using ZALNETIA.Common.Domain;

    public class CheckStatusCodeForExploratoryTest : ValidationsBase<Common.Domain.ExploratoryTest>
    {
        public override void Check(Common.Domain.ExploratoryTest newEntity, Common.Domain.ExploratoryTest oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            // Any code that the converter maps to NoStatus is treated as invalid, and the code is
            // quoted in the message.
            if (ExploratoryTestStatusUtilities.ToExploratoryTestStatus(newEntity.StatusCode) == ExploratoryTestStatus.NoStatus)
            {
                throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
            }
        }
    }
}
