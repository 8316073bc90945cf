/*
 * Validates list manager config fetch requests with only the project-specific base rules; no rules
 * are added here.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.ListManager
{
    public class ListManagerConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ListManager.ListManagerConfigGetRequest>
    {
        public ListManagerConfigGetRequestValidator() : base()
        {

        }
    }
}
