/*
 * Checks a request that deletes one Exploratory Test Result file, adding a positive FileId rule to
 * the base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Validate delete ExploratoryTestResult file
    /// </summary>
    public class ExploratoryTestResultFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFileDeleteRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestResultFileDeleteRequestValidator()
        {
            // Zero and negative ids fail: FileId 0 is rejected and 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
