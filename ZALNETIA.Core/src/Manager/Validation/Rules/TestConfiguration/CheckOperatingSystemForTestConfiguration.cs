using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    /// <summary>
    /// Check the Operating System of an test configuration
    /// </summary>
    public class CheckOperatingSystemForTestConfiguration : ValidationsBase<ZALNETIA.Common.Domain.TestConfiguration>
    {
        /// <summary>
        /// Perform the validation.
        /// </summary>
        /// <param name="newEntity">new TestConfiguration.</param>
        /// <param name="oldEntity">old TestConfiguration.</param>
        public override void Check(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            // A null new entity means there is nothing to check for the operating system.
            if (newEntity == null)
            {
                return;
            }

            string value = newEntity.OperatingSystem;

            // A blank operating system ends the check without error; requiring it is left to
            // CheckFieldsForTestConfiguration for browser tests.
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            if (oldEntity != null)
            {
                bool filterHasChanged = newEntity.OperatingSystem != oldEntity.OperatingSystem;
            }
        }
    }
}
