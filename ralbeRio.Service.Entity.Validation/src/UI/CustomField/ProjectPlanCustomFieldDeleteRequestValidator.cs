/*
 * Applies the shared custom-field delete validation to project plan requests, with no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.ProjectPlan;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class ProjectPlanCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<ProjectPlanCustomFieldDeleteRequest>
    {
    }
}
