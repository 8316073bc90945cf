/*
 * Validates the creation of a file record. Comments may hold up to 8000 characters, and FileName
 * must be 1 to 255 characters long.
 */
using ralbeRio.Service.Entity.Validation.UI.File.List;
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFilePostValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFilePostRequest>
    {
        /// <summary>
        /// These rules have no When guard, unlike the patch validator. A FileName length failure is
        /// reported with the shared FileNameFieldMessage instead of the default text.
        /// </summary>
        public RequestListFilePostValidator()
        {
            // Validate Comments
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // Validate FileName
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(Common.MessagesForValidators.FileNameFieldMessage);
        }
    }
}
