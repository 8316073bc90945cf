using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.Helpers;

namespace BatchJobs.EscalationRulesExecutor
{
	/// <summary>
	/// Applies the field assignments of an escalation rule to an item: each action names a field
	/// (its database name, as the project's fields list it) and the text of the new value, which is
	/// converted to the type of the item's property. Actions for fields the item does not have, or
	/// whose value does not convert, are skipped.
	/// </summary>
	public class EntityModifier : IEntityModifier
	{
		private readonly IPropertyNameHelper _propertyNameHelper;

		public EntityModifier(IPropertyNameHelper propertyNameHelper)
		{
			_propertyNameHelper = propertyNameHelper;
		}

		public bool TryModify(object entity, List<EscalationRuleAction> ruleActions, IEnumerable<Metadata> projectFields)
		{
			if (entity == null || ruleActions == null)
			{
				return false;
			}

			var fields = projectFields?.ToList() ?? new List<Metadata>();
			var modified = false;
			foreach (var action in ruleActions.Where(x => !string.IsNullOrWhiteSpace(x.FieldName)))
			{
				var field = fields.FirstOrDefault(x => string.Equals(x.Name, action.FieldName, StringComparison.OrdinalIgnoreCase));
				var property = FindProperty(entity.GetType(), field?.Name ?? action.FieldName);
				if (property == null || !property.CanWrite)
				{
					continue;
				}

				if (!TryConvert(action.Value, property.PropertyType, out var value))
				{
					continue;
				}

				if (Equals(property.GetValue(entity, null), value))
				{
					continue;
				}

				property.SetValue(entity, value, null);
				modified = true;
			}

			return modified;
		}

		public void WriteLastEscalation(IHasEscalationRule entity, int ruleId, string ruleTitle)
		{
			if (entity == null)
			{
				return;
			}

			entity.NbrEscalations++;
			entity.DateLastEscalated = DateTime.Now;
			entity.LastEscalationRuleId = ruleId;
			entity.LastEscalationRule = ruleTitle;
		}

		/// <summary>
		/// The item's property for a database field name, through the domain mapping, or by the
		/// same name (case ignored).
		/// </summary>
		private PropertyInfo FindProperty(Type entityType, string fieldName)
		{
			var domainName = _propertyNameHelper?.GetDomainPropertyName(entityType, fieldName);
			var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			return (!string.IsNullOrEmpty(domainName) ? entityType.GetProperty(domainName, flags) : null)
				?? entityType.GetProperty(fieldName, flags);
		}

		private static bool TryConvert(string text, Type type, out object value)
		{
			value = null;
			var target = Nullable.GetUnderlyingType(type) ?? type;
			if (string.IsNullOrEmpty(text))
			{
				// An empty value clears a text or nullable field; other fields keep their value.
				if (target == typeof(string) || !type.IsValueType || Nullable.GetUnderlyingType(type) != null)
				{
					value = target == typeof(string) ? text : null;
					return true;
				}

				return false;
			}

			try
			{
				if (target == typeof(string))
				{
					value = text;
				}
				else if (target == typeof(bool))
				{
					value = text == "1" || string.Equals(text, "Y", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "Yes", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
				}
				else if (target == typeof(DateTime))
				{
					value = DateTime.Parse(text, CultureInfo.InvariantCulture);
				}
				else if (target.IsEnum)
				{
					value = Enum.Parse(target, text, true);
				}
				else
				{
					value = Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
				}

				return true;
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
			{
				return false;
			}
		}
	}
}
