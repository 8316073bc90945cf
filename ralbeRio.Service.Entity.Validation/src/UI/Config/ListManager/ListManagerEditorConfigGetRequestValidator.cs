/*
 * Validates list manager editor config fetch requests with only the inherited project-specific
 * rules; this class adds nothing.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.ListManager
{
    public class ListManagerEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ListManager.ListManagerEditorConfigGetRequest>
    {
        public ListManagerEditorConfigGetRequestValidator() : base()
        {

        }
    }
}
