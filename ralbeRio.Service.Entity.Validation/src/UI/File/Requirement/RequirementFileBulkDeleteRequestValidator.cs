/*
 * Validates bulk deletion of requirement files; FileIds must be a non-null, non-empty collection,
 * and the base validator's rules apply as well.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Requirement;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{

    public class RequirementFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFileBulkDeleteRequest>
    {
        public RequirementFileBulkDeleteRequestValidator()
        {
            this.RuleFor(x => x.FileIds).NotEmpty();
        }

    }
}
