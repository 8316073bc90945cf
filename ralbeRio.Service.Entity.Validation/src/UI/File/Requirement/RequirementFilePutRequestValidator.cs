/*
 * Validates replacing a requirement file: FileId must be positive, Comments at most 8000
 * characters and FileName 1 to 255 characters, with FileName failures reporting
 * FileNameFieldMessage.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{

    public class RequirementFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFilePutRequest>
    {
        public RequirementFilePutRequestValidator()
        {
            this.RuleFor(x => x.FileId).GreaterThan(0);
            this.RuleFor(t => t.Comments).Length(0, 8000);
            // A null FileName passes, because the length rule skips null values.
            this.RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }

}
