/*
 * Validates a release creation request on top of the project-specific base rules. Each text field
 * must first be non-blank, and its length or release-type check runs only after that, so a blank
 * value gets one message. The release type is looked up through the injected
 * IReleaseTypeValidator. Each custom field goes through CustomFieldValidator, and the estimated
 * dates are checked only when automatic date adjustment is off.
 */
using System;
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Releases;
using AlmeVia.Service.Entity.Validation.Common;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Release
{
  public class RequestReleasePostValidator : ProjectSpecificDtoRequestBaseValidator<RequestReleasePost>
  {
    private readonly IReleaseTypeValidator _releaseTypeValidator;
    public RequestReleasePostValidator(IReleaseTypeValidator releaseTypeValidator)
    {
      _releaseTypeValidator = releaseTypeValidator;

      RuleFor(x => x.ReleaseType).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.ReleaseTypeFieldMessage);
      // The format step yields the invalid-type message followed by a quoted {0}, which is filled
      // with the submitted value, so a type "Foo" is quoted back in the error.
      this.RuleFor(t => t.ReleaseType).Must(ReleaseTypeExists).When(t => NotNullOrWhitespace(t.ReleaseType)).WithMessage(string.Format("{0} '{{0}}'", MessagesForValidators.InvalidReleaseTypeFieldMessage), x => x.ReleaseType);

      RuleFor(x => x.Title).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.TitleFieldMessage);
      // A 300-character title fails here, while a blank title is reported only by the rule above.
      RuleFor(x => x.Title).Length(1, 255).When(t => NotNullOrWhitespace(t.Title));

      RuleFor(x => x.StatusCode).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
      RuleFor(x => x.StatusCode).Length(1, 100).When(t => NotNullOrWhitespace(t.StatusCode));

      RuleFor(x => x.SeqNum).GreaterThanOrEqualTo(0);

      this.RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());

      // These rules reject DateTime.MinValue unless IsAutoAdjustEstDates is set.
      RuleFor(t => t.EstStartDate).GreaterThan(DateTime.MinValue).When(t => !t.IsAutoAdjustEstDates);
      RuleFor(t => t.EstFinishDate).GreaterThan(DateTime.MinValue).When(t => !t.IsAutoAdjustEstDates);

      // Zero passes each of these id checks and only negative values fail.
      RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
      RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
      RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
    }

    private bool ReleaseTypeExists(string x) => _releaseTypeValidator.ValidReleaseType(x);
  }
}
