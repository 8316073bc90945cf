// Stands in for ServiceStack v3's bundled FluentValidation (not served by any registry): validation results, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServiceStack.FluentValidation.Results
{
	/// <summary>One failed check: the property (with its chain, e.g. "Items[0].Name"), the message and the value tried.</summary>
	[Serializable]
	public class ValidationFailure
	{
		public ValidationFailure(string propertyName, string error)
			: this(propertyName, error, null)
		{
		}

		public ValidationFailure(string propertyName, string error, object attemptedValue)
		{
			PropertyName = propertyName;
			ErrorMessage = error;
			AttemptedValue = attemptedValue;
		}

		public string PropertyName { get; set; }
		public string ErrorMessage { get; set; }
		public object AttemptedValue { get; set; }
		public object CustomState { get; set; }

		/// <summary>Code of the check that failed, e.g. "NotEmpty" or "Length"; null for failures built by hand.</summary>
		public string ErrorCode { get; set; }

		public override string ToString()
		{
			return ErrorMessage;
		}
	}

	/// <summary>Outcome of one Validate call; valid when no failure was collected.</summary>
	[Serializable]
	public class ValidationResult
	{
		private readonly List<ValidationFailure> errors;

		public ValidationResult()
		{
			errors = new List<ValidationFailure>();
		}

		public ValidationResult(IEnumerable<ValidationFailure> failures)
		{
			errors = failures == null ? new List<ValidationFailure>() : failures.Where(f => f != null).ToList();
		}

		public bool IsValid
		{
			get { return errors.Count == 0; }
		}

		public IList<ValidationFailure> Errors
		{
			get { return errors; }
		}
	}
}
