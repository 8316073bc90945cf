/*
 * Validates initial page config fetch requests through the project-specific base validator alone,
 * with no extra rules.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.InitialPage
{
    public class InitialPageConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.InitialPage.InitialPageConfigGetRequest>
    {
        public InitialPageConfigGetRequestValidator() : base()
        {

        }
    }
}
