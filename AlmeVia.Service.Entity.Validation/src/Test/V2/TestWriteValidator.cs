/*
 * Validates V2 test write requests of any type that carries test and custom-field data, adding
 * field rules to the inherited project-specific ones. Title and Status are required and
 * length-checked. The optional text fields are checked only when present. Each custom field and
 * each test step goes to its own element validator.
 */
namespace AlmeVia.Service.Entity.Validation.Test.V2
{
    using ServiceStack.FluentValidation;
    using AlmeVia.AutomationService.Validation.Common.Base;
    using AlmeVia.Service.Entity.Common;
    using AlmeVia.Service.Entity.Common.Interfaces;
    using AlmeVia.Service.Entity.Tests.V2;
    using AlmeVia.Service.Entity.Validation.Common;

    public class TestWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IRequestTestWrite, ICustomFieldsDto
    {
        public TestWriteValidator()
        {
            this.RuleFor(x => x.Title).Must(BaseValidator<T>.NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.TitleFieldMessage);

            // Length is checked only when the required rule passes, so an empty Title reports just
            // TitleFieldMessage and not also a length error.
            this.When(x => BaseValidator<T>.NotNullOrWhitespace(x.Title), () =>
            {
                this.RuleFor(t => t.Title).Length(1, 255);
            });

            this.RuleFor(x => x.Status).Must(BaseValidator<T>.NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.StatusFieldMessage);

            this.When(x => BaseValidator<T>.NotNullOrWhitespace(x.Status), () =>
            {
                this.RuleFor(t => t.Status).Length(1, 100);
            });

            // Null skips the rule, and an empty string still passes because the minimum length is
            // zero.
            this.When(x => x.ExecutionType != null, () =>
            {
                this.RuleFor(t => t.ExecutionType).Length(0, 100);
            });

            this.When(x => x.FolderId.HasValue, () =>
            {
                this.RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0);
            });

            this.When(x => x.Priority != null, () =>
            {
                this.RuleFor(t => t.Priority).Length(0, 100);
            });

            this.When(x => x.TestType != null, () =>
            {
                this.RuleFor(t => t.TestType).Length(0, 100);
            });

            // A negative AssigneeUserId fails, while 0 is accepted.
            this.RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0);

            this.RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());

            this.RuleFor(t => t.TestSteps).SetCollectionValidator(new TestStepV2Validator());
        }
    }
}
