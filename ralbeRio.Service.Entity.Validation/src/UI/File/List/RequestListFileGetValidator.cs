/*
 * Validates a file list get request using only the inherited
 * EntityIdAndProjectSpecificDtoRequestBaseValidator rules.
 */
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFileGetValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFileGetRequest>
    {
        public RequestListFileGetValidator()
        {
        }
    }
}
