/*
 * Checks a request that deletes one Exploratory Test Step file, adding a positive FileId rule to
 * the base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate delete ExploratoryTestStep file
    /// </summary>
    public class ExploratoryTestStepFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFileDeleteRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFileDeleteRequestValidator()
        {
            // Zero and negative ids fail: FileId 0 is rejected and 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
