/*
 * Turns requested sort fields into key selectors for entity queries and marks each one that is a
 * numeric or date custom field. Both CreateSortingParams overloads find a property name and pass
 * it to IsCustomNumeric and IsCustomDate. For documents, "Field" columns are typed from the list's
 * column metadata; "Custom" names are typed from custom field definitions. Both lookups read the
 * request context and load their rows from the repositories on first use. The rows are then kept
 * in fields for the rest of the instance's life.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Business
{
    public class SortingParamsFactory : ISortingParamsFactory
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IMetadataRepository _metadataRepository;
        private readonly ICustomFieldRepository _customFieldRepository;
        /// <summary>
        /// Loaded by the first IsCustomOfType call, using that call's entity type id and group id,
        /// then reused by every later numeric and date check on this instance.
        /// </summary>
        private List<CustomField> _customFields;
        /// <summary>
        /// Column metadata of the document list, loaded once for the context's project and list
        /// type; only rows with UserId 0 are taken.
        /// </summary>
        private List<Metadata> _listFields;

        public SortingParamsFactory(ILorbevelRequestContext lorbevelRequestContext, IMetadataRepository metadataRepository, ICustomFieldRepository customFieldRepository)
        {
            this._lorbevelRequestContext = lorbevelRequestContext;
            this._metadataRepository = metadataRepository;
            this._customFieldRepository = customFieldRepository;
        }

        public IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Dictionary<string, bool> sortFields)
        {
            Type entityType = typeof(TEntity);
            ParameterExpression pe = Expression.Parameter(entityType, "entity");
            var result = new List<SortingParams<TEntity>>();
            // Each entry yields one sort key, in the dictionary's enumeration order; the value
            // true means ascending.
            foreach (var fieldPerson in sortFields)
            {
                // Matching ignores case, so "title" finds Title; a key that names no public
                // instance property is skipped rather than failing.
                PropertyInfo propInfo = entityType.GetProperty(fieldPerson.Key, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
                if (propInfo == null)
                {
                    continue;
                }
                // Boxing to object lets properties of any type share one selector type, e.g. an
                // int Id becomes entity => (object)entity.Id.
                Expression<Func<TEntity, object>> keySelector =
                    Expression.Lambda<Func<TEntity, object>>(Expression.Convert(Expression.Property(pe, propInfo), typeof(object)), pe);

                result.Add(new SortingParams<TEntity>
                {
                    Key = keySelector,
                    Ascending = fieldPerson.Value,
                    CustomNumeric = IsCustomNumeric(fieldPerson.Key),
                    CustomDate = IsCustomDate(fieldPerson.Key)
                });
            }

            return result;
        }

        public IEnumerable<ISortingParams<TEntity>> CreateSortingParams<TEntity>(Expression<Func<TEntity, object>> keySelector, bool ascending = true)
        {
            Expression body = keySelector.Body;
            // A lambda such as e => e.Id over an int already has a boxing Convert as its body, so
            // it is kept; any other non-object body is wrapped here.
            Expression<Func<TEntity, object>> expression =
                Expression.Lambda<Func<TEntity, object>>(body.Type == typeof(object) ? body : Expression.Convert(body, typeof(object)), keySelector.Parameters[0]);
            // The name comes from the member under a Convert (a boxed value) or from a bare
            // member; any other body, such as a method call, gives null, so both flags are false.
            string propertyName = ((body as UnaryExpression)?.Operand as MemberExpression)?.Member?.Name
                                  ?? (body as MemberExpression)?.Member?.Name;
            var result = new List<ISortingParams<TEntity>>
            {
                new SortingParams<TEntity>
                {
                    Key = expression,
                    Ascending = ascending,
                    CustomNumeric = IsCustomNumeric(propertyName),
                    CustomDate = IsCustomDate(propertyName)
                }
            };

            return result;
        }

       private bool IsCustomNumeric(string fieldName)
        {
            return fieldName?.StartsWith("Custom") == true && IsCustomOfType(fieldName, "numeric");
        }

        private bool IsCustomDate(string fieldName)
        {
            // Document lists name their columns "Field1" to "Field35"; these are typed from the
            // list metadata, not from custom field definitions.
            if (this._lorbevelRequestContext.EntityCode == EntityCode.Document && fieldName?.StartsWith("Field")== true)
            {
                if (string.IsNullOrWhiteSpace(_lorbevelRequestContext.ListTypeCode))
                    throw new ArgumentException("ListTypeCode is missing in the request context.");

                // "Field12" gives 12; a rest that is not a number, such as "FieldName", counts as
                // not a date.
                if (!int.TryParse(fieldName.Replace("Field", string.Empty), out int fieldNumber))
                    return false;

                if (this._listFields == null)
                {
                    int projId = this._lorbevelRequestContext.ProjId;
                    string listTypeCode = this._lorbevelRequestContext.ListTypeCode;
                    this._listFields = this._metadataRepository.GetCollection(p => p.ListTypeCode == listTypeCode && p.ProjectId == projId && p.UserId == 0).ToList();
                }
                // Numbers outside 1 to 35 never match, so such columns count as not dates.
                Metadata field =  this._listFields.FirstOrDefault(x => x.ColNbr == fieldNumber && x.ColNbr >= 1 && x.ColNbr <= 35);
                return string.Equals(field?.FieldType, FieldTypes.Date.ToString(), StringComparison.CurrentCultureIgnoreCase) ||
                       string.Equals(field?.FieldType, FieldTypes.DateTime.ToString(), StringComparison.CurrentCultureIgnoreCase) ||
                       string.Equals(field?.FieldType, FieldTypes.DateUnlimited.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
            return fieldName?.StartsWith("Custom") == true && IsCustomOfType(fieldName, "date");
        }

        private bool IsCustomOfType(string fieldName, string type)
        {
           // "Custom7" gives 7; a rest that is not a number returns false without touching the
           // repository.
           if (int.TryParse(fieldName.Replace("Custom", string.Empty), out int fieldNumber))
            {
                string entityTypeId = this._lorbevelRequestContext.EntityCode.ToString();
                if (this._lorbevelRequestContext.EntityCode == EntityCode.Document)
                {
                    if (string.IsNullOrWhiteSpace(_lorbevelRequestContext.ListTypeCode))
                        throw new ArgumentException("ListTypeCode is missing in the request context.");

                    // Document custom fields are defined per list type, so the id becomes
                    // "Document-" followed by the list type code.
                    entityTypeId = $"{EntityCode.Document}-{this._lorbevelRequestContext.ListTypeCode}";
                }
                if (this._customFields == null)
                {
                    this._customFields = this._customFieldRepository.GetCustomField(entityTypeId, _lorbevelRequestContext.GetCustomFieldGroupId()).ToList();
                }
                CustomField field = this._customFields.FirstOrDefault(x => x.Number == fieldNumber);
                return field != null && string.Equals(field.FieldType, type, StringComparison.CurrentCultureIgnoreCase);
            }
            return false;
        }
    }
}
