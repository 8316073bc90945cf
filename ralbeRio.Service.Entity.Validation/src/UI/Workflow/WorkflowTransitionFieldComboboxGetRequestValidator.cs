/*
 * Ties EntityCode and ListManagerId together in both directions and requires a non-null
 * CurrentStatus.
 */
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowTransitionFieldComboboxGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<WorkflowTransitionFieldComboboxGetRequest>
    {
        public WorkflowTransitionFieldComboboxGetRequestValidator()
        {
            // When guards only Equal; NotEmpty comes after it and so applies to every request.
            RuleFor(x => x.EntityCode).Equal(EntityCode.List).When(x => x.ListManagerId > 0).NotEmpty();
            RuleFor(x => x.CurrentStatus).NotNull();
            RuleFor(x => x.ListManagerId).GreaterThan(0).When(x => x.EntityCode == EntityCode.List);
        }
    }
}
