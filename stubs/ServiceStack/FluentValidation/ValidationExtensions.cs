// Stands in for ServiceStack v3's validation glue (not served by any registry): ServiceStack.ServiceInterface.Validation, written from the callers.
using ServiceStack.FluentValidation.Results;
using ServiceStack.Validation;

namespace ServiceStack.ServiceInterface.Validation
{
	/// <summary>Turns a failed FluentValidation result into the ValidationError the hosts' handlers catch.</summary>
	public static class ValidationResultExtensions
	{
		public static ValidationErrorResult ToErrorResult(this ValidationResult result)
		{
			var errorResult = new ValidationErrorResult();
			foreach (var failure in result.Errors)
			{
				errorResult.Errors.Add(new ValidationErrorField(failure.ErrorCode, failure.PropertyName, failure.ErrorMessage)
				{
					AttemptedValue = failure.AttemptedValue
				});
			}
			return errorResult;
		}

		public static ValidationError ToException(this ValidationResult result)
		{
			return new ValidationError(result.ToErrorResult());
		}
	}
}
