/*
 * Validates a partial test update: each scalar field is checked only when its HasValue flag is set
 * or it holds a value. Text fields get length caps, id fields must be non-negative, and each
 * custom field and test step goes to its own validator.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Tests.V2;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Test.V2
{
    public class RequestTestPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestPatchV2>
    {
        public RequestTestPatchValidator()
        {
            // A flagged Title must pass NotNullOrWhitespace, so a patch cannot set it to null or
            // blank.
            RuleFor(t => t.Title)
                .Must(NotNullOrWhitespace)
                .When(t => t.TitleHasValue)
                .WithMessage(MessagesForValidators.TitleFieldMessage);
            // The second When covers both NotEmpty and Must, while WithMessage sets only the
            // Must's message. Under 256 means 255 characters pass and 256 fail.
            RuleFor(t => t.Title)
                .NotEmpty()
                .When(t => NotNullOrWhitespace(t.Title))
                .Must(v => v.Length < 256)
                .When(t => NotNullOrWhitespace(t.Title))
                .WithMessage(MessagesForValidators.TitleFieldLength256Message);
            RuleFor(t => t.Status)
                .Must(NotNullOrWhitespace)
                .When(t => t.StatusHasValue)
                .WithMessage(MessagesForValidators.StatusFieldMessage);
            RuleFor(t => t.Status)
                .NotEmpty()
                .When(t => NotNullOrWhitespace(t.Status))
                .Must(v => v.Length < 101)
                .When(t => NotNullOrWhitespace(t.Status))
                .WithMessage(MessagesForValidators.StatusFieldLengthMessage);
            // Unlike Title, a flagged null ExecutionType passes. A non-null empty string fails
            // NotEmpty, and a 101-character value fails the limit. Priority and TestType work the
            // same way.
            RuleFor(t => t.ExecutionType)
                .NotEmpty()
                .When(t => t.ExecutionTypeHasValue && t.ExecutionType != null)
                .Must(v => v.Length < 101)
                .When(t => t.ExecutionTypeHasValue && t.ExecutionType != null)
                .WithMessage(MessagesForValidators.ExecutionTypeFieldLengthMessage);
            // Zero passes; only negative ids fail, and only when flagged.
            RuleFor(t => t.FolderId)
                .GreaterThanOrEqualTo(0)
                .When(t => t.FolderIdHasValue);
            RuleFor(t => t.Priority)
                .NotEmpty()
                .When(t => t.PriorityHasValue && t.Priority != null)
                .Must(v => v.Length < 101)
                .When(t => t.PriorityHasValue && t.Priority != null)
                .WithMessage(MessagesForValidators.PriorityFieldLengthMessage);
            RuleFor(t => t.TestType)
                .NotEmpty()
                .When(t => t.TestTypeHasValue && t.TestType != null)
                .Must(v => v.Length < 101)
                .When(t => t.TestTypeHasValue && t.TestType != null)
                .WithMessage(MessagesForValidators.TestTypeFieldLengthMessage);
            RuleFor(t => t.AssigneeUserId)
                .GreaterThanOrEqualTo(0)
                .When(t => t.AssigneeUserIdHasValue);
            RuleFor(t => t.OwnerUserId)
                .GreaterThanOrEqualTo(0)
                .When(t => t.OwnerUserIdHasValue);

            // No flag guards these rules, so every supplied element is validated.
            RuleFor(t => t.CustomFields)
                .SetCollectionValidator(new CustomFieldValidator());
            RuleFor(t => t.TestSteps)
                .SetCollectionValidator(new TestStepV2Validator());
        }
    }
}
