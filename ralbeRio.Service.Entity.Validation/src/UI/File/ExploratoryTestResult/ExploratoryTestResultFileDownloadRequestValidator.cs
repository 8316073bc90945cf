/*
 * Checks a request that downloads one Exploratory Test Result file, adding a positive FileId rule
 * to the base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Validate download ExploratoryTestResult file
    /// </summary>
    public class ExploratoryTestResultFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFileDownloadRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestResultFileDownloadRequestValidator()
        {
            // An id of 0 or below fails, so 0 is rejected while 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
