/*
 * Checks a delete request for a test configuration link: LinkId must exceed BaseValidator.ZERO,
 * alongside whatever the entity-id and project base validator enforces.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// The TestConfigurationLinkedItemDeleteRequestValidator.
    /// </summary>
    public class TestConfigurationLinkedItemDeleteRequestValidator :
        EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationLinkedItemDeleteRequest>
    {
        public TestConfigurationLinkedItemDeleteRequestValidator()
            : base()
        {
            // GreaterThan is strict, so a LinkId equal to BaseValidator.ZERO fails along with
            // anything below it.
            RuleFor(x => x.LinkId)
                    .GreaterThan(BaseValidator.ZERO);
        }
    }
}
