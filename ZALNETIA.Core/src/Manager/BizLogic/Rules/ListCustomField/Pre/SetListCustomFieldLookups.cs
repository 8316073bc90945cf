/*
 * Before a single-select or user-grid dropdown field is saved, turns its newline-separated Values
 * text into lookup entries and links the field to them. The values are split into a list and a
 * lookup description is built from the list's entity code and the caption. ValidationManager then
 * adds or updates the lookup and its values for all projects. Finally the field gets the lookup
 * name and the dropdown SQL that reads that lookup. This happens on both create and update.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListCustomField.Pre
{
    /// <summary>
    /// Rule to set the <see cref="ListCustomField.LookupName"/>, creates/updates lookups based on <see cref="ListCustomField.Values"/> and sets <see cref="ListCustomField.CustomSql"/> for this dropdown
    /// </summary>
    public class SetListCustomFieldLookups : IBizPreRule<ZALNETIA.Common.Domain.ListCustomField>
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IValidationManager _validationManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IDropdownSqlHelper _dropdownSqlHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetListCustomFieldLookups"/> rule.
        /// </summary>
        public SetListCustomFieldLookups(ILorbevelRequestContext requestContext,
            IValidationManager validationManager,
            IGlobalSettingsProvider globalSettingsProvider,
            IDropdownSqlHelper dropdownSqlHelper)
        {
            _requestContext = requestContext;
            _validationManager = validationManager;
            _globalSettingsProvider = globalSettingsProvider;
            _dropdownSqlHelper = dropdownSqlHelper;
        }

        public ZALNETIA.Common.Domain.ListCustomField Process(ZALNETIA.Common.Domain.ListCustomField newEntity, ZALNETIA.Common.Domain.ListCustomField oldEntity)
        {
            if (newEntity == null) return null;
            // Other field types pass through unchanged, so their LookupName and CustomSql are not
            // touched here.
            if (newEntity.FieldType != FieldTypes.SINGLE_SELECT &&
                newEntity.FieldType != FieldTypes.USER_GRID_DROPDOWN) return newEntity;

            var inputValues = new List<string>();
            var projectId = _requestContext.ProjId;
            var appCode = _globalSettingsProvider.AppCode;
            var listCode = _requestContext.ListTypeCode;
            // The entity code is Lists- followed by the list type code, e.g. ABC gives Lists-ABC.
            // It feeds the description and the SQL, while the lookup name is built separately.
            var entityCode = $"Lists-{listCode}";

            if (newEntity.Values != null)
            {
                var convertedStr = newEntity.Values;
                // Line breaks may arrive as XML entities, CRLF or a literal backslash-n; all
                // become "\n" before splitting, e.g. "A\r\nB&#xA;C" gives A, B, C.
                convertedStr = convertedStr.Replace("&#xA;", "\n");
                convertedStr = convertedStr.Replace("\r\n", "\n");
                convertedStr = convertedStr.Replace("\\n", "\n");
                // Empty lines are dropped but lines of only spaces are kept, and a lone carriage
                // return is not converted. When Values is null, an empty list is still passed on.
                inputValues.AddRange(convertedStr.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries));
            }

            var lookupDesc = _validationManager.BuildLookupDesc(entityCode, newEntity.FieldCaption);

            // The name depends only on list type and field number, so
            // DeleteLookupsForListCustomField can rebuild it for a deleted field.
            var lookupName = ListCustomFieldHelper.GetLookupName(_requestContext.ListTypeCode, newEntity.FieldNumber);
            _validationManager.AddOrUpdateLookUpsAndValuesForAllProjects(lookupName, projectId, lookupDesc, appCode, inputValues, newEntity.SortValues);
            newEntity.LookupName = lookupName;
            newEntity.CustomSql = _dropdownSqlHelper.GetLookupDropdownSql(entityCode, lookupName);

            return newEntity;
        }
    }
}
