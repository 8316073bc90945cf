/*
 * Validates the auto-assignee combobox request. On top of the project checks, it ties EntityCode
 * and ListManagerId together both ways. A positive ListManagerId requires the List entity code,
 * and the List code requires a positive ListManagerId.
 */
#region

using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowAutoAssigneeFieldComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<WorkflowAutoAssigneeFieldComboboxGetRequest>
    {
        public WorkflowAutoAssigneeFieldComboboxGetRequestValidator()
        {
            RuleFor(x => x.EntityCode).Equal(ZALNETIA.Common.Constants.EntityCode.List)
                .When(x => x.ListManagerId > 0);

            RuleFor(x => x.ListManagerId).GreaterThan(0)
                .When(x => x.EntityCode == ZALNETIA.Common.Constants.EntityCode.List);
        }
    }
}
