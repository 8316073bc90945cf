/*
 * Validates a file download request. FileId must be greater than zero, so 0 and every negative id
 * fail, in addition to the inherited base rules.
 */
using ServiceStack.FluentValidation;
using UIFile = ralbeRio.Service.Entity.UI.File;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class ListFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileDownloadRequest>
    {
        public ListFileDownloadRequestValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
