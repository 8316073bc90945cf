/*
 * Validates a partial update to a test set with FluentValidation. Each rule runs only when the
 * caller supplied that field: nullable numbers when they hold a value, and strings when they are
 * not null or whitespace. Numeric ids and hour fields must be zero or more, percent complete must
 * lie between 0 and 100, and strings have length caps.
 */
namespace ralbeRio.Service.Entity.Validation.UI.TestSet
{
    using ralbeRio.Service.Entity.Validation.Common;

    using ServiceStack.FluentValidation;

    /// <summary>
    /// Class TestSetPatchRequestValidator.
    /// Implements the <see cref="ralbeRio.Service.Entity.Validation.Common.ProjectSpecificDtoRequestBaseValidator{TestSetPatchRequest}" />
    /// </summary>
    /// <seealso cref="ralbeRio.Service.Entity.Validation.Common.ProjectSpecificDtoRequestBaseValidator{TestSetPatchRequest}" />
    public class TestSetPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<ralbeRio.Service.Entity.UI.TestSet.TestSetPatchRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestSetPatchRequestValidator" /> class.
        /// </summary>
        public TestSetPatchRequestValidator()
        {
            // A null FolderId skips this rule, so a patch that omits it passes. A value of 0
            // passes and -1 fails.
            When(x => x.FolderId.HasValue, () =>
            {
                RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
            });

            When(x => x.OriginalId.HasValue, () =>
            {
                RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            });

            When(x => x.ImportId.HasValue, () =>
            {
                RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            });

            When(x => x.AssigneeUserId.HasValue, () =>
            {
                RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            });

            // All three hour fields share one message template. The lambda supplies the field name
            // as its format argument, here "ActHrs".
            When(x => x.ActHrs.HasValue, () =>
            {
                RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0)
                                      .WithMessage(MessagesForValidators.HrsFieldMessage, x => "ActHrs");
            });

            When(x => x.EstHrs.HasValue, () =>
            {
                RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0)
                                      .WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrs");
            });

            When(x => x.EstHrsRemaining.HasValue, () =>
            {
                RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0)
                                               .WithMessage(MessagesForValidators.HrsFieldMessage, x => "EstHrsRemaining");
            });

            When(x => x.OwnerUserId.HasValue, () =>
            {
                RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            });

            When(x => x.PctComplete.HasValue, () =>
            {
                // Both bounds are inclusive, so 0 and 100 pass and 101 fails. A null value is
                // never checked.
                RuleFor(x => x.PctComplete).InclusiveBetween(0, 100)
                                           .WithMessage(MessagesForValidators.PctCompleteFieldMessage);
            });

            // Blank or whitespace-only titles skip this rule, so the minimum of 1 never rejects
            // anything. In effect only the 255-character cap applies.
            When(x => !string.IsNullOrWhiteSpace(x.Title), () =>
            {
                RuleFor(x => x.Title).Length(1, 255);
            });

            // The same guard applies here, so only StatusCode values over 100 characters fail.
            When(x => !string.IsNullOrWhiteSpace(x.StatusCode), () =>
            {
                RuleFor(x => x.StatusCode).Length(1, 100);
            });

            When(x => !string.IsNullOrWhiteSpace(x.PriorityCode), () =>
            {
                RuleFor(x => x.PriorityCode).Length(0, 100);
            });

            When(x => !string.IsNullOrWhiteSpace(x.ExecutionType), () =>
            {
                RuleFor(x => x.ExecutionType).Length(0, 100);
            });

            // Like the other ids, DefaultHostId is checked only when present and must not be
            // negative.
            When(x => x.DefaultHostId.HasValue, () =>
            {
                RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0);
            });
        }
    }
}
