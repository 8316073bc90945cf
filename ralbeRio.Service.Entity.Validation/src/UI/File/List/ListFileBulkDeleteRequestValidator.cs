/*
 * Validates a bulk file delete request. FileIds must not be empty, so a null or zero-length list
 * fails, but the individual id values are not checked here.
 */
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class ListFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileBulkDeleteRequest>
    {
        public ListFileBulkDeleteRequestValidator()
        {
            // Empty data not allowed
            RuleFor(x => x.FileIds)
                .NotEmpty();
        }
    }
}
