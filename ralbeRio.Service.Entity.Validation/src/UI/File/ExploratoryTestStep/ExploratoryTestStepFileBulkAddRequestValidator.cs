/*
 * Rejects a bulk add of Exploratory Test Step files unless the Files list has entries and every
 * entry passes FileForAddValidator. Any rules from the base validator constructor are registered
 * before these.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File;
using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate bulk creation of Exploratory Test Step files
    /// </summary>
    public class ExploratoryTestStepFileBulkAddRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFileBulkAddRequest>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFileBulkAddRequestValidator()
        {
            // A null or empty Files list fails here.
            RuleFor(x => x.Files).NotEmpty();
            RuleFor(x => x.Files).SetCollectionValidator(new FileForAddValidator());
        }
        #endregion
    }
}
