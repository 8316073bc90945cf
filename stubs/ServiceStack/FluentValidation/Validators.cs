// Stands in for ServiceStack v3's bundled FluentValidation (not served by any registry): property checks, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ServiceStack.FluentValidation.Internal;
using ServiceStack.FluentValidation.Results;

namespace ServiceStack.FluentValidation.Validators
{
	/// <summary>What a check sees: the instance, the property value and a formatter for message arguments.</summary>
	public class PropertyValidatorContext
	{
		public PropertyValidatorContext(ValidationContext parentContext, PropertyRule rule, string propertyName, string propertyDescription, object propertyValue)
		{
			ParentContext = parentContext;
			Rule = rule;
			PropertyName = propertyName;
			PropertyDescription = propertyDescription;
			PropertyValue = propertyValue;
			MessageFormatter = new MessageFormatter();
		}

		public ValidationContext ParentContext { get; private set; }
		public PropertyRule Rule { get; private set; }
		public string PropertyName { get; private set; }
		public string PropertyDescription { get; private set; }
		public object PropertyValue { get; private set; }
		public MessageFormatter MessageFormatter { get; private set; }

		public object Instance
		{
			get { return ParentContext.InstanceToValidate; }
		}
	}

	public interface IPropertyValidator
	{
		IEnumerable<ValidationFailure> Validate(PropertyValidatorContext context);
		string ErrorMessageTemplate { get; set; }
		string ErrorCode { get; set; }
		ICollection<Func<object, object>> CustomMessageFormatArguments { get; }
		Func<object, bool> Condition { get; set; }
	}

	/// <summary>A single check with a default message that WithMessage may replace.</summary>
	public abstract class PropertyValidator : IPropertyValidator
	{
		private readonly List<Func<object, object>> customArguments = new List<Func<object, object>>();

		protected PropertyValidator(string errorMessageTemplate, string errorCode)
		{
			ErrorMessageTemplate = errorMessageTemplate;
			ErrorCode = errorCode;
		}

		public string ErrorMessageTemplate { get; set; }
		public string ErrorCode { get; set; }
		public Func<object, bool> Condition { get; set; }

		public ICollection<Func<object, object>> CustomMessageFormatArguments
		{
			get { return customArguments; }
		}

		public virtual IEnumerable<ValidationFailure> Validate(PropertyValidatorContext context)
		{
			context.MessageFormatter.AppendPropertyName(context.PropertyDescription);
			context.MessageFormatter.AppendArgument("PropertyValue", context.PropertyValue);
			if (IsValid(context))
				return Enumerable.Empty<ValidationFailure>();
			return new[] { CreateValidationError(context) };
		}

		protected abstract bool IsValid(PropertyValidatorContext context);

		protected virtual ValidationFailure CreateValidationError(PropertyValidatorContext context)
		{
			if (customArguments.Count > 0)
				context.MessageFormatter.AppendAdditionalArguments(customArguments.Select(f => f(context.Instance)).ToArray());
			var message = context.MessageFormatter.BuildMessage(ErrorMessageTemplate);
			return new ValidationFailure(context.PropertyName, message, context.PropertyValue) { ErrorCode = ErrorCode };
		}
	}

	public class NotNullValidator : PropertyValidator
	{
		public NotNullValidator() : base("'{PropertyName}' must not be empty.", "NotNull") { }

		protected override bool IsValid(PropertyValidatorContext context)
		{
			return context.PropertyValue != null;
		}
	}

	/// <summary>Empty means null, blank text, an empty collection or the type's default value.</summary>
	public class NotEmptyValidator : PropertyValidator
	{
		private readonly object defaultValue;

		public NotEmptyValidator(object defaultValue) : base("'{PropertyName}' should not be empty.", "NotEmpty")
		{
			this.defaultValue = defaultValue;
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			return !IsEmpty(context.PropertyValue, defaultValue);
		}

		internal static bool IsEmpty(object value, object defaultValue)
		{
			if (value == null)
				return true;
			var text = value as string;
			if (text != null)
				return string.IsNullOrWhiteSpace(text);
			var collection = value as IEnumerable;
			if (collection != null)
				return !collection.Cast<object>().Any();
			return Equals(value, defaultValue);
		}
	}

	public class EmptyValidator : PropertyValidator
	{
		private readonly object defaultValue;

		public EmptyValidator(object defaultValue) : base("'{PropertyName}' should be empty.", "Empty")
		{
			this.defaultValue = defaultValue;
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			return NotEmptyValidator.IsEmpty(context.PropertyValue, defaultValue);
		}
	}

	/// <summary>Text length between Min and Max (Max -1: no upper bound); a null value passes.</summary>
	public class LengthValidator : PropertyValidator
	{
		public LengthValidator(int min, int max)
			: this(min, max, "'{PropertyName}' must be between {MinLength} and {MaxLength} characters. You entered {TotalLength} characters.")
		{
		}

		protected LengthValidator(int min, int max, string errorMessageTemplate) : base(errorMessageTemplate, "Length")
		{
			if (max != -1 && max < min)
				throw new ArgumentOutOfRangeException("max", "Max should be larger than min.");
			Min = min;
			Max = max;
		}

		public int Min { get; private set; }
		public int Max { get; private set; }

		protected override bool IsValid(PropertyValidatorContext context)
		{
			if (context.PropertyValue == null)
				return true;
			int length = context.PropertyValue.ToString().Length;
			if (length >= Min && (length <= Max || Max == -1))
				return true;
			context.MessageFormatter
				.AppendArgument("MinLength", Min)
				.AppendArgument("MaxLength", Max)
				.AppendArgument("TotalLength", length);
			return false;
		}
	}

	public class MinimumLengthValidator : LengthValidator
	{
		public MinimumLengthValidator(int min)
			: base(min, -1, "'{PropertyName}' must be at least {MinLength} characters. You entered {TotalLength} characters.")
		{
		}
	}

	public class MaximumLengthValidator : LengthValidator
	{
		public MaximumLengthValidator(int max)
			: base(0, max, "'{PropertyName}' must be {MaxLength} characters or fewer. You entered {TotalLength} characters.")
		{
		}
	}

	public enum Comparison
	{
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual
	}

	/// <summary>Ordering check against a fixed value; a null value passes (optional properties are not compared).</summary>
	public class ComparisonValidator : PropertyValidator
	{
		private readonly IComparable valueToCompare;

		public ComparisonValidator(Comparison comparison, IComparable valueToCompare)
			: base(Templates[comparison], comparison.ToString())
		{
			if (valueToCompare == null)
				throw new ArgumentNullException("valueToCompare");
			Comparison = comparison;
			this.valueToCompare = valueToCompare;
		}

		private static readonly Dictionary<Comparison, string> Templates = new Dictionary<Comparison, string>
		{
			{ Comparison.GreaterThan, "'{PropertyName}' must be greater than '{ComparisonValue}'." },
			{ Comparison.GreaterThanOrEqual, "'{PropertyName}' must be greater than or equal to '{ComparisonValue}'." },
			{ Comparison.LessThan, "'{PropertyName}' must be less than '{ComparisonValue}'." },
			{ Comparison.LessThanOrEqual, "'{PropertyName}' must be less than or equal to '{ComparisonValue}'." },
		};

		public Comparison Comparison { get; private set; }

		public object ValueToCompare
		{
			get { return valueToCompare; }
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			if (context.PropertyValue == null)
				return true;
			int result = Compare(context.PropertyValue, valueToCompare);
			bool valid;
			switch (Comparison)
			{
				case Comparison.GreaterThan: valid = result > 0; break;
				case Comparison.GreaterThanOrEqual: valid = result >= 0; break;
				case Comparison.LessThan: valid = result < 0; break;
				default: valid = result <= 0; break;
			}
			if (!valid)
				context.MessageFormatter.AppendArgument("ComparisonValue", valueToCompare);
			return valid;
		}

		/// <summary>Compares after bringing the bound to the value's type (e.g. an int bound for a decimal value).</summary>
		internal static int Compare(object value, object bound)
		{
			if (bound != null && value.GetType() != bound.GetType() && value is IConvertible && bound is IConvertible)
				bound = Convert.ChangeType(bound, value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
			return ((IComparable)value).CompareTo(bound);
		}
	}

	/// <summary>Value within From..To, both ends included; a null value passes.</summary>
	public class InclusiveBetweenValidator : PropertyValidator
	{
		public InclusiveBetweenValidator(IComparable from, IComparable to)
			: base("'{PropertyName}' must be between {From} and {To}. You entered {Value}.", "InclusiveBetween")
		{
			if (from == null)
				throw new ArgumentNullException("from");
			if (to == null)
				throw new ArgumentNullException("to");
			if (ComparisonValidator.Compare(to, from) < 0)
				throw new ArgumentOutOfRangeException("to", "To should be larger than from.");
			From = from;
			To = to;
		}

		public IComparable From { get; private set; }
		public IComparable To { get; private set; }

		protected override bool IsValid(PropertyValidatorContext context)
		{
			var value = context.PropertyValue;
			if (value == null)
				return true;
			if (ComparisonValidator.Compare(value, From) >= 0 && ComparisonValidator.Compare(value, To) <= 0)
				return true;
			context.MessageFormatter.AppendArgument("From", From).AppendArgument("To", To).AppendArgument("Value", value);
			return false;
		}
	}

	/// <summary>Equal (or, negated, NotEqual) to a fixed value, by Equals or a given comparer.</summary>
	public class EqualValidator : PropertyValidator
	{
		private readonly object valueToCompare;
		private readonly IEqualityComparer comparer;
		private readonly bool negate;

		public EqualValidator(object valueToCompare, IEqualityComparer comparer = null, bool negate = false)
			: base(negate ? "'{PropertyName}' should not be equal to '{ComparisonValue}'." : "'{PropertyName}' should be equal to '{ComparisonValue}'.", negate ? "NotEqual" : "Equal")
		{
			this.valueToCompare = valueToCompare;
			this.comparer = comparer;
			this.negate = negate;
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			bool equal = comparer != null ? comparer.Equals(context.PropertyValue, valueToCompare) : Equals(context.PropertyValue, valueToCompare);
			if (equal == negate)
			{
				context.MessageFormatter.AppendArgument("ComparisonValue", valueToCompare);
				return false;
			}
			return true;
		}
	}

	/// <summary>The check behind Must: a predicate over the instance, the value and this context.</summary>
	public class PredicateValidator : PropertyValidator
	{
		private readonly Func<object, object, PropertyValidatorContext, bool> predicate;

		public PredicateValidator(Func<object, object, PropertyValidatorContext, bool> predicate)
			: base("The specified condition was not met for '{PropertyName}'.", "Predicate")
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			this.predicate = predicate;
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			return predicate(context.Instance, context.PropertyValue, context);
		}
	}

	/// <summary>Text matching a pattern; a null value passes.</summary>
	public class RegularExpressionValidator : PropertyValidator
	{
		private readonly Regex regex;

		public RegularExpressionValidator(string expression, RegexOptions options = RegexOptions.None)
			: this(new Regex(expression, options))
		{
		}

		public RegularExpressionValidator(Regex regex)
			: this(regex, "'{PropertyName}' is not in the correct format.", "RegularExpression")
		{
		}

		protected RegularExpressionValidator(Regex regex, string errorMessageTemplate, string errorCode)
			: base(errorMessageTemplate, errorCode)
		{
			this.regex = regex;
		}

		public string Expression
		{
			get { return regex.ToString(); }
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			if (context.PropertyValue == null || regex.IsMatch(context.PropertyValue.ToString()))
				return true;
			context.MessageFormatter.AppendArgument("RegularExpression", Expression);
			return false;
		}
	}

	public class EmailValidator : RegularExpressionValidator
	{
		private const string EmailPattern =
			@"^[a-z0-9!#$%&'*+/=?^_`{|}~\u00A0-\uFFEF-]+(\.[a-z0-9!#$%&'*+/=?^_`{|}~\u00A0-\uFFEF-]+)*@([a-z0-9\u00A0-\uFFEF]([a-z0-9\u00A0-\uFFEF-]*[a-z0-9\u00A0-\uFFEF])?\.)+[a-z\u00A0-\uFFEF]{2,}$";

		public EmailValidator()
			: base(new Regex(EmailPattern, RegexOptions.IgnoreCase), "'{PropertyName}' is not a valid email address.", "Email")
		{
		}
	}

	/// <summary>Runs another validator on the property value; its failures get the property path as prefix.</summary>
	public class ChildValidatorAdaptor : PropertyValidator
	{
		public ChildValidatorAdaptor(IValidator validator) : base(null, null)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");
			Validator = validator;
		}

		public IValidator Validator { get; private set; }

		public override IEnumerable<ValidationFailure> Validate(PropertyValidatorContext context)
		{
			if (context.PropertyValue == null)
				return Enumerable.Empty<ValidationFailure>();
			return Validator.Validate(new ValidationContext(context.PropertyValue, context.PropertyName)).Errors;
		}

		protected override bool IsValid(PropertyValidatorContext context)
		{
			return true;
		}
	}

	/// <summary>Runs a validator on each element of a collection ("Items[0].Name"); null elements are skipped.</summary>
	public class ChildCollectionValidatorAdaptor : ChildValidatorAdaptor
	{
		public ChildCollectionValidatorAdaptor(IValidator validator) : base(validator) { }

		public override IEnumerable<ValidationFailure> Validate(PropertyValidatorContext context)
		{
			var collection = context.PropertyValue as IEnumerable;
			var failures = new List<ValidationFailure>();
			if (collection == null)
				return failures;
			int index = 0;
			foreach (var element in collection)
			{
				if (element != null)
				{
					var chain = string.Format("{0}[{1}]", context.PropertyName, index);
					failures.AddRange(Validator.Validate(new ValidationContext(element, chain)).Errors);
				}
				index++;
			}
			return failures;
		}
	}
}
