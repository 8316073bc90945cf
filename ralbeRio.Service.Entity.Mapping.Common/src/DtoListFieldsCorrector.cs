/*
 * Converts the values of a task list's numbered custom fields (Field1 to Field35) between their
 * stored text form and the form exchanged with clients, picking a converter by each field's type.
 * GetFields reads the current project's list metadata to map each field property name to its type
 * string. CorrectResponse and CorrectListFieldsDefaultValues run the matching response converter,
 * and CorrectRequest and CorrectRequestValue run the request converter. Response converters turn
 * yes/no into true/false, US-style dates into ISO-like timestamps, money into plain numbers, and
 * look-up, user and multiselect values into Combobox JSON; request converters partly reverse this.
 * Metadata, look-up results and people are cached in instance dictionaries that are never cleared,
 * so an instance keeps the data as it first read it.
 */
#region Usings.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ServiceStack.Text;

#endregion

namespace ralbeRio.Service.Entity.Mapping.Common
{
    public class DtoListFieldsCorrector : IDtoListFieldsCorrector
    {
        #region Constants.

        private const string UsersAllCustomFieldType = "users-all users";
        private const string AllProjectUsersCustomFieldType = "users-project members";
        /// <summary>
        /// The time part is literal zeros, so a Date response always carries midnight, whatever
        /// time was parsed from the stored value.
        /// </summary>
        private const string ResponseDateFormat = "yyyy-MM-ddT00:00:00.000000";
        private const string ResponseComboBoxDateTimeFormat = "yyyy-MM-ddTHH:mm:ss.ffffff";
        /// <summary>
        /// Same pattern as ResponseComboBoxDateTimeFormat. DateRequest parses both response forms
        /// with it, because the Date form's literal zeros read back as a midnight time.
        /// </summary>
        private const string ResponseDateParseFormat = "yyyy-MM-ddTHH:mm:ss.ffffff";
        /// <summary>
        /// DateResponse tries these six in order: two-digit and one-digit month/day forms, each
        /// without a time, with seconds, and with minutes only. The "tt" forms are parsed with
        /// en-US so that AM/PM is recognised.
        /// </summary>
        private const string RequestDateFormat = "MM/dd/yyyy";
        private const string RequestDateFormat1 = "M/d/yyyy";
        private const string RequestDateFormat2 = "MM/dd/yyyy h:mm:ss tt";
        private const string RequestDateFormat3 = "M/d/yyyy h:mm:ss tt";
        private const string RequestDateFormat4 = "MM/dd/yyyy h:mm tt";
        private const string RequestDateFormat5 = "M/d/yyyy h:mm tt";

        #endregion

        #region Fields.

        private readonly ICustomFieldManager _customFieldManager;
        private readonly IMetadataManager _metadataManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPersonManager _personManager;
        private readonly IDateTokenConverter _dateTokenConverter;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;

        private readonly ILogger _logger;

        /// <summary>
        /// Keyed by the field type names found in metadata and compared case-insensitively.
        /// Response converters receive the stored value and the FieldN property name; only the SQL
        /// look-up converters use the name, to find their metadata row.
        /// </summary>
        private readonly Dictionary<string, Func<string, string, string>> _responseFuncs = new Dictionary<string, Func<string, string, string>>(StringComparer.CurrentCultureIgnoreCase);
        /// <summary>
        /// Request converters receive only the incoming value. A field type with no entry here is
        /// skipped by all the request methods.
        /// </summary>
        private readonly Dictionary<string, Func<string, string>> _requestFuncs = new Dictionary<string, Func<string, string>>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Like the list-fields cache, this cache is keyed by entity, list type and project, so
        /// each list type in a project keeps its own metadata.
        /// </summary>
        private readonly Dictionary<string, List<Metadata>> _fieldsCache = new Dictionary<string, List<Metadata>>();
        /// <summary>
        /// UserResponse, GetPersonId and GetPersonName fill both person caches together. The name
        /// cache is keyed by the lowercased, trimmed person name, and it may hold null to remember
        /// a name that matched nobody.
        /// </summary>
        private readonly Dictionary<int, Person> _usersCacheWithIdKey = new Dictionary<int, Person>();
        private readonly Dictionary<string, Person> _usersCacheWithPersonNameKey = new Dictionary<string, Person>();
        /// <summary>
        /// Keyed by entity, project id, FieldN name and drop-down SQL, so a field reuses its
        /// look-up rows within a project.
        /// </summary>
        private readonly Dictionary<string, List<Combobox>> _lookUpValuesCache = new Dictionary<string, List<Combobox>>();
        private readonly Dictionary<string, Dictionary<string,string>> _listFieldsCache = new Dictionary<string, Dictionary<string, string>>(); // entity + grid view id
        /// <summary>
        /// Holds the already serialized Combobox JSON per source value and drop-down SQL. The empty
        /// result is stored too, so a miss is not queried again.
        /// </summary>
        private readonly Dictionary<string, string> _subLookUpLastNodeValuesCache = new Dictionary<string, string>();
        
        #endregion

        #region Constructor.

        public DtoListFieldsCorrector(ICustomFieldManager customFieldManager, ILogManager logManager, IMetadataManager metadataManager, ILorbevelRequestContext requestContext, IPersonManager personManager, IDateTokenConverter dateTokenConverter, IDateTimeFormattedHelper dateTimeFormattedHelper)
        {
            _customFieldManager = customFieldManager;
            _metadataManager = metadataManager;
            _requestContext = requestContext;
            _personManager = personManager;
            _dateTokenConverter = dateTokenConverter;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _logger = logManager.GetLogger("DtoListFieldsCorrector");

            // Dictionary.Add throws on a repeated key, and keys that differ only by case count as
            // the same key here. Each type can therefore be registered only once per table.
            _responseFuncs.Add(FieldTypes.Boolean.ToString(), BoolResponse);
            _responseFuncs.Add(FieldTypes.BooleanCustomFields.ToString(), BoolResponse);

            _responseFuncs.Add(FieldTypes.Date.ToString(), DateResponse);
            _responseFuncs.Add(FieldTypes.BoxDate.ToString(), BoxDateTimeResponse);
            _responseFuncs.Add(FieldTypes.BoxDateTime.ToString(), BoxDateTimeResponse);
            _responseFuncs.Add(FieldTypes.Multiselect.ToString(), MultiselectResponse);
            _responseFuncs.Add(FieldTypes.SQLLookUp.ToString(), SqlLookUpResponse);
            _responseFuncs.Add(FieldTypes.SQLSubLookUp.ToString(), SqlLookUpSubResponse);
            _responseFuncs.Add(FieldTypes.LookUp.ToString(), LookUpResponse);
            _responseFuncs.Add(FieldTypes.FieldLookUp.ToString(), FieldLookUpResponse);
            _responseFuncs.Add(FieldTypes.User.ToString(), UserResponse);
            _responseFuncs.Add(FieldTypes.MultipleUser.ToString(), UserResponse);
            _responseFuncs.Add(FieldTypes.Money.ToString(), MoneyResponse);
            _responseFuncs.Add(FieldTypes.MoneyWithCents.ToString(), MoneyWithCentsResponse);
            
            _requestFuncs.Add(FieldTypes.Boolean.ToString(), BoolRequest);
            _requestFuncs.Add(FieldTypes.BooleanCustomFields.ToString(), BoolRequest);

            _requestFuncs.Add(FieldTypes.Date.ToString(), DateRequest);
            _requestFuncs.Add(FieldTypes.BoxDate.ToString(), BoxDateTimeRequest);
            _requestFuncs.Add(FieldTypes.BoxDateTime.ToString(), BoxDateTimeRequest);
            _requestFuncs.Add(FieldTypes.Multiselect.ToString(), MultiselectRequest);
            _requestFuncs.Add(FieldTypes.SQLSubLookUp.ToString(), SqlLookUpSubRequest);
            _requestFuncs.Add(FieldTypes.SQLLookUp.ToString(), SqlLookUpRequest);
            _requestFuncs.Add(FieldTypes.User.ToString(), UserRequest);
            _requestFuncs.Add(FieldTypes.MultipleUser.ToString(), UserRequest);
            _requestFuncs.Add(FieldTypes.LookUp.ToString(), LookUpRequest);
            _requestFuncs.Add(FieldTypes.FieldLookUp.ToString(), FieldLookUpRequest);
            _requestFuncs.Add(FieldTypes.Money.ToString(), MoneyRequest);
            _requestFuncs.Add(FieldTypes.MoneyWithCents.ToString(), MoneyWithCentsRequest);
        }

        #endregion

        #region Private methods.

        /// <summary>
        /// Returns a map from the property name "Field{ColNbr}" to the field type, for columns 1 to
        /// 35 of the current project's list type. The cache key is the entity and list type code
        /// followed directly by the custom field group id, with no separator. Two metadata rows
        /// with the same ColNbr make ToDictionary throw.
        /// </summary>
        private Dictionary<string, string> GetFields()
        {
            var key = $"{EntityCode.Task}-{_requestContext.ListTypeCode}";
            var gridViewId = _requestContext.GetCustomFieldGroupId();
            if (_listFieldsCache.ContainsKey($"{key}{gridViewId}"))
            {
                return _listFieldsCache[$"{key}{gridViewId}"];
            }

            // For example, a row with ColNbr 7 and type "Date" becomes the entry "Field7" →
            // "Date", and rows with ColNbr 0 or 36 are dropped.
            var fields = _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode)
                    .Where(f => 1 <= f.ColNbr && f.ColNbr <= 35)
                    .ToDictionary(f => $"Field{f.ColNbr}",f => f.FieldType);

            _listFieldsCache.Add($"{key}{gridViewId}", fields);

            return fields;
        }

        /// <summary>
        /// Treats the source as a person id. A cached or freshly loaded person becomes a Combobox
        /// with the id as Value and the person name as Caption. The query loads only Id and
        /// PersonName, and a loaded person is added to both person caches.
        /// </summary>
        private string UserResponse(string source, string field)
        {
            if (int.TryParse(source, out var userId))
            {
                if (_usersCacheWithIdKey.ContainsKey(userId))
                {
                    var retValArty = new Combobox() { Value = _usersCacheWithIdKey[userId].Id.ToString(), Caption = _usersCacheWithIdKey[userId].PersonName };
                    return JsonSerializer.SerializeToString(retValArty);
                }
                var person = _personManager.GetCollection(x => x.Id == userId, null, null, 
                    new FieldParam<Person> { Field = x => x.Id },
                    new FieldParam<Person> { Field = x => x.PersonName }).FirstOrDefault();

                if (person != null)
                {
                    _usersCacheWithIdKey.Add(person.Id, person);
                    var userCustomValue = person.PersonName.ToLower().Trim();
                    if (!_usersCacheWithPersonNameKey.ContainsKey(userCustomValue))
                    {
                        _usersCacheWithPersonNameKey.Add(userCustomValue, person);
                    }
                    var retVal = new Combobox() { Value = person.Id.ToString(), Caption = person.PersonName };
                    return JsonSerializer.SerializeToString(retVal);
                }
            }
            // Non-numeric text and ids with no person come back with the raw text as Value and an
            // empty Caption; null becomes an empty Value.
            var retValDefault = new Combobox() { Value = source ?? string.Empty, Caption = string.Empty };
            return JsonSerializer.SerializeToString(retValDefault);
        }

        /// <summary>
        /// Look-up values are stored as their display text, so the Combobox uses the same text for
        /// Value and Caption, and null gives an empty pair.
        /// </summary>
        private string FieldLookUpResponse(string source, string field)
        {
            var retVal = new Combobox() { Value = source ?? string.Empty, Caption = source ?? string.Empty };
            return JsonSerializer.SerializeToString(retVal);
        }
        private string LookUpResponse(string source, string field)
        {
            var retVal = new Combobox() { Value = source ?? string.Empty, Caption = source ?? string.Empty };
            return JsonSerializer.SerializeToString(retVal);
        }

        /// <summary>
        /// Resolves a stored SQL look-up value to its Combobox by running the field's drop-down SQL
        /// through _customFieldManager and matching the stored text against the returned rows.
        /// </summary>
        private string SqlLookUpResponse(string source, string field)
        {
            var entityCode = EntityCode.Task;
            var projectId = _requestContext.ProjId;
            // Unlike GetFields, this metadata list is not limited to columns 1 to 35, and rows are
            // matched by their Name against the FieldN name passed in.
            var fieldsCacheKey = $"{entityCode}-{_requestContext.ListTypeCode}/{projectId}";

            List<Metadata> metaFields;
            if (_fieldsCache.ContainsKey(fieldsCacheKey))
            {
                metaFields = _fieldsCache[fieldsCacheKey];
            }
            else
            {
                metaFields =
                    _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode).ToList();
                _fieldsCache.Add(fieldsCacheKey, metaFields);
            }

            var dropDownSql = metaFields.FirstOrDefault(x => x.Name == field)?.DropDownSQL;
            if (!string.IsNullOrWhiteSpace(dropDownSql))
            {
                List<Combobox> lookUpValues;
                if (_lookUpValuesCache.ContainsKey($"{entityCode}{projectId}/{field}/{dropDownSql}"))
                {
                    lookUpValues = _lookUpValuesCache[$"{entityCode}{projectId}/{field}/{dropDownSql}"];
                }
                else
                {
                    lookUpValues = _customFieldManager.GetLookUpValues(dropDownSql).ToList();
                    _lookUpValuesCache.Add($"{entityCode}{projectId}/{field}/{dropDownSql}", lookUpValues);
                }

                // Matching uses exact, case-sensitive equality on Value. A stored value missing
                // from the current look-up rows is echoed as both Value and Caption so that it
                // still displays.
                var sqlLookUpValue = lookUpValues.FirstOrDefault(x => x.Value == source);
                if (sqlLookUpValue == null)
                {
                    var dflt = new Combobox() { Caption = source ?? string.Empty, Value = source ?? string.Empty };
                    return JsonSerializer.SerializeToString(dflt);
                }
                return JsonSerializer.SerializeToString(sqlLookUpValue);
            }
            var retVal = new Combobox() { Caption = source ?? string.Empty, Value = source ?? string.Empty };
            return JsonSerializer.SerializeToString(retVal);
        }

        /// <summary>
        /// Differs from SqlLookUpResponse in two ways. A field without drop-down SQL yields an
        /// empty Combobox instead of echoing the source. The Combobox comes from
        /// GetSubLookUpLastNodeValue for the source value, not from a list search.
        /// </summary>
        private string SqlLookUpSubResponse(string source, string field)
        {
            var entityCode = EntityCode.Task;
            var projectId = _requestContext.ProjId;
            var fieldsCacheKey = $"{entityCode}-{_requestContext.ListTypeCode}/{projectId}";

            List<Metadata> metaFields;
            if (_fieldsCache.ContainsKey(fieldsCacheKey))
            {
                metaFields = _fieldsCache[fieldsCacheKey];
            }
            else
            {
                metaFields =
                    _metadataManager.GetProjectFieldsForList(_requestContext.ProjId, _requestContext.ListTypeCode).ToList();
                _fieldsCache.Add(fieldsCacheKey, metaFields);
            }

            var dropDownSql = metaFields.FirstOrDefault(x => x.Name == field)?.DropDownSQL;
            if (string.IsNullOrWhiteSpace(dropDownSql))
            {
                var dflt = new Combobox() { Caption = string.Empty, Value = string.Empty };
                return JsonSerializer.SerializeToString(dflt);
            }

            // The key holds only the source and the SQL text; a null source gives the key "/"
            // followed by the SQL.
            if (_subLookUpLastNodeValuesCache.ContainsKey($"{source}/{dropDownSql}"))
            {
                return _subLookUpLastNodeValuesCache[$"{source}/{dropDownSql}"];
            }

            var response = _customFieldManager.GetSubLookUpLastNodeValue(dropDownSql, source);
            // A null node is replaced by an empty Combobox, and that JSON is cached like any other
            // result.
            var retVal = response !=null ? JsonSerializer.SerializeToString(response) : JsonSerializer.SerializeToString(new Combobox() { Caption = string.Empty, Value = string.Empty });

            _subLookUpLastNodeValuesCache.Add($"{source}/{dropDownSql}", retVal);

            return retVal;
        }
        /// <summary>
        /// Only "yes" or "y", in any case, give "true"; null, blank and all other text give
        /// "false".
        /// </summary>
        private string BoolResponse(string source, string field)
        {
            return string.IsNullOrWhiteSpace(source) || (source.ToLower() != "yes" && source.ToLower() != "y") ? "false" : "true";
        }
        /// <summary>
        /// Null stays null. "true" in any case gives "Yes", and everything else, blank included,
        /// gives "No". "Yes" read back by BoolResponse gives "true" again.
        /// </summary>
        private string BoolRequest(string source)
        {
            return source == null ? null : string.IsNullOrWhiteSpace(source) || source.ToLower() != "true" ? "No" : "Yes";
        }
        private string DateResponse(string source, string field)
        {
            return DateResponse(source, field, ResponseDateFormat);
        }

        private string BoxDateTimeResponse(string source, string field)
        {
            return DateResponse(source, field, ResponseComboBoxDateTimeFormat);
        }

        /// <summary>
        /// Blank input gives an empty string, while unparseable input gives null after a warning,
        /// so callers can tell the two apart. The first two formats parse with the current culture
        /// and the rest with en-US. Example: "03/05/2024 2:30:00 PM" fails the first two formats
        /// and matches RequestDateFormat2. Through BoxDateTimeResponse it becomes
        /// "2024-03-05T14:30:00.000000", and through DateResponse it becomes
        /// "2024-03-05T00:00:00.000000".
        /// </summary>
        private string DateResponse(string source, string field, string format)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return string.Empty;
            }

            if (DateTime.TryParseExact(source, RequestDateFormat, null, DateTimeStyles.None, out var dt))
            {
                return dt.ToString(format);
            }
            if (DateTime.TryParseExact(source, RequestDateFormat1, null, DateTimeStyles.None, out dt))
            {
                return dt.ToString(format);
            }
            if (DateTime.TryParseExact(source, RequestDateFormat2, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dt))
            {
                return dt.ToString(format);
            }
            if (DateTime.TryParseExact(source, RequestDateFormat3, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dt))
            {
                return dt.ToString(format);
            }
            if (DateTime.TryParseExact(source, RequestDateFormat4, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dt))
            {
                return dt.ToString(format);
            }
            if (DateTime.TryParseExact(source, RequestDateFormat5, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dt))
            {
                return dt.ToString(format);
            }
            _logger.Warn($"Invalid date format: {source} (needed {RequestDateFormat}).");

            return null;
        }
        private string DateRequest(string source)
        {
            return DateRequest(source, RequestDateFormat);
        }

        private string BoxDateTimeRequest(string source)
        {
            return DateRequest(source, RequestDateFormat2);
        }

        /// <summary>
        /// Null gives null and blank gives an empty string. Text in the response timestamp form is
        /// reformatted with the invariant culture: "2024-03-05T14:30:00.000000" gives "03/05/2024"
        /// for Date and "03/05/2024 2:30:00 PM" for box date-times.
        /// </summary>
        private string DateRequest(string source, string format)
        {
            if (source == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(source))
            {
                return string.Empty;
            }

            if (DateTime.TryParseExact(source, ResponseDateParseFormat, null, DateTimeStyles.None, out var dt))
            {
                return dt.ToString(format, CultureInfo.InvariantCulture);
            }

            // Any other text goes to _dateTokenConverter together with the current time from
            // GetDateTimeUsingTzOffset. DateTime.MinValue coming back means the text was not
            // understood.
            var codeDateTime = _dateTimeFormattedHelper.GetDateTimeUsingTzOffset(DateTime.Now);
            var calcDateTime = _dateTokenConverter.Convert(codeDateTime, source, true);

            if (calcDateTime == DateTime.MinValue)
            {
                _logger.Warn($"Invalid date format: {source} (needed {ResponseDateParseFormat}).");
                return null;
            }

            // A resolved token uses the requested format, so box date-times keep the time of day.
            return calcDateTime.ToString(format, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Blank input gives an empty JSON array. Otherwise each comma-separated item is trimmed
        /// and becomes an object whose Value and Caption are the item, so "a, b" gives two entries,
        /// "a" and "b". Empty items between commas are kept.
        /// </summary>
        private string MultiselectResponse(string source, string field)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return "[]";
            }
            var multiselectsCB = source.Split(',').Select(s => s.Trim()).Select(item 
                => new Dictionary<string, string> { {"Value",item }, {"Caption", item } }).ToList();
            return JsonSerializer.SerializeToString(multiselectsCB);
        }
        /// <summary>
        /// Null and empty input are returned unchanged. Anything else must be a JSON array of plain
        /// strings: ["a","b"] becomes "a, b", the comma list that MultiselectResponse splits.
        /// </summary>
        private string MultiselectRequest(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }

            var wellFormedList = JsonSerializer.DeserializeFromString<List<string>>(source);
            var multiselectString = wellFormedList.Join(", ");
            return multiselectString;
        }
        /// <summary>
        /// The SQL look-up, user and look-up request converters return the value unchanged. Their
        /// entries make the request methods visit these fields, and the callers turn user ids into
        /// names before these converters run.
        /// </summary>
        private string SqlLookUpSubRequest(string source)
        {
            return source;
        }
        private string SqlLookUpRequest(string source)
        {
            return source;
        }
        private string UserRequest(string source)
        {
            return source;
        }
        private string LookUpRequest(string source)
        {
            return source;
        }
        private string FieldLookUpRequest(string source)
        {
            return source;
        }
        /// <summary>
        /// Removes every "$", parses with en-US number rules (grouping commas, decimal point, sign,
        /// surrounding spaces), and rounds to whole units using Math.Round's default to-even rule.
        /// "$1,234.50" gives "1234" and "$1,235.50" gives "1236". Text that does not parse comes
        /// back without its "$" signs, and an amount outside the Int64 range makes Convert.ToInt64
        /// throw.
        /// </summary>
        private string MoneyResponse(string source, string field)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return source;
            }
            source = source.Replace("$", string.Empty);
            if (decimal.TryParse(source, NumberStyles.Number, new CultureInfo("en-US"), out var moneyAmount))
            {
                return Convert.ToInt64(Math.Round(moneyAmount)).ToString();
            }

            return source;
        }
        /// <summary>
        /// Parses the same way as MoneyResponse but keeps the cents through "F", which gives two
        /// decimals in en-US: "$1,234.5" becomes "1234.50".
        /// </summary>
        private string MoneyWithCentsResponse(string source, string field)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return source;
            }
            source = source.Replace("$", string.Empty);
            var culture = new CultureInfo("en-US");
            if (decimal.TryParse(source, NumberStyles.Number, culture, out var moneyAmount))
            {
                return moneyAmount.ToString("F", culture);
            }

            return source;
        }
        /// <summary>
        /// Blank input is returned unchanged. Text that does not parse comes back with a single
        /// leading "$" after every "$" is removed. Because Math.Round rounds to even at the
        /// midpoint, "2.5" gives "$2".
        /// </summary>
        private string MoneyRequest(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return source;
            }
            source = source.Replace("$", string.Empty);
            if (decimal.TryParse(source, NumberStyles.Number, new CultureInfo("en-US"), out var moneyAmount))
            {
                // The stored form restores the "$" and adds grouping, for example "1234.56" gives
                // "$1,235". "N0" uses en-US here, like the parse.
                return $"${Convert.ToInt64(Math.Round(moneyAmount)).ToString("N0", new CultureInfo("en-US"))}";
            }

            return $"${source}";
        }
        /// <summary>
        /// Keeps two decimals and adds grouping: "1234.5" gives "$1,234.50". Text that does not
        /// parse gets a single leading "$".
        /// </summary>
        private string MoneyWithCentsRequest(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return source;
            }
            source = source.Replace("$", string.Empty);
            var culture = new CultureInfo("en-US");
            if (decimal.TryParse(source, NumberStyles.Number, culture, out var moneyAmount))
            {
                return $"${moneyAmount.ToString("N2", culture)}";
            }

            return $"${source}";
        }
        /// <summary>
        /// Maps a stored person name to a person id, returning 0 when no id is found. Only text
        /// containing a comma is looked up; anything else returns 0 without a query. The name is
        /// matched lowercased and trimmed, first in the name cache and then through _personManager.
        /// </summary>
        private int GetPersonId(string customValue)
        {
            int personId = 0;
            if (string.IsNullOrWhiteSpace(customValue) || !customValue.Contains(","))
            {
                return personId;
            }

            var customValueInLowerReg = customValue.ToLower().Trim();
            if (_usersCacheWithPersonNameKey.ContainsKey(customValueInLowerReg))
            {
                return _usersCacheWithPersonNameKey[customValueInLowerReg]?.Id ?? 0;
            }

            var person = _personManager.GetCollection(x => x.PersonName.ToLower().Trim() == customValueInLowerReg, null, null, 
                new FieldParam<Person> { Field = x => x.Id },
                new FieldParam<Person> { Field = x => x.PersonName }).FirstOrDefault();
	
            if (person != null)
            {
				personId = person.Id;
            }

            if (personId != 0 && !_usersCacheWithIdKey.ContainsKey(personId))
            {
                _usersCacheWithIdKey.Add(personId, person);
            }

            // The name cache is keyed by the found person's own normalized name, or by the
            // searched text when nobody matched. In the second case null is stored, so the cached
            // lookup above returns 0 without querying again.
            customValueInLowerReg = person?.PersonName?.ToLower().Trim()??customValueInLowerReg;
			
            if (!_usersCacheWithPersonNameKey.ContainsKey(customValueInLowerReg))
            {
                _usersCacheWithPersonNameKey.Add(customValueInLowerReg, person);
            }

            return personId;
        }

        /// <summary>
        /// Maps a stored person id to a person name. Blank, non-integer, zero and negative ids give
        /// null without a query. Otherwise the id cache is checked, then _personManager.Get, and a
        /// found person is added to both caches.
        /// </summary>
        private string GetPersonName(string customValue)
        {
            if (string.IsNullOrWhiteSpace(customValue))
            {
                return null;
            }
            if (!int.TryParse(customValue, out var userId))
            {
                return null;
            }
            if (userId <= 0)
            {
                return null;
            }
            if (_usersCacheWithIdKey.ContainsKey(userId))
            {
                return _usersCacheWithIdKey[userId].PersonName;
            }

            var person = _personManager.Get(userId);

            if (person == null)
            {
                return null;
            }

            _usersCacheWithIdKey.Add(person.Id, person);
            var userCustomValue = person.PersonName.ToLower().Trim();
            if (!_usersCacheWithPersonNameKey.ContainsKey(userCustomValue))
            {
                _usersCacheWithPersonNameKey.Add(userCustomValue, person);
            }

            return person.PersonName;
        }
        #endregion

        #region Interface implementation.

        /// <summary>
        /// Joins the list fields with the default values on FieldName (case-sensitive) and runs
        /// each field's response converter over its default. The result is written back onto the
        /// first default value with that name. Defaults for names that are not list fields, and
        /// fields of types without a converter, keep their values.
        /// </summary>
        public void CorrectListFieldsDefaultValues(IEnumerable<IDefaultValue> defaultValues)
        {
            var listFields = GetFields().Join(defaultValues, f => f.Key, v => v.FieldName, (f, v) => new
            {
                FieldName = v.FieldName, Value = f.Value, DefaultValue = v.DefaultValue
            });

            foreach (var listField in listFields)
            {
                if (_responseFuncs.ContainsKey(listField.Value))
                {
                    var newValue = _responseFuncs[listField.Value].Invoke(listField.DefaultValue, listField.FieldName);
                    var defaultValue = defaultValues.First(v => v.FieldName == listField.FieldName);
                    defaultValue.DefaultValue = newValue;
                }
            }
        }

        /// <summary>
        /// For each list field whose type has a response converter, reads the FieldN property from
        /// the response, converts it and writes it back. Fields of other types keep their values.
        /// </summary>
        public void CorrectResponse<TResponse, TEntity>(TResponse response) where TResponse : class, IResponseDto where TEntity : class, IEntity
        {
            var fieldFuncs = GetFields();

            foreach (var pair in fieldFuncs)
            {
                var fieldName = pair.Key;
                var fieldType = pair.Value;
                if (_responseFuncs.ContainsKey(fieldType))
                {
                    var value = PropertyHelper.GetProperty(response, fieldName);
                    // User values may be stored as ids or as names. A non-numeric value goes
                    // through GetPersonId, and a positive id replaces it, so UserResponse can
                    // produce a Combobox with a caption. A name that does not resolve is passed on
                    // unchanged.
                    if (fieldType.Equals(FieldTypes.User.ToString(), StringComparison.InvariantCultureIgnoreCase)
                    || fieldType.Equals(FieldTypes.MultipleUser.ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (!int.TryParse(value, out var personId))
                        {
                            personId = GetPersonId(value);
                        }

                        if (personId > 0)
                        {
                            value = personId.ToString();
                        }
                    }
                    PropertyHelper.SetProperty(response, fieldName, _responseFuncs[fieldType].Invoke(value, fieldName));
                }
            }
        }

        /// <summary>
        /// Converts each FieldN property of the request that has a request converter. Null
        /// properties are skipped, so fields the request did not set stay null.
        /// </summary>
        public void CorrectRequest<TEntity, TRequest>(TRequest request) where TEntity : class, IEntity where TRequest : class, IRequestDto
        {
            var fieldFuncs = GetFields();

            foreach (var pair in fieldFuncs)
            {
                var fieldName = pair.Key;
                var fieldType = pair.Value;
                if (!_requestFuncs.ContainsKey(fieldType))
                {
                    continue;
                }

                var listFieldValue = PropertyHelper.GetProperty(request, fieldName);
                if (listFieldValue == null)
                {
                    continue;
                }
                if (Enum.TryParse(fieldType, true, out FieldTypes enumFieldType))
                {
                    // User fields are changed from person id to person name before the
                    // pass-through converter runs. A value that is not a positive id of an
                    // existing person, a name included, becomes an empty string.
                    if (enumFieldType == FieldTypes.User || enumFieldType == FieldTypes.MultipleUser)
                    {
                        listFieldValue = GetPersonName(listFieldValue) ?? string.Empty;
                    }
                }

                PropertyHelper.SetProperty(request, fieldName, _requestFuncs[fieldType].Invoke(listFieldValue));
            }
        }

        /// <summary>
        /// Single-value form of CorrectRequest for one named field. The name must match a "FieldN"
        /// key exactly; an unknown name or a type without a request converter returns the value
        /// unchanged.
        /// </summary>
        public string CorrectRequestValue<TEntity>(string fieldName, string value) where TEntity : class, IEntity
        {
            // value method first parameter could be null, because request dto parameter could be not required
            if (value == null)
            {
                return null;
            }
            // in this case we do not save our custom (typed) field
            var fieldType = GetFields().FirstOrDefault(f => f.Key == fieldName).Value;

            if (fieldType == null)
            {
                return value;
            }

            if (!_requestFuncs.ContainsKey(fieldType))
            {
                return value;
            }
            if (Enum.TryParse(fieldType, true, out FieldTypes enumFieldType))
            {
                if (enumFieldType == FieldTypes.User || enumFieldType == FieldTypes.MultipleUser)
                {
                    // As in CorrectRequest, an id that does not resolve to a person becomes an
                    // empty string.
                    return _requestFuncs[fieldType].Invoke(GetPersonName(value) ?? string.Empty); ;
                }
            }
            return _requestFuncs[fieldType].Invoke(value);
        }

        #endregion
    }
}
