// Stands in for ServiceStack v3's validation error types (not served by any registry): ServiceStack.Validation, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceStack.Validation
{
	/// <summary>One field error: the check's code, the property path, the message and the value tried.</summary>
	public class ValidationErrorField
	{
		public ValidationErrorField(string errorCode, string fieldName, string errorMessage)
		{
			ErrorCode = errorCode;
			FieldName = fieldName;
			ErrorMessage = errorMessage;
		}

		public string ErrorCode { get; set; }
		public string FieldName { get; set; }
		public string ErrorMessage { get; set; }
		public object AttemptedValue { get; set; }
	}

	/// <summary>The field errors of one validation; code and message default to those of the first error.</summary>
	public class ValidationErrorResult
	{
		public const string DefaultErrorCode = "ValidationException";

		private string errorCode;
		private string errorMessage;

		public ValidationErrorResult()
			: this(new List<ValidationErrorField>())
		{
		}

		public ValidationErrorResult(IList<ValidationErrorField> errors)
		{
			Errors = errors ?? new List<ValidationErrorField>();
		}

		public IList<ValidationErrorField> Errors { get; set; }

		public string ErrorCode
		{
			get { return errorCode ?? (Errors.Count > 0 ? Errors[0].ErrorCode : null) ?? DefaultErrorCode; }
			set { errorCode = value; }
		}

		public string ErrorMessage
		{
			get { return errorMessage ?? (Errors.Count > 0 ? Errors[0].ErrorMessage : null); }
			set { errorMessage = value; }
		}

		public bool IsValid
		{
			get { return Errors.Count == 0; }
		}
	}

	/// <summary>
	/// Thrown for a request that failed validation; Violations holds every field error. It is an
	/// ArgumentException, so it reports as a client error.
	/// </summary>
	public class ValidationError : ArgumentException
	{
		public ValidationError(string errorCode)
			: this(errorCode, errorCode)
		{
		}

		public ValidationError(string errorCode, string errorMessage)
			: base(errorMessage)
		{
			ErrorCode = errorCode;
			ErrorMessage = errorMessage;
			Violations = new List<ValidationErrorField>();
		}

		public ValidationError(ValidationErrorResult validationResult)
			: base(validationResult.ErrorMessage)
		{
			ErrorCode = validationResult.ErrorCode;
			ErrorMessage = validationResult.ErrorMessage;
			Violations = validationResult.Errors;
		}

		public ValidationError(ValidationErrorField validationError)
			: this(validationError.ErrorCode, validationError.ErrorMessage)
		{
			Violations.Add(validationError);
		}

		public string ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
		public IList<ValidationErrorField> Violations { get; private set; }

		/// <summary>With one violation its message; with more, the first message followed by one line per violation and field.</summary>
		public override string Message
		{
			get
			{
				if (Violations.Count == 0)
					return ErrorMessage ?? base.Message;
				if (Violations.Count == 1)
					return ErrorMessage ?? Violations[0].ErrorMessage;
				var lines = Violations.Select(v => string.Format("\n  - {0}{1}",
					string.IsNullOrEmpty(v.ErrorMessage) ? v.ErrorCode : v.ErrorMessage,
					v.FieldName == null ? null : " [" + v.FieldName + "]"));
				return ErrorMessage + Environment.NewLine + string.Concat(lines);
			}
		}
	}
}
