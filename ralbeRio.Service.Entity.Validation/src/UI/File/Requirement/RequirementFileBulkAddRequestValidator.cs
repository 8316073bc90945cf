/*
 * Validates adding several files to a requirement: Files must be non-null and non-empty, and
 * FileForAddValidator then checks each element, so any invalid entry fails the request.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.Requirement;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.UI.File.Requirement;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{

    public class RequirementFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFileBulkAddRequest>
    {
        public RequirementFileBulkAddRequestValidator()
        {
            this.RuleFor(x => x.Files).NotEmpty();
            this.RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }

    }
}
