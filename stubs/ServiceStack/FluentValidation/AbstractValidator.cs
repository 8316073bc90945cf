// Stands in for ServiceStack v3's bundled FluentValidation (not served by any registry): validator base and contracts, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ServiceStack.FluentValidation.Internal;
using ServiceStack.FluentValidation.Results;

namespace ServiceStack.FluentValidation
{
	public interface IValidator
	{
		ValidationResult Validate(object instance);
		ValidationResult Validate(ValidationContext context);
		bool CanValidateInstancesOfType(Type type);
	}

	public interface IValidator<in T> : IValidator
	{
		ValidationResult Validate(T instance);
	}

	/// <summary>A rule of a validator: a property rule built by RuleFor, or a delegate rule.</summary>
	public interface IValidationRule
	{
		IEnumerable<ValidationFailure> Validate(ValidationContext context);
		void ApplyCondition(Func<object, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators);
	}

	/// <summary>Whether When/Unless guards every check of the rule so far or only the last one.</summary>
	public enum ApplyConditionTo
	{
		AllValidators,
		CurrentValidator
	}

	/// <summary>The object being validated plus the property path of the parent, set for nested validators.</summary>
	public class ValidationContext
	{
		public ValidationContext(object instanceToValidate)
			: this(instanceToValidate, null)
		{
		}

		public ValidationContext(object instanceToValidate, string propertyChain)
		{
			InstanceToValidate = instanceToValidate;
			PropertyChain = propertyChain;
		}

		public object InstanceToValidate { get; private set; }
		public string PropertyChain { get; private set; }

		public string BuildPropertyName(string propertyName)
		{
			if (string.IsNullOrEmpty(PropertyChain))
				return propertyName;
			return string.IsNullOrEmpty(propertyName) ? PropertyChain : PropertyChain + "." + propertyName;
		}
	}

	/// <summary>
	/// Base of every validator: rules are kept in the order they were added and all of them run;
	/// the failures of all rules make up the result.
	/// </summary>
	public abstract class AbstractValidator<T> : IValidator<T>
	{
		private readonly List<IValidationRule> rules = new List<IValidationRule>();
		private List<IValidationRule> captured;

		public virtual ValidationResult Validate(T instance)
		{
			return Validate(new ValidationContext(instance));
		}

		ValidationResult IValidator.Validate(object instance)
		{
			if (instance != null && !CanValidateInstancesOfType(instance.GetType()))
				throw new InvalidOperationException(string.Format("Cannot validate instances of type '{0}'. This validator can only validate instances of type '{1}'.", instance.GetType().Name, typeof(T).Name));
			return Validate((T)instance);
		}

		public virtual ValidationResult Validate(ValidationContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			// A snapshot, so a rule that adds or clears rules does not break the loop.
			var failures = rules.ToList().SelectMany(rule => rule.Validate(context)).ToList();
			return new ValidationResult(failures);
		}

		public virtual bool CanValidateInstancesOfType(Type type)
		{
			return typeof(T).IsAssignableFrom(type);
		}

		public IRuleBuilderInitial<T, TProperty> RuleFor<TProperty>(Expression<Func<T, TProperty>> expression)
		{
			if (expression == null)
				throw new ArgumentNullException("expression");
			var rule = PropertyRule.Create(expression);
			AddRule(rule);
			return new RuleBuilder<T, TProperty>(rule);
		}

		/// <summary>Adds a rule whose function returns a failure, or null when the instance is valid.</summary>
		public void Custom(Func<T, ValidationFailure> customValidator)
		{
			if (customValidator == null)
				throw new ArgumentNullException("customValidator");
			AddRule(new DelegateValidator<T>(x => new[] { customValidator(x) }));
		}

		public void AddRule(IValidationRule rule)
		{
			if (rule == null)
				throw new ArgumentNullException("rule");
			rules.Add(rule);
			if (captured != null)
				captured.Add(rule);
		}

		/// <summary>Removes every rule added so far, so a reused validator can build a new rule set.</summary>
		public void ClearAllRules()
		{
			rules.Clear();
		}

		/// <summary>Every rule added inside the action runs only when the predicate holds for the instance.</summary>
		public void When(Func<T, bool> predicate, Action action)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			if (action == null)
				throw new ArgumentNullException("action");
			var outer = captured;
			var added = new List<IValidationRule>();
			captured = added;
			try
			{
				action();
			}
			finally
			{
				captured = outer;
			}
			foreach (var rule in added)
				rule.ApplyCondition(x => predicate((T)x));
			if (outer != null)
				outer.AddRange(added);
		}

		public void Unless(Func<T, bool> predicate, Action action)
		{
			if (predicate == null)
				throw new ArgumentNullException("predicate");
			When(x => !predicate(x), action);
		}

		/// <summary>Puts a condition on a rule already built, as rule.When(predicate, applyConditionTo) does.</summary>
		protected IRuleBuilderOptions<T, TProperty> When<TProperty>(IRuleBuilderOptions<T, TProperty> rule, Func<T, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators)
		{
			return rule.When(predicate, applyConditionTo);
		}
	}

	/// <summary>Thrown by ValidateAndThrow; an ArgumentException, so it reports as a client error.</summary>
	public class ValidationException : ArgumentException
	{
		public ValidationException(IEnumerable<ValidationFailure> errors)
			: base(BuildErrorMessage(errors))
		{
			Errors = errors == null ? new List<ValidationFailure>() : errors.ToList();
		}

		public IEnumerable<ValidationFailure> Errors { get; private set; }

		private static string BuildErrorMessage(IEnumerable<ValidationFailure> errors)
		{
			var lines = (errors ?? Enumerable.Empty<ValidationFailure>()).Select(x => "\n -- " + x.ErrorMessage);
			return "Validation failed: " + string.Join("", lines);
		}
	}

	/// <summary>Helpers shared by the rules.</summary>
	public static class ExtensionMethods
	{
		/// <summary>"ProjectId" becomes "Project Id"; runs of capitals stay together ("IDList" becomes "ID List").</summary>
		public static string SplitPascalCase(this string input)
		{
			if (string.IsNullOrEmpty(input))
				return input;
			var result = new System.Text.StringBuilder(input.Length + 5);
			for (int i = 0; i < input.Length; ++i)
			{
				var current = input[i];
				if (char.IsUpper(current))
				{
					if ((i > 1 && !char.IsUpper(input[i - 1])) || (i + 1 < input.Length && !char.IsUpper(input[i + 1])))
						result.Append(' ');
				}
				result.Append(current);
			}
			return result.ToString().Trim();
		}

		/// <summary>The member a lambda reads, e.g. Name for x => x.Name; null for other bodies.</summary>
		public static System.Reflection.MemberInfo GetMember(this LambdaExpression expression)
		{
			var member = RemoveUnary(expression.Body) as MemberExpression;
			return member == null ? null : member.Member;
		}

		/// <summary>The member path a lambda reads, e.g. "TestSet.Name"; null when the body is not a member access.</summary>
		public static string GetPropertyChain(this LambdaExpression expression)
		{
			var names = new Stack<string>();
			var member = RemoveUnary(expression.Body) as MemberExpression;
			while (member != null)
			{
				names.Push(member.Member.Name);
				member = RemoveUnary(member.Expression) as MemberExpression;
			}
			return names.Count == 0 ? null : string.Join(".", names);
		}

		private static Expression RemoveUnary(Expression expression)
		{
			var unary = expression as UnaryExpression;
			return unary != null ? unary.Operand : expression;
		}
	}
}
