/*
 * Validates release editor config fetch requests with only the inherited project-specific rules
 * and no extra checks.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Release
{
    public class ReleaseEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Release.ReleaseEditorConfigGetRequest>
    {
        public ReleaseEditorConfigGetRequestValidator() : base()
        {

        }
    }
}
