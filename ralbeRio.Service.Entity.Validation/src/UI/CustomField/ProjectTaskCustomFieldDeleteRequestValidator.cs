/*
 * Applies the shared custom-field delete validation to project task requests, with no rules of its
 * own.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.CustomField.ProjectTask;
namespace ralbeRio.Service.Entity.Validation.UI.CustomField
{
    public class ProjectTaskCustomFieldDeleteRequestValidator : CustomFieldDeleteValidator<ProjectTaskCustomFieldDeleteRequest>
    {
    }
}
