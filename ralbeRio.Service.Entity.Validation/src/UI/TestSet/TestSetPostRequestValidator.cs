/*
 * Adds FluentValidation rules for a TestSetPostRequest on top of its project-specific base
 * validator. Ids and hour fields must be zero or more, completion must lie between 0 and 100,
 * title and status are required and length-capped, and the optional codes are only length-capped.
 */
using ralbeRio.Service.Entity.UI.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSet
{
    public class TestSetPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestSetPostRequest>
    {
        public TestSetPostRequestValidator()
        {
            // A null FolderId skips this check, so only a value that is supplied must be zero or
            // more.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0).When(x => x.FolderId.HasValue);
            RuleFor(x => x.OriginalId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ImportId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(x => x.ActHrs).GreaterThanOrEqualTo(0).WithMessage(MessagesForValidators.HrsFieldMessage, x => nameof(x.ActHrs));
            RuleFor(x => x.EstHrs).GreaterThanOrEqualTo(0).WithMessage(MessagesForValidators.HrsFieldMessage, x => nameof(x.EstHrs));
            RuleFor(x => x.EstHrsRemaining).GreaterThanOrEqualTo(0).WithMessage(MessagesForValidators.HrsFieldMessage, x => nameof(x.EstHrsRemaining));
            RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
            // Both ends are inclusive, so 0 and 100 pass and 100.5 fails.
            RuleFor(x => x.PctComplete).InclusiveBetween(decimal.Zero,(decimal)100).WithMessage(MessagesForValidators.PctCompleteFieldMessage);
            // This Must check and the Length rule below are separate rules and both run, so a
            // value that fails both reports two errors.
            RuleFor(x => x.Title).Must(BaseValidator<TestSetPostRequest>.NotNullOrWhitespace).WithMessage(MessagesForValidators.TitleFieldMessage);
            RuleFor(x => x.Title).Length(1, 255);
            RuleFor(x => x.StatusCode).Must(BaseValidator<TestSetPostRequest>.NotNullOrWhitespace).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
            RuleFor(x => x.StatusCode).Length(1, 100);
            // The minimum length is zero, so an empty PriorityCode passes, and FluentValidation's
            // length check also lets null through.
            RuleFor(x => x.PriorityCode).Length(0, 100);
            RuleFor(x => x.ExecutionType).Length(0, 100);
            RuleFor(x => x.DefaultHostId).GreaterThanOrEqualTo(0).When(x => x.DefaultHostId.HasValue);
        }
    }
}
