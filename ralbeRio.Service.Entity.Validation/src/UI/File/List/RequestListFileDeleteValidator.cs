/*
 * Validates a single file delete request. GreaterThan(0) rejects FileId values of 0 or below, for
 * example -1, alongside the rules inherited from the base.
 */
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFileDeleteValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileDeleteRequest>
    {
        public RequestListFileDeleteValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
