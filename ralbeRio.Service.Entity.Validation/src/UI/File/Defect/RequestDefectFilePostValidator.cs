/*
 * Validates adding a file: Comments may be up to 8000 characters, and FileName must be 1 to 255
 * characters long.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFilePostValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFilePostRequest>
    {
        public RequestDefectFilePostValidator()
        {
            RuleFor(t => t.Comments).Length(0, 8000);
            // A failing FileName reports MessagesForValidators.FileNameFieldMessage instead of the
            // default length message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
