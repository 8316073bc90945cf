/*
 * Validates a get-file-by-id request. FileId must be at least 1, so a default 0 id fails, and the
 * rules from EntityIdAndProjectSpecificDtoRequestBaseValidator also apply.
 */
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFileGetByIdValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileGetByIdRequest>
    {
        public RequestListFileGetByIdValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
