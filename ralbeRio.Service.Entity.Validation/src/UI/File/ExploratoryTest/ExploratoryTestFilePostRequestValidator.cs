/*
 * Checks a request that creates an Exploratory Test file. FileName and TemporaryFileName must each
 * pass the NotNullOrWhitespace predicate, and each failure carries its own message naming the
 * field.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTest;
using ralbeRio.Service.Entity.Validation.Common;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTest
{
    /// <summary>
    /// Validate create ExploratoryTest file
    /// </summary>
    public class ExploratoryTestFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestFilePostRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestFilePostRequestValidator()
        {
            // The field name is passed as a literal string, so renaming the property leaves the
            // message unchanged.
            RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");
            RuleFor(x => x.TemporaryFileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
        }
    }
}
