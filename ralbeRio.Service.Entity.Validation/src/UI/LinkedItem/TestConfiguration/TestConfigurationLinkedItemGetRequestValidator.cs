/*
 * Checks a get request for test configuration links: optional paging values are accepted when
 * absent and rejected when negative, on top of the base validator's rules.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// The TestConfigurationLinkedItemGetRequestValidator class.
    /// </summary>
    public class TestConfigurationLinkedItemGetRequestValidator
        : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationLinkedItemGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationLinkedItemGetRequestValidator"/> class.
        /// </summary>
        public TestConfigurationLinkedItemGetRequestValidator() : base()
        {
            // The When guard skips a null Limit, so null passes, 0 passes and -1 fails.
            RuleFor(t => t.Limit)
               .GreaterThanOrEqualTo(0)
                   .When(t => t.Limit.HasValue);
            // Offset follows the same rule: unset passes, otherwise it must be zero or more.
            RuleFor(t => t.Offset)
                   .GreaterThanOrEqualTo(0)
                   .When(t => t.Offset.HasValue);
        }
    }
}
