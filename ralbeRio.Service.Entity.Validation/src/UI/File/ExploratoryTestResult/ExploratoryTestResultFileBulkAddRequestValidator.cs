/*
 * Rejects a bulk add of Exploratory Test Result files unless the Files list has entries and every
 * entry passes FileForAddValidator. Any rules from the base validator constructor are registered
 * before these.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    /// <summary>
    /// Validate bulk creation of Exploratory Test Result files
    /// </summary>
    public class ExploratoryTestResultFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFileBulkAddRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestResultFileBulkAddRequestValidator()
        {
            // A null or empty Files list fails here.
            RuleFor(x => x.Files).NotEmpty();
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
        #endregion
    }
}
