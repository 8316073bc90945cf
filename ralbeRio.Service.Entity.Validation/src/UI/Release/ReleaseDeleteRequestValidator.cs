/*
 * Validates a release delete request entirely through the base validator's entity-id and project
 * rules.
 */
using ralbeRio.Service.Entity.UI.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Release
{
    /// <summary>
    /// Validation of <see cref="ReleaseDeleteRequest"/>
    /// </summary>
    public class ReleaseDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseDeleteRequest>
    {
        /// <summary>
        /// Registers nothing further.
        /// </summary>
        public ReleaseDeleteRequestValidator() : base() { }
    }
}
