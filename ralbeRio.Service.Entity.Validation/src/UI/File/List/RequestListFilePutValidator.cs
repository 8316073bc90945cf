/*
 * Validates a full file replacement. FileId must be positive, Comments is capped at 8000
 * characters, and FileName must be 1 to 255 characters long.
 */
using ralbeRio.Service.Entity.Validation.UI.File.List;
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileList = ralbeRio.Service.Entity.UI.File.List;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.File.List
{
    public class RequestListFilePutValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileList.ListFilePutRequest>
    {
        /// <summary>
        /// Every rule here runs unconditionally, so a full update is held to the same name and
        /// comment limits as a post. For example, a 256-character FileName fails and reports
        /// FileNameFieldMessage.
        /// </summary>
        public RequestListFilePutValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);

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
