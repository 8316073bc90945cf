namespace AlmeVia.Service.Entity.Validation.Test.V1
{
    using System;

    using ServiceStack.FluentValidation;

    using AlmeVia.AutomationService.Validation.Common.Base;
    using AlmeVia.Service.Entity.Common.Interfaces;
    using AlmeVia.Service.Entity.Tests.V1;
    using AlmeVia.Service.Entity.Validation.Common;

    /// <summary>
    /// A test write validator.
    /// </summary>
    /// <typeparam name="T">
    /// generic class     where T : IRequestTestWrite
    /// </typeparam>
    public class TestWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IRequestTestWrite, ICustomFieldsDto
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestWriteValidator{T}"/> class.
        /// </summary>
        public TestWriteValidator()
        {
            // Title must hold a non-whitespace value. The message set here is the one reported for
            // a missing or blank title.
            this.RuleFor(t => t.Title).Must(BaseValidator<T>.NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.TitleFieldMessage);
            // The length check runs only once the title is non-blank, so an empty title gives just
            // the message above and not a second length error.
            this.RuleFor(t => t.Title).Length(1, 255).When(t => BaseValidator<T>.NotNullOrWhitespace(t.Title));

            // Status follows the same pattern as Title: presence first, then a length check that
            // is skipped while the value is blank.
            this.RuleFor(t => t.Status).Must(BaseValidator<T>.NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.StatusFieldMessage);
            this.RuleFor(t => t.Status).Length(1, 100).When(t => BaseValidator<T>.NotNullOrWhitespace(t.Status));

            // Execution type is optional. An empty string passes because the minimum length is 0.
            this.RuleFor(t => t.ExecutionType).Length(0, 100).When(t => t.ExecutionType != null);

            // In Swagger Nullable (null, default for value types) does not work for any value type 
            // (int/decimal/datetime..)
            // Reason: Nullable is generic struct, unable to generate swagger definition for a struct. 
            // It is a bug in the SwaggerUI. https://github.com/swagger-api/swagger-ui/issues/1432
            this.RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0).When(t => t.FolderId.HasValue);
            this.RuleFor(t => t.Priority).Length(0, 100).When(t => t.Priority != null);
            this.RuleFor(t => t.TestType).Length(0, 100).When(t => t.TestType != null);
            // Unlike FolderId, this rule has no HasValue guard, so it applies to every request.
            this.RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0);
            // Each custom field is checked on its own by CustomFieldValidator.
            this.RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
            // Each test step is checked on its own by TestStepValidator.
            this.RuleFor(t => t.TestSteps).SetCollectionValidator(new TestStepValidator());
        }
    }
}
