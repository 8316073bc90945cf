/*
 * Validates the auto-status combobox request. On top of the project checks, it links EntityCode
 * and ListManagerId the same way the auto-assignee validator does.
 */
#region
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowAutoStatusFieldComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<WorkflowAutoStatusFieldComboboxGetRequest>
    {
        public WorkflowAutoStatusFieldComboboxGetRequestValidator()
        {
            // NotEmpty comes after When, so the condition guards only Equal. EntityCode must
            // therefore be non-empty even when ListManagerId is 0.
            RuleFor(x => x.EntityCode).Equal(ZALNETIA.Common.Constants.EntityCode.List)
                .When(x => x.ListManagerId > 0)
                .NotEmpty();

            RuleFor(x => x.ListManagerId).GreaterThan(0)
                .When(x => x.EntityCode == ZALNETIA.Common.Constants.EntityCode.List);
        }
    }
}
