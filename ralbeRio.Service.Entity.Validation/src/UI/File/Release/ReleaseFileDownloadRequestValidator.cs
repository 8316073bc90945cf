/*
 * Validates release-file download requests by requiring a positive FileId, for example 5 passes
 * while 0 fails, in addition to the base validator's rules.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Release;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{

    public class ReleaseFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFileDownloadRequest>
    {
        public ReleaseFileDownloadRequestValidator()
        {
            this.RuleFor(x => x.FileId).GreaterThan(0);
        }

    }
}
