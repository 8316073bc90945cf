/*
 * Looks at a test configuration's resolution, stopping early when there is no new entity or the
 * resolution is blank.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Manager.Validation.Rules.TestConfiguration
{
    /// <summary>
    /// Check the Resolution of an test configuration
    /// </summary>
    public class CheckResolutionForTestConfiguration : ValidationsBase<ZALNETIA.Common.Domain.TestConfiguration>
    {
        /// <summary>
        /// Perform the validation.
        /// </summary>
        /// <param name="newEntity">new TestConfiguration.</param>
        /// <param name="oldEntity">old TestConfiguration.</param>
        public override void Check(ZALNETIA.Common.Domain.TestConfiguration newEntity, ZALNETIA.Common.Domain.TestConfiguration oldEntity)
        {
            // A null new entity ends the check.
            if (newEntity == null)
            {
                return;
            }

            string value = newEntity.Resolution;

            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // Resolution is compared with the old value only when an old entity exists and both
            // the operating system and the browser are unchanged; a change to either of those
            // skips the comparison.
            if (oldEntity != null
                && newEntity.OperatingSystem == oldEntity.OperatingSystem
                && newEntity.Browser == oldEntity.Browser)
            {
                bool filterHasChanged = newEntity.Resolution != oldEntity.Resolution;
            }
        }
    }
}
