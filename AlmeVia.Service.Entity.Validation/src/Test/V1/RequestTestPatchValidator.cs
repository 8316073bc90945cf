/*
 * Validates a partial update of a test: each scalar field is checked only when its matching
 * HasValue flag is set, so fields left out of the patch are never validated. Text fields get
 * non-blank and length checks, and id fields must be zero or positive. Custom fields and test
 * steps are always run through per-element validators. Rules from the base class constructor run
 * before these and apply as well.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V1 {
    using ServiceStack.FluentValidation;
    using AlmeVia.AutomationService.Validation.Common.Base;
    using AlmeVia.Service.Entity.Tests.V1;
    using AlmeVia.Service.Entity.Validation.Common;

    public class RequestTestPatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestTestPatch> {
        public RequestTestPatchValidator() {
            // ApplyConditionTo.CurrentValidator ties each inner When to the single check before
            // it. A null or whitespace title therefore fails only the first Must, with
            // TitleFieldMessage, and the length check never reads Length on a null value. The
            // limit is Length < 256, so a 255-character title passes and a 256-character one fails
            // with TitleFieldLength256Message.
            this.When(x => x.TitleHasValue,
                () => this.RuleFor(t => t.Title)
                                .Must(NotNullOrWhitespace)
                                .WithMessage(MessagesForValidators.TitleFieldMessage)
                                .NotEmpty()
                                .WithMessage(MessagesForValidators.TitleFieldMessage)
                                .When(t => NotNullOrWhitespace(t.Title), ApplyConditionTo.CurrentValidator)
                                .Must(v => v.Length < 256)
                                .WithMessage(MessagesForValidators.TitleFieldLength256Message)
                                .When(t => NotNullOrWhitespace(t.Title), ApplyConditionTo.CurrentValidator));

            // Same layout as the title rule, but the limit is Length < 101, so at most 100
            // characters.
            this.When(x => x.StatusHasValue,
                () => this.RuleFor(t => t.Status)
                                .Must(NotNullOrWhitespace)
                                .WithMessage(MessagesForValidators.StatusFieldMessage)
                                .NotEmpty()
                                .WithMessage(MessagesForValidators.StatusFieldMessage)
                                .When(t => NotNullOrWhitespace(t.Status), ApplyConditionTo.CurrentValidator)
                                .Must(v => v.Length < 101)
                                .WithMessage(MessagesForValidators.StatusFieldLengthMessage)
                                .When(t => NotNullOrWhitespace(t.Status), ApplyConditionTo.CurrentValidator));

            // These inner When calls use the default scope, which covers every check before them
            // in the chain, so a null ExecutionType passes even when the flag is set. An empty
            // string fails NotEmpty. Above 100 characters it fails the length check.
            this.When(x => x.ExecutionTypeHasValue,
                () => this.RuleFor(t => t.ExecutionType)
                                .NotEmpty()
                                .WithMessage(MessagesForValidators.ExecutionTypeFieldLengthMessage)
                                .When(t => t.ExecutionType != null)
                                .Must(v => v.Length < 101)
                                .WithMessage(MessagesForValidators.ExecutionTypeFieldLengthMessage)
                                .When(t => t.ExecutionType != null));

            // Zero is accepted, and only negative folder ids are rejected.
            this.When(
                t => t.FolderIdHasValue,
                () => this.RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0));

            // Priority behaves like ExecutionType: null passes, empty fails, and the limit is 100
            // characters.
            this.When(x => x.PriorityHasValue,
                () => this.RuleFor(t => t.Priority)
                                .NotEmpty()
                                .WithMessage(MessagesForValidators.PriorityFieldLengthMessage)
                                .When(t => t.Priority != null)
                                .Must(v => v.Length < 101)
                                .WithMessage(MessagesForValidators.PriorityFieldLengthMessage)
                                .When(t => t.Priority != null));

            // TestType follows the same null, empty and 100-character rules as Priority.
            this.When(x => x.TestTypeHasValue,
                () => this.RuleFor(t => t.TestType)
                                .NotEmpty()
                                .WithMessage(MessagesForValidators.TestTypeFieldLengthMessage)
                                .When(t => t.TestType != null)
                                .Must(v => v.Length < 101)
                                .WithMessage(MessagesForValidators.TestTypeFieldLengthMessage)
                                .When(t => t.TestType != null));

            this.When(
                t => t.AssigneeUserIdHasValue,
                () => this.RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0));

            this.When(
                t => t.OwnerUserIdHasValue,
                () => this.RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0));

            // These collection rules carry no HasValue guard, so they run on every patch request.
            this.RuleFor(t => t.CustomFields)
            .SetCollectionValidator(new CustomFieldValidator());

            this.RuleFor(t => t.TestSteps)
            .SetCollectionValidator(new TestStepValidator());
        }
    }
}
