/*
 * Validates bulk-add requests for release files on top of the base validator's rules, and rejects
 * a missing or empty Files collection.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.Release;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Release
{

    public class ReleaseFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFileBulkAddRequest>
    {
        public ReleaseFileBulkAddRequestValidator()
        {
            this.RuleFor(x => x.Files).NotEmpty();
            // Runs FileForAddValidator on every element, so one invalid file entry fails the whole
            // request.
            this.RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }

    }
}
