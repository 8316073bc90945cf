// Stands in for ServiceStack v3's bundled FluentValidation (not served by any registry): rule internals, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ServiceStack.FluentValidation.Results;
using ServiceStack.FluentValidation.Validators;

namespace ServiceStack.FluentValidation.Internal
{
	/// <summary>
	/// The rule built by RuleFor: a property accessor and its checks, run in order. The property is read once
	/// per validation, and only when a check's condition lets it run.
	/// </summary>
	public class PropertyRule : IValidationRule
	{
		private readonly List<IPropertyValidator> validators = new List<IPropertyValidator>();

		public PropertyRule(MemberInfo member, Func<object, object> propertyFunc, LambdaExpression expression, Type typeToValidate)
		{
			Member = member;
			PropertyFunc = propertyFunc;
			Expression = expression;
			TypeToValidate = typeToValidate;
			PropertyName = expression == null ? null : expression.GetPropertyChain();
			if (PropertyName == null && member != null)
				PropertyName = member.Name;
		}

		public static PropertyRule Create<T, TProperty>(Expression<Func<T, TProperty>> expression)
		{
			var compiled = expression.Compile();
			return new PropertyRule(expression.GetMember(), x => compiled((T)x), expression, typeof(TProperty));
		}

		public MemberInfo Member { get; private set; }
		public Func<object, object> PropertyFunc { get; private set; }
		public LambdaExpression Expression { get; private set; }
		public Type TypeToValidate { get; private set; }

		/// <summary>Member path used in failures, e.g. "TestSet.Name".</summary>
		public string PropertyName { get; set; }

		/// <summary>Name shown in messages when set by WithName.</summary>
		public string DisplayName { get; set; }

		public IEnumerable<IPropertyValidator> Validators
		{
			get { return validators; }
		}

		public IPropertyValidator CurrentValidator
		{
			get { return validators.LastOrDefault(); }
		}

		public void AddValidator(IPropertyValidator validator)
		{
			validators.Add(validator);
		}

		/// <summary>The WithName text, else the property name split at capitals ("ProjectId" shows as "Project Id").</summary>
		public string GetDisplayName()
		{
			return DisplayName ?? PropertyName.SplitPascalCase();
		}

		public IEnumerable<ValidationFailure> Validate(ValidationContext context)
		{
			var displayName = GetDisplayName();
			if (PropertyName == null && displayName == null)
				throw new InvalidOperationException(string.Format("Property name could not be automatically determined for expression {0}. Please specify either a custom property name by calling 'WithName'.", Expression));

			var propertyName = context.BuildPropertyName(PropertyName ?? displayName);
			var failures = new List<ValidationFailure>();
			var read = false;
			object value = null;
			foreach (var validator in validators.ToList())
			{
				if (validator.Condition != null && !validator.Condition(context.InstanceToValidate))
					continue;
				if (!read)
				{
					value = PropertyFunc(context.InstanceToValidate);
					read = true;
				}
				failures.AddRange(validator.Validate(new PropertyValidatorContext(context, this, propertyName, displayName, value)));
			}
			return failures;
		}

		public void ApplyCondition(Func<object, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators)
		{
			var targets = applyConditionTo == ApplyConditionTo.AllValidators ? validators : validators.Skip(validators.Count - 1);
			foreach (var validator in targets)
			{
				// The newest condition is checked first, as an outer guard.
				var inner = validator.Condition;
				validator.Condition = inner == null ? predicate : (x => predicate(x) && inner(x));
			}
		}
	}

	/// <summary>Returned by RuleFor; the validator extension methods add checks to its rule.</summary>
	public class RuleBuilder<T, TProperty> : IRuleBuilderOptions<T, TProperty>, IRuleBuilderInitial<T, TProperty>
	{
		public RuleBuilder(PropertyRule rule)
		{
			Rule = rule;
		}

		public PropertyRule Rule { get; private set; }

		public IRuleBuilderOptions<T, TProperty> SetValidator(IPropertyValidator validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");
			Rule.AddValidator(validator);
			return this;
		}

		public IRuleBuilderOptions<T, TProperty> SetValidator(IValidator<TProperty> validator)
		{
			if (validator == null)
				throw new ArgumentNullException("validator");
			return SetValidator(new ChildValidatorAdaptor(validator));
		}
	}

	/// <summary>A rule whose function returns the failures for the whole instance (nulls are dropped).</summary>
	public class DelegateValidator<T> : IValidationRule
	{
		private readonly Func<T, ValidationContext, IEnumerable<ValidationFailure>> func;
		private Func<object, bool> condition;

		public DelegateValidator(Func<T, IEnumerable<ValidationFailure>> func)
		{
			if (func == null)
				throw new ArgumentNullException("func");
			this.func = (x, context) => func(x);
		}

		public DelegateValidator(Func<T, ValidationContext, IEnumerable<ValidationFailure>> func)
		{
			if (func == null)
				throw new ArgumentNullException("func");
			this.func = func;
		}

		public IEnumerable<ValidationFailure> Validate(ValidationContext context)
		{
			var instance = context.InstanceToValidate;
			if (condition != null && !condition(instance))
				return Enumerable.Empty<ValidationFailure>();
			var failures = func((T)instance, context);
			return failures == null ? Enumerable.Empty<ValidationFailure>() : failures.Where(f => f != null).ToList();
		}

		public void ApplyCondition(Func<object, bool> predicate, ApplyConditionTo applyConditionTo = ApplyConditionTo.AllValidators)
		{
			var inner = condition;
			condition = inner == null ? predicate : (x => predicate(x) && inner(x));
		}
	}

	/// <summary>
	/// Builds a message: named placeholders such as {PropertyName} or {MaxLength} are replaced first, then
	/// positional ones ({0}, {1}) when WithMessage was given argument functions.
	/// </summary>
	public class MessageFormatter
	{
		public const string PropertyName = "PropertyName";

		private readonly Dictionary<string, object> placeholderValues = new Dictionary<string, object>();
		private object[] additionalArguments = new object[0];

		public Dictionary<string, object> PlaceholderValues
		{
			get { return placeholderValues; }
		}

		public object[] AdditionalArguments
		{
			get { return additionalArguments; }
		}

		public MessageFormatter AppendArgument(string name, object value)
		{
			placeholderValues[name] = value;
			return this;
		}

		public MessageFormatter AppendPropertyName(string name)
		{
			return AppendArgument(PropertyName, name);
		}

		public MessageFormatter AppendAdditionalArguments(params object[] additionalArgs)
		{
			additionalArguments = additionalArgs ?? new object[0];
			return this;
		}

		public string BuildMessage(string messageTemplate)
		{
			var result = messageTemplate ?? string.Empty;
			foreach (var pair in placeholderValues)
				result = result.Replace("{" + pair.Key + "}", pair.Value == null ? string.Empty : pair.Value.ToString());
			return additionalArguments.Length > 0 ? string.Format(result, additionalArguments) : result;
		}
	}

	/// <summary>Expression helpers under the name the rule internals give them (FluentValidation.Internal.Extensions).</summary>
	public static class Extensions
	{
		/// <summary>The member a lambda reads, e.g. Id for x => x.Id; null for other bodies.</summary>
		public static MemberInfo GetMember(this LambdaExpression expression)
		{
			return ExtensionMethods.GetMember(expression);
		}
	}
}
