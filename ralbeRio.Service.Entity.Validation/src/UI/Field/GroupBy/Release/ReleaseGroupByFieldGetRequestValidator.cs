/*
 * Validates a release group-by field request with only the project-specific base validator's
 * rules, because the empty constructor adds none.
 */
using ralbeRio.Service.Entity.UI.Field.GroupBy.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.Release
{
    public class ReleaseGroupByFieldGetRequestValidator
        : ProjectSpecificDtoRequestBaseValidator<ReleaseGroupByFieldGetRequest>
    {
        public ReleaseGroupByFieldGetRequestValidator()
        {
        }
    }
}
