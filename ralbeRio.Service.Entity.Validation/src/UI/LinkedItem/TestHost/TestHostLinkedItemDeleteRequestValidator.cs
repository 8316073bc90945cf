/*
 * Checks a delete request for a test host link: LinkId must exceed BaseValidator.ZERO, in addition
 * to the entity-id and project base validator's rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestHost
{
    /// <summary>
    ///     TestHostLinkedItemDeleteRequestValidator for given DTO
    /// </summary>
    public class TestHostLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostLinkedItemDeleteRequest>
    {
        public TestHostLinkedItemDeleteRequestValidator()
            : base()
        {
            // Strict comparison, so a LinkId equal to ZERO is rejected.
            RuleFor(x => x.LinkId)
                    .GreaterThan(BaseValidator.ZERO);
        }
    }
}
