/*
 * Validates a bulk file add request. Files must not be empty, and each element is then checked by
 * FileForAddValidator, on top of the inherited base rules.
 */
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class ListFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileBulkAddRequest>
    {
        /// <summary>
        /// NotEmpty fails on a null list as well as on a list of zero files, so an empty bulk add
        /// is rejected before any per-file check runs.
        /// </summary>
        public ListFileBulkAddRequestValidator()
        {
            // Empty data not allowed
            RuleFor(x => x.Files)
                .NotEmpty();

            // validate Files
            RuleFor(x => x.Files)
                .SetCollectionValidator(new FileForAddValidator());
        }
    }
}
