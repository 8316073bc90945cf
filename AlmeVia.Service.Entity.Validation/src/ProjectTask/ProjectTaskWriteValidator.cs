/*
 * Checks project task write requests with FluentValidation and adds these rules to those of the
 * inherited project-specific base validator. The title must not be blank. Optional text fields
 * have upper length limits that apply only when a value is present. Hours, costs, ids, sort order
 * and import id must not be negative, and percent complete must lie between 0 and 100. Each custom
 * field entry is checked by CustomFieldValidator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.ProjectTask;
using AlmeVia.Service.Entity.Validation.Common;

namespace AlmeVia.Service.Entity.Validation.ProjectTask;

public class ProjectTaskWriteValidator<T> : ProjectSpecificDtoRequestBaseValidator<T>
    where T : IRequestProjectTaskWrite, ICustomFieldsDto
{
    public ProjectTaskWriteValidator()
    {
        // A blank or whitespace title fails here with the title message. The length rule below
        // uses the same check as its condition, so a blank title yields one error, not two.
        RuleFor(t => t.Title)
            .Must(BaseValidator<T>.NotNullOrWhitespace)
            .WithMessage(MessagesForValidators.TitleFieldMessage);
        RuleFor(t => t.Title)
            .Length(1, 255)
            .When(t => BaseValidator<T>.NotNullOrWhitespace(t.Title));
        // A null value skips its length rule, and an empty string passes because the minimum is 0.
        RuleFor(t => t.PriorityCode)
            .Length(0, 100)
            .When(t => t.PriorityCode != null);
        RuleFor(t => t.Grouping)
            .Length(0, 50)
            .When(t => t.Grouping != null);
        RuleFor(t => t.SubGrouping)
            .Length(0, 50)
            .When(t => t.SubGrouping != null);
        RuleFor(t => t.Keywords)
            .Length(0, 200)
            .When(t => t.Keywords != null);
        RuleFor(t => t.StatusCode)
            .Length(0, 100)
            .When(t => t.StatusCode != null);
        RuleFor(t => t.RequestedBy)
            .Length(0, 30)
            .When(t => t.RequestedBy != null);
        // For example, 100 passes, while 101 or -1 fails.
        RuleFor(t => t.PctComplete)
            .GreaterThanOrEqualTo(0)
            .LessThanOrEqualTo(100);
        RuleFor(t => t.ActHrs)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.ActualHrs)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.EstCost)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.ActualCost)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.EstHrs)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.EstHrsRemaining)
            .GreaterThanOrEqualTo(decimal.Zero);
        RuleFor(t => t.AssigneeUserId)
            .GreaterThanOrEqualTo(0);
        RuleFor(t => t.OwnerUserId)
            .GreaterThanOrEqualTo(0);
        RuleFor(t => t.FolderId)
            .GreaterThanOrEqualTo(0);
        RuleFor(t => t.SortOrder)
            .GreaterThanOrEqualTo(0);
        RuleFor(t => t.OriginalId)
            .GreaterThanOrEqualTo(0);
        RuleFor(t => t.ImportId)
            .GreaterThanOrEqualTo(0);
        // Each element of the CustomFields collection is validated on its own.
        RuleFor(t => t.CustomFields).SetCollectionValidator(new CustomFieldValidator());
    }
}
