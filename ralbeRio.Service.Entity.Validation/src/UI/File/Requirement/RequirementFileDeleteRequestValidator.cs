/*
 * Validates deleting one requirement file by requiring FileId to be greater than zero, so 0 or a
 * negative id fails; base-class rules also apply.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Requirement;
using ServiceStack.FluentValidation;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{

    public class RequirementFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFileDeleteRequest>
    {
        public RequirementFileDeleteRequestValidator()
        {
            this.RuleFor(x => x.FileId).GreaterThan(0);
        }

    }
}
