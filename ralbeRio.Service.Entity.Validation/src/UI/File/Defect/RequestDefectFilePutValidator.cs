/*
 * Applies the same Comments and FileName limits as the post validator to a full replace, and also
 * requires FileId to be positive.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.File.Defect;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.Defect
{
    public class RequestDefectFilePutValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFilePutRequest>
    {
        public RequestDefectFilePutValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            RuleFor(t => t.Comments).Length(0, 8000);
            // An empty or 256-character FileName fails with the custom file-name message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
