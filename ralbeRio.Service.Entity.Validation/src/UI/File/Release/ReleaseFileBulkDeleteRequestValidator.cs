/*
 * Validates bulk-delete requests for release files; besides the base rules, FileIds must be
 * present and hold at least one id.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Release;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{

    public class ReleaseFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFileBulkDeleteRequest>
    {
        public ReleaseFileBulkDeleteRequestValidator()
        {
            this.RuleFor(x => x.FileIds).NotEmpty();
        }

    }
}
