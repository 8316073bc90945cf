/*
 * Validates a bare string rather than a DTO property. It fails on null, empty or whitespace, and
 * it names the failure after the caller's propertyName.
 */
#region

using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation
{
    public class NonEmptyStringValidator : BaseValidator<string>
    {
        public NonEmptyStringValidator(string propertyName)
        {
            RuleFor(x => x)
                .Must(NotNullOrWhitespace)
                .WithName(propertyName)
                .WithMessage(Common.MessagesForValidators.NonEmptyStringFieldMessage, propertyName);
        }
    }
}
