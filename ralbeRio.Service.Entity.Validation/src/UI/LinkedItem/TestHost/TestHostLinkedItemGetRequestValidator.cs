/*
 * Checks a get request for test host links: optional paging values must not be negative when
 * given, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    /// The TestHostLinkedItemGetRequestValidator class.
    /// </summary>
    public class TestHostLinkedItemGetRequestValidator :
        EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostLinkedItemGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostLinkedItemGetRequestValidator"/> class.
        /// </summary>
        public TestHostLinkedItemGetRequestValidator() : base()
        {
            // A null Limit skips the check; 0 passes and -1 fails.
            RuleFor(t => t.Limit)
                .GreaterThanOrEqualTo(0)
                .When(t => t.Limit.HasValue);

            // Offset is treated the same way: unset passes, otherwise it must be zero or more.
            RuleFor(t => t.Offset)
                 .GreaterThanOrEqualTo(0)
                .When(t => t.Offset.HasValue);
        }
    }
}
