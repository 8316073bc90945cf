/*
 * Validates a release update request, adding to the rules of the base validator for identifiable,
 * project-specific requests. The field rules match the create validator, except that the release
 * type is not checked and OwnerUserId must be non-negative. Length checks on Title and StatusCode
 * run only when the value is non-blank, so a blank field yields just its required-field message.
 */
using System;
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Releases;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Release
{
  public class RequestReleasePutValidator : IdentifiableAndProjectSpecificDtoRequestBaseValidator<RequestReleasePut>
  {
    public RequestReleasePutValidator()
    {
      RuleFor(x => x.Title).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.TitleFieldMessage);
      RuleFor(x => x.Title).Length(1, 255).When(t => NotNullOrWhitespace(t.Title));

      RuleFor(x => x.StatusCode).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.StatusCodeFieldMessage);
      // A 150-character status code fails, because the limit is 100.
      RuleFor(x => x.StatusCode).Length(1, 100).When(t => NotNullOrWhitespace(t.StatusCode));

      RuleFor(x => x.SeqNum).GreaterThanOrEqualTo(0);

      this.RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());

      // When IsAutoAdjustEstDates is true, neither estimated date is checked at all.
      RuleFor(t => t.EstStartDate).GreaterThan(DateTime.MinValue).When(t => !t.IsAutoAdjustEstDates);
      RuleFor(t => t.EstFinishDate).GreaterThan(DateTime.MinValue).When(t => !t.IsAutoAdjustEstDates);
      
      RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
      RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
      RuleFor(x => x.OwnerUserId).GreaterThanOrEqualTo(0);
      RuleFor(x => x.AssigneeUserId).GreaterThanOrEqualTo(0);
    }
  }
}
