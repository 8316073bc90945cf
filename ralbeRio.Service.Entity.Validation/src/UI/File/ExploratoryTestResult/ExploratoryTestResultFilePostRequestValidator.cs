/*
 * Validates attaching a file to an exploratory test result: FileName and TemporaryFileName must
 * each pass NotNullOrWhitespace, and each failure reports its own property name.
 */
using System.Security.Claims;
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.File.ExploratoryTestResult;
using ralbeRio.Service.Entity.Validation.Common;

// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.Validation.UI.File.ExploratoryTestResult
{
    public class ExploratoryTestResultFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestResultFilePostRequest>
    {
        public ExploratoryTestResultFilePostRequestValidator()
        {
            // The lambda supplies the literal property name as the message's format argument, so
            // both rules share one message text.
            RuleFor(x => x.FileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "FileName");
            RuleFor(x => x.TemporaryFileName).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NonEmptyStringFieldMessage, x => "TemporaryFileName");
        }
    }
}
