/*
 * Checks a request that creates an Exploratory Test Step file. FileName and TemporaryFileName must
 * each pass the NotNullOrWhitespace predicate, and each failure carries its own message.
 */
#region Using Directives

using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.File.ExploratoryTestStep;
using ralbeRio.Service.Entity.Validation.Common;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestStep
{
    /// <summary>
    /// Validate create ExploratoryTestStep file
    /// </summary>
    public class ExploratoryTestStepFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepFilePostRequest>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ExploratoryTestStepFilePostRequestValidator()
        {
            // The shared NonEmptyStringFieldMessage receives the literal "FileName" as its format
            // argument, so renaming the property leaves the message text unchanged.
            RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");
            RuleFor(x => x.TemporaryFileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
        }
    }
}
