/*
 * Checks a request that downloads one Exploratory Test Step file, adding a positive FileId rule to
 * the base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate download ExploratoryTestStep file
    /// </summary>
    public class ExploratoryTestStepFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFileDownloadRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFileDownloadRequestValidator()
        {
            // An id of 0 or below fails, so 0 is rejected while 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
