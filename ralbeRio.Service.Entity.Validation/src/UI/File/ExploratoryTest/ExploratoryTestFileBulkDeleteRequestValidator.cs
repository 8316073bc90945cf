/*
 * Rejects a bulk delete of Exploratory Test files when FileIds is null or has no entries.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTest;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate bulk deletation of ExploratoryTest files
    /// </summary>
    public class ExploratoryTestFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFileBulkDeleteRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFileBulkDeleteRequestValidator()
        {
            // Only the count is checked, so a list holding a single id of 0 still passes.
            RuleFor(x => x.FileIds).NotEmpty();
        }
        #endregion
    }
}
