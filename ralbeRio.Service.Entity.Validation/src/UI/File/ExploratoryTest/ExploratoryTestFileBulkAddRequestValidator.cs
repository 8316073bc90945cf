/*
 * Rejects a bulk add of Exploratory Test files unless the Files list has entries and every entry
 * passes FileForAddValidator. Any rules from the base validator constructor are registered before
 * these.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.ExploratoryTest;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate bulk creation of Exploratory Test files
    /// </summary>
    public class ExploratoryTestFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFileBulkAddRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFileBulkAddRequestValidator()
        {
            // A null or empty Files list fails here.
            RuleFor(x => x.Files).NotEmpty();
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
        #endregion
    }
}
