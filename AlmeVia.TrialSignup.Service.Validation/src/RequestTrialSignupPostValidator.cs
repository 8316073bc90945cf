/*
 * Checks the fields of a trial signup request and turns a failed check into an error response. The
 * validator's rules run against a RequestTrialSignupPost. On failure, Handler maps each violation
 * into an ErrorReport, logs the exception at debug level and returns the reports with the first
 * message as a summary.
 */
using ServiceStack.FluentValidation;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.TrialSignup.Service.Entity;
using System.Linq;

namespace AlmeVia.TrialSignup.Service.Validation
{
    public class RequestTrialSignupPostValidator : BaseValidator<RequestTrialSignupPost>
    {
        public RequestTrialSignupPostValidator()
        {
            RuleFor(dto => dto.Email).Must(NotNullOrWhitespace).EmailAddress();
            // Company must be 1 to 49 characters; the names below allow 1 to 25.
            RuleFor(dto => dto.Company).Must(NotNullOrWhitespace).Length(minimumLength: 1, maximumLength: 49);
            RuleFor(dto => dto.FirstName).Must(NotNullOrWhitespace).Length(minimumLength: 1, maximumLength: 25);
            // MI is optional: it has no whitespace rule and a minimum of 0, so empty passes.
            RuleFor(dto => dto.MI).Length(minimumLength: 0, maximumLength: 25);
            RuleFor(dto => dto.LastName).Must(NotNullOrWhitespace).Length(minimumLength: 1, maximumLength: 25);
            RuleFor(dto => dto.Phone).Must(NotNullOrWhitespace);
        }
    }

    public static class ValidationErrorHandler
    {
        public static AlmeVia.Service.Entity.Common.ErrorResponse Handler(System.Exception exception, ServiceStack.Logging.ILog logger)
        {
            // Any other exception type leaves the list empty, so the response still says "Error"
            // but its ErrorMessage is "".
            var validationError = exception as ServiceStack.Validation.ValidationError;

            var errors = new System.Collections.Generic.List<AlmeVia.Service.Entity.Common.ErrorReport>();

            if (validationError != null)
                errors.AddRange(validationError.Violations.Select(violation =>
                    new AlmeVia.Service.Entity.Common.ErrorReport
                    {
                        message = violation.ErrorMessage,
                        code = exception.ToStatusCode()
                    }));

            logger.Debug("Signup Validation failed", exception);
            var validationErrorResponse = new ValidationErrorResponse()
            {
                Status = "Error"
            };
            ((AlmeVia.Service.Entity.Common.ErrorResponse)validationErrorResponse).errors = errors;
            // With violations for Email and Phone in that order, ErrorMessage carries only Email's
            // message.
            validationErrorResponse.ErrorMessage = errors.Any() ? errors[0].message : "";
            return validationErrorResponse;
        }
    }
}
