/*
 * Checks a request that downloads one Exploratory Test file, adding a positive FileId rule to the
 * base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTest;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate download ExploratoryTest file
    /// </summary>
    public class ExploratoryTestFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFileDownloadRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFileDownloadRequestValidator()
        {
            // An id of 0 or below fails, so 0 is rejected while 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
