/*
 * Checks the format of custom values that a save adds or changes. Field definitions come from the
 * repository, filtered by the request's custom field group and by the entity type's code. Each
 * definition's one-based Number picks its slot. Blank values and values equal to the old snapshot
 * are skipped. Any other value must fit FieldSize and is then trimmed and checked by type (ssn,
 * phone, numeric, yes / no); other types get only the length check. The first failure throws an
 * ArgumentException.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.ICustomSpecificDomainEntity
{
    public class CheckCustomFieldsFormat<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, Common.Domain.Interface.ICustomSpecificDomainEntity
    {
        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly ILorbevelRequestContext _context;

        public CheckCustomFieldsFormat(ICustomFieldRepository customFieldRepository, ILorbevelRequestContext context)
        {
            _customFieldRepository = customFieldRepository;
            _context = context;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // The entity code comes from the type parameter, not from the instance.
            EntityCode entityCode = EntityExtension.GetEntityCode<TEntity>();
            int groupId = _context.GetCustomFieldGroupId();

            foreach (ZALNETIA.Common.Domain.CustomField customField in _customFieldRepository.GetCollection(x => x.GroupId == groupId && x.EntityCode == entityCode.ToString()))
            {
                // Number is one-based, so field 1 reads CustomValues[0].
                string customValue = newEntity.CustomValues[customField.Number - 1];
                if (string.IsNullOrWhiteSpace(customValue))
                {
                    continue;
                }

                // On an update, an unchanged value is not checked again.
                if (oldEntity != null)
                {
                    string oldCustomValue = oldEntity.CustomValues[customField.Number - 1];
                    if (customValue == oldCustomValue)
                    {
                        continue;
                    }
                }

                // Length is measured before trimming, so leading and trailing spaces count toward
                // FieldSize.
                if (customValue.Length > customField.FieldSize)
                {
                    throw new ArgumentException(
                        $"The {customField.Name} field contains a too long value ({customValue.Length}). The maximum allowed number of characters: {customField.FieldSize}");
                }

                customValue = customValue.Trim();

                // Type names are matched without regard to case; unknown types fall through with
                // no format check.
                switch (customField.FieldType.ToLower())
                {
                    case "ssn":
                        CheckSSNFormat(customField.Name, customValue);
                        break;

                    case "phone":
                        CheckPhoneFormat(customField.Name, customValue);
                        break;

                    case "numeric":
                        CheckNumericField(customField.Name, customValue);
                        break;

                    case "yes / no":
                        CheckYesNoField(customField.Name, customValue);
                        break;
                }
            }
        }

        private void CheckSSNFormat(string fieldName, string fieldValue)
        {
            // Accepts nine digits with an optional hyphen after the third digit and after the
            // fifth. For example, "222334444" and "222-33-4444" pass, but "222 33 4444" fails.
            if (!Regex.IsMatch(fieldValue, @"^[0-9]{3}-?[0-9]{2}-?[0-9]{4}$"))
            {
                throw new ArgumentException($"{fieldName} must be a valid social security number (for example, 222-33-4444), please try again.");
            }
        }

        private void CheckPhoneFormat(string fieldName, string fieldValue)
        {
            string uppercaseValue = fieldValue.ToUpper();

            // A bare extension such as "x123" (X followed by 1 to 6 letters or digits) is accepted
            // on its own.
            if (Regex.IsMatch(uppercaseValue, @"^X[0-9A-Z]{1,6}$"))
            {
                return;
            }

            // Accepts groups of 3+4, 3+3+4 or 1+3+3+4 letters or digits, each separated by an
            // optional hyphen with optional spaces. An optional extension of one or more spaces
            // and X may follow. Uppercasing first lets a lowercase "x123" match.
            if (!Regex.IsMatch(uppercaseValue, @"^(([0-9A-Z]{1} *-? *)?[0-9A-Z]{3} *-? *)?[0-9A-Z]{3} *-? *[0-9A-Z]{4}( +X[0-9A-Z]+)?$"))
            {
                throw new ArgumentException(
                    $"{fieldName} must be in one of the following formats: 471-1111, 303-471-1111 or 1-303-471-1111. " +
                    $"The phone number can also be followed by an extension: 471-1111 x123 or 303-471-1111 x123 or 1-303-471-1111 x123. Please try again.");
            }
        }

        private void CheckNumericField(string fieldName, string fieldValue)
        {
            // NumberStyles.Any allows signs, thousands separators, decimals and exponents. For
            // example, "1,234.5" fails as a long but passes as a double.
            if (!long.TryParse(fieldValue, NumberStyles.Any, CultureInfo.InvariantCulture, out _)
                && !double.TryParse(fieldValue, NumberStyles.Any, CultureInfo.InvariantCulture, out _))
            {
                throw new ArgumentException($"The {fieldName} field contains an invalid value: '{fieldValue}'. The value must be a number.");
            }
        }

        private void CheckYesNoField(string fieldName, string fieldValue)
        {
            string lowercaseValue = fieldValue.ToLower();

            // The match ignores case, so "Y" passes and "true" fails.
            bool valid = lowercaseValue == "yes" || lowercaseValue == "y" || lowercaseValue == "no" || lowercaseValue == "n";
            if (!valid)
            {
                throw new ArgumentException($"The check box field {fieldName} contains an incorrect value: '{fieldValue}'.");
            }
        }
    }
}
