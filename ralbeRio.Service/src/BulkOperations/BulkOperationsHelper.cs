/*
 * Compiles a list of bulk operations into one reusable delegate. Each operation is resolved to a
 * writable entity property once and turned into a closure that computes the new value as text.
 * That text is converted to the property's type before it is assigned. Field-resolution errors
 * surface when the delegate is built, while value-conversion errors surface only when it runs on
 * an entity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ZALNETIA.Common.Domain.BulkOperations;

namespace ralbeRio.Service.BulkOperations
{
    /// <summary>
    /// Turns the bulk operations of a bulk update/copy request into one action that applies them, in order,
    /// to an entity. Each operation names a public property of the entity (case-insensitive, e.g. "step" for
    /// TestStep.Step): Replace replaces Search by Value in the current text, Prefix and Postfix add Value
    /// before or after it, any other action assigns Value.
    /// </summary>
    public static class BulkOperationsHelper
    {
        /// <summary>
        /// Null operations give a delegate that does nothing. Operations run in the given order and
        /// each reads the property's current value, so two Postfix operations with "-a" and then
        /// "-b" turn "x" into "x-a-b".
        /// </summary>
        public static Action<TEntity> CreateUpdateAction<TEntity>(IEnumerable<BulkOperation> operations)
            where TEntity : class
        {
            // ToList forces every field to be resolved now, so an unknown or read-only field
            // throws before any entity is touched.
            List<Action<TEntity>> fieldActions = (operations ?? Enumerable.Empty<BulkOperation>())
                .Select(CreateFieldAction<TEntity>)
                .ToList();

            return entity =>
            {
                foreach (Action<TEntity> fieldAction in fieldActions)
                {
                    fieldAction(entity);
                }
            };
        }

        private static Action<TEntity> CreateFieldAction<TEntity>(BulkOperation operation)
            where TEntity : class
        {
            PropertyInfo property = string.IsNullOrWhiteSpace(operation.FieldName)
                ? null
                : typeof(TEntity).GetProperty(operation.FieldName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

            // The lookup ignores case and accepts only public instance properties that have a
            // setter. A blank FieldName is treated the same as a missing property.
            if (property == null || !property.CanWrite)
            {
                throw new ArgumentException($"The field '{operation.FieldName}' cannot be updated.");
            }

            return entity =>
            {
                string newValue;
                switch (operation.Action)
                {
                    case BulkOperationActions.Replace:
                        // Convert.ToString turns a null property value into an empty string, so
                        // Prefix "A-" on a null field gives "A-". Example: current "Open step",
                        // Search "step", Value "item" gives "Open item". An empty Search leaves
                        // the text unchanged, and a null Value deletes each match.
                        string currentText = Convert.ToString(property.GetValue(entity), CultureInfo.InvariantCulture);
                        newValue = string.IsNullOrEmpty(currentText) || string.IsNullOrEmpty(operation.Search)
                            ? currentText
                            : currentText.Replace(operation.Search, operation.Value ?? string.Empty);
                        break;

                    case BulkOperationActions.Prefix:
                        newValue = operation.Value + Convert.ToString(property.GetValue(entity), CultureInfo.InvariantCulture);
                        break;

                    case BulkOperationActions.Postfix:
                        newValue = Convert.ToString(property.GetValue(entity), CultureInfo.InvariantCulture) + operation.Value;
                        break;

                    default:
                        newValue = operation.Value;
                        break;
                }

                // Conversion happens per entity, so a bad value throws partway through and the
                // earlier operations on that entity have already been assigned.
                property.SetValue(entity, ConvertValue(newValue, property.PropertyType, operation.FieldName));
            };
        }

        /// <summary>
        /// Strings pass through unchanged, including null and blank ones.
        /// </summary>
        private static object ConvertValue(string value, Type propertyType, string fieldName)
        {
            if (propertyType == typeof(string))
            {
                return value;
            }

            Type underlyingType = Nullable.GetUnderlyingType(propertyType);
            // Blank input clears nullable and reference-typed properties but is rejected for
            // non-nullable value types, e.g. "" for an int field throws "requires a value".
            if (string.IsNullOrWhiteSpace(value))
            {
                if (underlyingType != null || !propertyType.IsValueType)
                {
                    return null;
                }

                throw new ArgumentException($"The field '{fieldName}' requires a value.");
            }

            Type targetType = underlyingType ?? propertyType;
            try
            {
                // Enum names are matched case-insensitively.
                if (targetType.IsEnum)
                {
                    return Enum.Parse(targetType, value, true);
                }

                // Booleans accept 1/yes/true and 0/no/false in any case, with surrounding spaces
                // ignored. Any other text falls through to Convert.ChangeType, which rejects it
                // with a FormatException.
                if (targetType == typeof(bool))
                {
                    switch (value.Trim().ToLowerInvariant())
                    {
                        case "1":
                        case "yes":
                        case "true":
                            return true;
                        case "0":
                        case "no":
                        case "false":
                            return false;
                    }
                }

                if (targetType == typeof(DateTime))
                {
                    return DateTime.Parse(value, CultureInfo.InvariantCulture);
                }

                return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                // Parse failures are rewrapped as ArgumentException naming the field and keeping
                // the original as the inner exception, so callers see a single exception type.
                throw new ArgumentException($"The value '{value}' is not valid for the field '{fieldName}'.", ex);
            }
        }
    }
}
