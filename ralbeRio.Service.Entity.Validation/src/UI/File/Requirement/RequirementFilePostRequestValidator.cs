/*
 * Validates creating a requirement file, with upper bounds on Comments (8000 characters) and
 * FileName (255 characters).
 */
using ralbeRio.Service.Entity.UI.File.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{
    public class RequirementFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFilePostRequest>
    {
        public RequirementFilePostRequestValidator()
        {
            this.RuleFor(t => t.Comments).Length(0, 8000);
            // The FluentValidation length check passes null, so a missing FileName is not rejected
            // here; an empty string fails and reports FileNameFieldMessage.
            this.RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
