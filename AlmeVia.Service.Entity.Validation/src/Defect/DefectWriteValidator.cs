/*
 * Checks defect write requests whose type carries both defect fields and custom fields, on top of
 * the project-specific rules inherited from the base validator. The constructor registers every
 * rule once, and FluentValidation then applies them to each request. Title and Status must pass
 * the NotNullOrWhitespace predicate. Code strings are capped at 100 characters, numeric fields may
 * not go below zero, and each custom field goes to CustomFieldValidator.
 */
using ServiceStack.FluentValidation;

using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.Defects;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.Defect
{
    public class DefectWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : IRequestDefectWrite, ICustomFieldsDto
    {
        public DefectWriteValidator()
        {
            RuleFor(t => t.Title)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.TitleFieldMessage);
            // The guard means a missing title reports only the title message, while a present
            // title must have 1 to 255 characters.
            RuleFor(t => t.Title).Length(1, 255).When(t => NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Status)
                .Must(NotNullOrWhitespace)
                .WithMessage(MessagesForValidators.StatusFieldMessage);
            RuleFor(t => t.Status).Length(1, 100).When(t => NotNullOrWhitespace(t.Status));
            RuleFor(t => t.HowFoundCode).Length(0, 100).When(t => t.HowFoundCode != null);

            RuleFor(t => t.SeverityCode).Length(0, 100).When(t => t.SeverityCode != null);

            RuleFor(t => t.FunctionalAreaCode).Length(0, 100).When(t => t.FunctionalAreaCode != null);
            RuleFor(t => t.PriorityCode).Length(0, 100).When(t => t.PriorityCode != null);
            RuleFor(t => t.IssueCode).Length(0, 100).When(t => t.IssueCode != null);
            // Both bounds are inclusive, so 0 and 100 pass and 101 fails.
            RuleFor(t => t.PctComplete).GreaterThanOrEqualTo(0).LessThanOrEqualTo(100);
            RuleFor(t => t.ActHrs).GreaterThanOrEqualTo(0);
            RuleFor(t => t.EstHrs).GreaterThanOrEqualTo(0);
            RuleFor(t => t.EstHrsRemaining).GreaterThanOrEqualTo(0);
            RuleFor(t => t.AssigneeUserId).GreaterThanOrEqualTo(0);
            RuleFor(t => t.FolderId).GreaterThanOrEqualTo(0);
            RuleFor(t => t.ModuleCode).Length(0,100);
            RuleFor(t => t.ResolutionCode).Length(0,100);
            RuleFor(t => t.SoftwareVersionCode).Length(0,100);
            RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
        }
    }
}
