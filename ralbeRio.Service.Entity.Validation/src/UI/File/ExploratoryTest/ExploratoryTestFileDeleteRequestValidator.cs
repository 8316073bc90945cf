/*
 * Checks a request that deletes one Exploratory Test file, adding a positive FileId rule to the
 * base validator's rules.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTest;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate delete ExploratoryTest file
    /// </summary>
    public class ExploratoryTestFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFileDeleteRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFileDeleteRequestValidator()
        {
            // Zero and negative ids fail: FileId 0 is rejected and 1 passes.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
