/*
 * Rejects a bulk delete of Exploratory Test Step files when FileIds is null or has no entries.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate bulk deletation of ExploratoryTestStep files
    /// </summary>
    public class ExploratoryTestStepFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFileBulkDeleteRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFileBulkDeleteRequestValidator()
        {
            // Only the count is checked, so a list holding a single id of 0 still passes.
            RuleFor(x => x.FileIds).NotEmpty();
        }
        #endregion
    }
}
