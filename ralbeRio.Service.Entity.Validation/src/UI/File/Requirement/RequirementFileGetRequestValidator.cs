/*
 * Validates requirement-file list requests; the empty constructor adds nothing, so only the rules
 * from the base validator are enforced.
 */
#region Using Directives

using ralbeRio.Service.Entity.UI.File.Requirement;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.Requirement
{

    public class RequirementFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFileGetRequest>
    {
        public RequirementFileGetRequestValidator()
        { }

    }
}
