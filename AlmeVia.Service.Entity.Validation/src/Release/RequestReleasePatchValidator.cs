/*
 * Validates a partial update of a release, on top of the base class checks. Most rules fire only
 * when the matching HasValue flag shows the field was sent, so omitted fields pass. Text fields
 * are checked for blankness first and for length only when non-blank. Ids and sequence numbers
 * must not be negative, and estimated dates are checked only when auto-adjust is explicitly off.
 */
using System;
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Releases;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Release
{
    public class RequestReleasePatchValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestReleasePatch>
    {
        public RequestReleasePatchValidator()
        {
            // title must not be null empty whitespace
            RuleFor(x => x.Title)
                .Must(BaseValidator<RequestReleasePatch>.NotNullOrWhitespace)
                .When(t => t.TitleHasValue)
                .WithMessage(MessagesForValidators.TitleFieldMessage);

            // title must be 1 to 255 characters
            RuleFor(x => x.Title)
                .Length(1, 255)
                .When(t => t.TitleHasValue && BaseValidator<RequestReleasePatch>.NotNullOrWhitespace(t.Title));

            // statusCode must not be null empty whitespace
            RuleFor(x => x.StatusCode)
                .Must(BaseValidator<RequestReleasePatch>.NotNullOrWhitespace)
                .When(t => t.StatusCodeHasValue)
                .WithMessage(MessagesForValidators.StatusCodeFieldMessage);

            // statusCode must be 1 to 100 characters
            RuleFor(x => x.StatusCode)
                .Length(1, 100)
                .When(t => t.StatusCodeHasValue && BaseValidator<RequestReleasePatch>.NotNullOrWhitespace(t.StatusCode));

            // Zero passes; -1 fails when sent and is ignored when SeqNumHasValue is false.
            RuleFor(x => x.SeqNum)
                .GreaterThanOrEqualTo(0)
                .When(t => t.SeqNumHasValue);

            // This rule has no presence guard; each CustomFields element goes through
            // CustomFieldValidator.
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());

            // The date must be later than DateTime.MinValue. This applies only when
            // IsAutoAdjustEstDates was sent as false; if auto-adjust is on or unsent, any date
            // passes.
            RuleFor(t => t.EstStartDate)
                .GreaterThan(DateTime.MinValue)
                .When(t => t.EstStartDateHasValue && t.IsAutoAdjustEstDatesHasValue && !t.IsAutoAdjustEstDates);

            RuleFor(t => t.EstFinishDate)
                .GreaterThan(DateTime.MinValue)
                .When(t => t.EstFinishDateHasValue && t.IsAutoAdjustEstDatesHasValue && !t.IsAutoAdjustEstDates);

            // As with the other ids, 0 is accepted.
            RuleFor(x => x.FolderId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.FolderIdHasValue);

            RuleFor(x => x.ParentId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.ParentIdHasValue);

            RuleFor(x => x.OwnerUserId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.OwnerUserIdHasValue);

            RuleFor(x => x.AssigneeUserId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.AssigneeUserIdHasValue);
        }
    }
}
