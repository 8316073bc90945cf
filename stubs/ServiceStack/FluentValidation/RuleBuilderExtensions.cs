// Stands in for ServiceStack v3's bundled FluentValidation (not served by any registry): rule builder and its options, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.FluentValidation.Internal;
using ServiceStack.FluentValidation.Validators;

namespace ServiceStack.FluentValidation
{
	public interface IRuleBuilder<T, out TProperty>
	{
		/// <summary>
		/// The rule is exposed directly here. FluentValidation's IRuleBuilder has no such property;
		/// its IRuleBuilderOptions reaches the rule through Configure instead.
		/// </summary>
		PropertyRule Rule { get; }
		IRuleBuilderOptions<T, TProperty> SetValidator(IPropertyValidator validator);
		IRuleBuilderOptions<T, TProperty> SetValidator(IValidator<TProperty> validator);
	}

	/// <summary>Returned by RuleFor, before any check is added.</summary>
	public interface IRuleBuilderInitial<T, out TProperty> : IRuleBuilder<T, TProperty>
	{
	}

	/// <summary>Returned after a check is added; WithMessage, WithName, When and Unless apply here.</summary>
	public interface IRuleBuilderOptions<T, out TProperty> : IRuleBuilder<T, TProperty>
	{
	}

	/// <summary>The checks that can be added to a rule.</summary>
	public static class DefaultValidatorExtensions
	{
		public static IRuleBuilderOptions<T, TProperty> NotNull<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder)
		{
			return ruleBuilder.SetValidator(new NotNullValidator());
		}

		public static IRuleBuilderOptions<T, TProperty> NotEmpty<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder)
		{
			return ruleBuilder.SetValidator(new NotEmptyValidator(default(TProperty)));
		}

		public static IRuleBuilderOptions<T, TProperty> Empty<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder)
		{
			return ruleBuilder.SetValidator(new EmptyValidator(default(TProperty)));
		}

		public static IRuleBuilderOptions<T, string> Length<T>(this IRuleBuilder<T, string> ruleBuilder, int minimumLength, int maximumLength)
		{
			return ruleBuilder.SetValidator(new LengthValidator(minimumLength, maximumLength));
		}

		public static IRuleBuilderOptions<T, string> MinimumLength<T>(this IRuleBuilder<T, string> ruleBuilder, int minimumLength)
		{
			return ruleBuilder.SetValidator(new MinimumLengthValidator(minimumLength));
		}

		public static IRuleBuilderOptions<T, string> MaximumLength<T>(this IRuleBuilder<T, string> ruleBuilder, int maximumLength)
		{
			return ruleBuilder.SetValidator(new MaximumLengthValidator(maximumLength));
		}

		public static IRuleBuilderOptions<T, TProperty> Must<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, Func<TProperty, bool> predicate)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			return ruleBuilder.Must((x, value) => predicate(value));
		}

		public static IRuleBuilderOptions<T, TProperty> Must<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, Func<T, TProperty, bool> predicate)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			return ruleBuilder.Must((x, value, context) => predicate(x, value));
		}

		public static IRuleBuilderOptions<T, TProperty> Must<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, Func<T, TProperty, PropertyValidatorContext, bool> predicate)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			return ruleBuilder.SetValidator(new PredicateValidator((instance, value, context) => predicate((T)instance, (TProperty)value, context)));
		}

		public static IRuleBuilderOptions<T, string> Matches<T>(this IRuleBuilder<T, string> ruleBuilder, string expression)
		{
			return ruleBuilder.SetValidator(new RegularExpressionValidator(expression));
		}

		public static IRuleBuilderOptions<T, string> EmailAddress<T>(this IRuleBuilder<T, string> ruleBuilder)
		{
			return ruleBuilder.SetValidator(new EmailValidator());
		}

		public static IRuleBuilderOptions<T, TProperty> Equal<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty toCompare, IEqualityComparer comparer = null)
		{
			return ruleBuilder.SetValidator(new EqualValidator(toCompare, comparer));
		}

		public static IRuleBuilderOptions<T, TProperty> NotEqual<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty toCompare, IEqualityComparer comparer = null)
		{
			return ruleBuilder.SetValidator(new EqualValidator(toCompare, comparer, true));
		}

		public static IRuleBuilderOptions<T, TProperty> GreaterThan<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty valueToCompare)
			where TProperty : IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.GreaterThan, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty?> GreaterThan<T, TProperty>(this IRuleBuilder<T, TProperty?> ruleBuilder, TProperty valueToCompare)
			where TProperty : struct, IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.GreaterThan, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty> GreaterThanOrEqualTo<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty valueToCompare)
			where TProperty : IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.GreaterThanOrEqual, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty?> GreaterThanOrEqualTo<T, TProperty>(this IRuleBuilder<T, TProperty?> ruleBuilder, TProperty valueToCompare)
			where TProperty : struct, IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.GreaterThanOrEqual, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty> LessThan<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty valueToCompare)
			where TProperty : IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.LessThan, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty?> LessThan<T, TProperty>(this IRuleBuilder<T, TProperty?> ruleBuilder, TProperty valueToCompare)
			where TProperty : struct, IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.LessThan, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty> LessThanOrEqualTo<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty valueToCompare)
			where TProperty : IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.LessThanOrEqual, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty?> LessThanOrEqualTo<T, TProperty>(this IRuleBuilder<T, TProperty?> ruleBuilder, TProperty valueToCompare)
			where TProperty : struct, IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new ComparisonValidator(Comparison.LessThanOrEqual, valueToCompare));
		}

		public static IRuleBuilderOptions<T, TProperty> InclusiveBetween<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, TProperty from, TProperty to)
			where TProperty : IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new InclusiveBetweenValidator(from, to));
		}

		public static IRuleBuilderOptions<T, TProperty?> InclusiveBetween<T, TProperty>(this IRuleBuilder<T, TProperty?> ruleBuilder, TProperty from, TProperty to)
			where TProperty : struct, IComparable<TProperty>, IComparable
		{
			return ruleBuilder.SetValidator(new InclusiveBetweenValidator(from, to));
		}

		/// <summary>Validates each element of the collection with the given validator.</summary>
		public static IRuleBuilderOptions<T, IEnumerable<TCollectionElement>> SetCollectionValidator<T, TCollectionElement>(this IRuleBuilder<T, IEnumerable<TCollectionElement>> ruleBuilder, IValidator<TCollectionElement> validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");
			return ruleBuilder.SetValidator(new ChildCollectionValidatorAdaptor(validator));
		}

		public static void ValidateAndThrow<T>(this IValidator<T> validator, T instance)
		{
			var result = validator.Validate(instance);
			if (!result.IsValid)
				throw new ValidationException(result.Errors);
		}
	}

	/// <summary>Options for the last check of a rule (WithMessage) or for the whole rule (WithName, When, Unless).</summary>
	public static class DefaultValidatorOptions
	{
		/// <summary>
		/// Replaces the message of the last check. Named placeholders ({PropertyName}, {MaxLength}, ...) are filled
		/// in; {0}, {1}... take the values of the given functions applied to the validated instance.
		/// </summary>
		public static IRuleBuilderOptions<T, TProperty> WithMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, string errorMessage, params Func<T, object>[] formatArgs)
		{
			if (errorMessage == null)
				throw new ArgumentNullException("errorMessage", "A message must be specified when calling WithMessage.");
			var validator = CurrentValidator(rule);
			validator.ErrorMessageTemplate = errorMessage;
			validator.CustomMessageFormatArguments.Clear();
			foreach (var func in formatArgs ?? new Func<T, object>[0])
			{
				var f = func;
				validator.CustomMessageFormatArguments.Add(instance => f((T)instance));
			}
			return rule;
		}

		/// <summary>
		/// Replaces the message of the last check; {0}, {1}... take the given fixed values (named placeholders are
		/// filled in as well).
		/// </summary>
		public static IRuleBuilderOptions<T, TProperty> WithMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, string errorMessage, params object[] formatArgs)
		{
			if (errorMessage == null)
				throw new ArgumentNullException("errorMessage", "A message must be specified when calling WithMessage.");
			var validator = CurrentValidator(rule);
			validator.ErrorMessageTemplate = errorMessage;
			validator.CustomMessageFormatArguments.Clear();
			foreach (var arg in formatArgs ?? new object[0])
			{
				var value = arg;
				validator.CustomMessageFormatArguments.Add(instance => value);
			}
			return rule;
		}

		/// <summary>Name used for {PropertyName} in every message of the rule.</summary>
		public static IRuleBuilderOptions<T, TProperty> WithName<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, string overridePropertyName)
		{
			if (overridePropertyName == null)
				throw new ArgumentNullException("overridePropertyName", "A property name must be specified when calling WithName.");
			rule.Rule.DisplayName = overridePropertyName;
			return rule;
		}

		/// <summary>The checks of the rule added so far (or only the last one) run only when the predicate holds.</summary>
		public static IRuleBuilderOptions<T, TProperty> When<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, Func<T, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			rule.Rule.ApplyCondition(x => predicate((T)x), applyConditionTo);
			return rule;
		}

		public static IRuleBuilderOptions<T, TProperty> Unless<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, Func<T, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			return rule.When(x => !predicate(x), applyConditionTo);
		}

		private static IPropertyValidator CurrentValidator<T, TProperty>(IRuleBuilderOptions<T, TProperty> rule)
		{
			var validator = rule.Rule.CurrentValidator;
			if (validator == null)
				throw new InvalidOperationException("The rule has no check to configure.");
			return validator;
		}
	}
}
