/*
 * Validates requirement write requests by adding field rules to the inherited project-specific
 * checks. Each required text field gets two rules: a presence rule with its own message, and a
 * length rule guarded by that same presence check. Because of the guard, an empty value reports
 * only the custom message. Numeric fields must be non-negative, the percentage must stay within 0
 * to 100, free-text fields have length caps, and each custom field entry goes to its own
 * validator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Requirements;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
    internal class RequirementWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
        where T : IRequestRequirementWrite, IProjectSpecificDto, ICustomFieldsDto
    {
        /// <summary>
        /// 1048576 characters (1024 × 1024) is the upper length bound for BusinessRule and
        /// Comments.
        /// </summary>
        const int VarcharmaxLength = 1048576;

        public RequirementWriteValidator()
        {

            RuleFor(t => ((IRequestRequirementWrite) t).Title)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.TitleFieldMessage);

            // With the guard, an empty title fails only the rule above, while a 256-character
            // title fails here.
            RuleFor(t => ((IRequestRequirementWrite) t).Title)
                .Length(1, 255)
                .When(t => NotNullOrWhitespace(t.Title));

            RuleFor(t => ((IRequestRequirementWrite) t).Status).
                Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.StatusFieldMessage);

            RuleFor(t => ((IRequestRequirementWrite) t).Status)
                .Length(1, 100)
                .When(t => NotNullOrWhitespace(t.Status));

            RuleFor(t => ((IRequestRequirementWrite) t).ActHrs).GreaterThanOrEqualTo(0);

            RuleFor(t=>((IRequestRequirementWrite)t).EstHrs).GreaterThanOrEqualTo(0);

            RuleFor(t => ((IRequestRequirementWrite) t).EstHrsRemaining).GreaterThanOrEqualTo(0);

            RuleFor(t => ((IRequestRequirementWrite) t).BusinessRule).Length(0, VarcharmaxLength);

            RuleFor(t => ((IRequestRequirementWrite) t).Comments).Length(0, VarcharmaxLength);


            RuleFor(t=>((IRequestRequirementWrite)t).FolderId).GreaterThanOrEqualTo(0);
            RuleFor(t => ((IRequestRequirementWrite)t).Grouping).Length(0, 50);
            RuleFor(t => ((IRequestRequirementWrite)t).SubGrouping).Length(0, 50);
            RuleFor(t => ((IRequestRequirementWrite)t).Keywords).Length(0, 200);
            RuleFor(t => ((IRequestRequirementWrite)t).OriginalId).GreaterThanOrEqualTo(0);

            // Both bounds are inclusive, so 0 and 100 pass and 101 fails.
            RuleFor(t => ((IRequestRequirementWrite)t).PctComplete).GreaterThanOrEqualTo(0)
                .LessThanOrEqualTo(100);
          

            // Each element of CustomFields is checked by a CustomFieldValidator.
            RuleFor(t => ((ICustomFieldsDto) t).CustomFields).SetCollectionValidator(new CustomFieldValidator());

        }

      


    }
}
