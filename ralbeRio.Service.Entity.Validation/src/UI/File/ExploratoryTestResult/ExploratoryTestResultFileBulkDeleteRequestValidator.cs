/*
 * Rejects a bulk delete of Exploratory Test Result files when FileIds is null or has no entries.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Validate bulk deletation of ExploratoryTestResult files
    /// </summary>
    public class ExploratoryTestResultFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFileBulkDeleteRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestResultFileBulkDeleteRequestValidator()
        {
            // Only the count is checked, so a list holding a single id of 0 still passes.
            RuleFor(x => x.FileIds).NotEmpty();
        }
        #endregion
    }
}
