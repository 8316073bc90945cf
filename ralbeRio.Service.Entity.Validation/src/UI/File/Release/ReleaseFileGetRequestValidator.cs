/*
 * Validates release-file list requests; the constructor adds no rules, so only those from the base
 * validator apply.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Release;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{

    public class ReleaseFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFileGetRequest>
    {
        public ReleaseFileGetRequestValidator()
        { }

    }
}
