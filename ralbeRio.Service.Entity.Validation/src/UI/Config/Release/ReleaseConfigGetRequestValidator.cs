/*
 * Validates release config fetch requests using only the project-specific base rules; none are
 * added.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Release
{
    public class ReleaseConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Release.ReleaseConfigGetRequest>
    {
        public ReleaseConfigGetRequestValidator() : base()
        {

        }
    }
}
