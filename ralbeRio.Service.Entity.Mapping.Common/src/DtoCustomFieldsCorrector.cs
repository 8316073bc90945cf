/*
 * Converts custom-field values between their stored text form and the shapes used in response and
 * request DTOs: booleans, dates, multiselect lists, look-ups and users. Each field's type string
 * selects a converter from one of two tables that the constructor fills. GetFields supplies the
 * field-to-type map for the entity and the current custom-field group. The public Correct methods
 * walk that map and rewrite DTO properties or default values in place. User, metadata and look-up
 * results go into per-instance dictionaries that are never cleared, so later calls on the same
 * instance reuse earlier lookups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.Text;

namespace ralbeRio.Service.Entity.Mapping.Common
{
	/// <summary>
	/// Holds lookup caches as instance state, so what it returns for a user or look-up can depend
	/// on calls made earlier on the same instance.
	/// </summary>
	public class DtoCustomFieldsCorrector : IDtoCustomFieldsCorrector
	{
		/// <summary>
		/// Response converters take (stored value, field name) and return the value written into
		/// the response. Keys ignore case, so "yes / no" and "Yes / No" select the same converter.
		/// </summary>
		private readonly Dictionary<string, Func<string, string, string>> _responseFuncs = new Dictionary<string, Func<string, string, string>>(StringComparer.CurrentCultureIgnoreCase);
		/// <summary>
		/// Request converters take the incoming DTO value and return the value to store. A field
		/// type with no entry here is left unchanged by every Correct method.
		/// </summary>
		private readonly Dictionary<string, Func<string, string>> _requestFuncs = new Dictionary<string, Func<string, string>>(StringComparer.CurrentCultureIgnoreCase);
		/// <summary>
		/// Project field metadata keyed by entity code plus project id, e.g. "Project12".
		/// SqlLookUpResponse and SqlLookUpSubResponse share it, and whichever runs first for a key
		/// fills it.
		/// </summary>
		private readonly Dictionary<string, List<Metadata>> _fieldsCache = new Dictionary<string, List<Metadata>>();
		/// <summary>
		/// Users by id. GetPersonId, GetPersonName and UserResponse all fill it, so a user resolved
		/// by name can later be served by id without another query.
		/// </summary>
		private readonly Dictionary<int, Person> _usersCacheWithIdKey = new Dictionary<int, Person>();
		/// <summary>
		/// Users by lower-cased, trimmed name. GetPersonId also stores null here for names that
		/// matched nobody, so a repeated miss does not query again.
		/// </summary>
		private readonly Dictionary<string, Person> _usersCacheWithPersonNameKey = new Dictionary<string, Person>();
		/// <summary>
		/// Look-up rows keyed by "entity+id/field/sql", so a field runs its drop-down SQL once per
		/// instance.
		/// </summary>
		private readonly Dictionary<string, List<Combobox>> _lookUpValuesCache = new Dictionary<string, List<Combobox>>();
		/// <summary>
		/// Field-name-to-type maps keyed by entity code plus custom-field group id.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, string>> _customFieldsCache = new Dictionary<string, Dictionary<string, string>>();
		/// <summary>
		/// Sub look-up results keyed by "source/sql".
		/// </summary>
		private readonly Dictionary<string, Combobox> _subLookUpLastNodeValuesCache = new Dictionary<string, Combobox>();

		private readonly ICustomFieldManager _customFieldManager;
		private readonly IMetadataManager _metadataManager;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IPersonManager _personManager;
		private readonly IDateTokenConverter _dateTokenConverter;
		private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
		private readonly ILogger _logger;

		/// <summary>
		/// Lower-case forms of the two user field types, compared case-insensitively against the
		/// type strings that come from GetFields.
		/// </summary>
		private const string UsersAllCustomFieldType = "users-all users";
		private const string AllProjectUsersCustomFieldType = "users-project members";
		/// <summary>
		/// In a DateTime format string, T and the zeros are literal text, so this format keeps only
		/// the date and writes a fixed midnight time.
		/// </summary>
		private const string ResponseDateFormat = "yyyy-MM-ddT00:00:00.000000";
		private const string ResponseDateTimeFormat = "yyyy-MM-ddTHH:mm:ss.ffffff";
		private const string ResponseDateParseFormat = "yyyy-MM-ddTHH:mm:ss.ffffff";
		/// <summary>
		/// These request formats are the inputs DateResponse accepts, and DateRequest writes its
		/// output in the first or third of them.
		/// </summary>
		private const string RequestDateFormat = "MM/dd/yyyy";
		private const string RequestDateFormat1 = "M/d/yyyy";
		private const string RequestDateFormat2 = "MM/dd/yyyy h:mm:ss tt";
		private const string RequestDateFormat3 = "M/d/yyyy h:mm:ss tt";
		private const string RequestDateFormat4 = "MM/dd/yyyy h:mm tt";
		private const string RequestDateFormat5 = "M/d/yyyy h:mm tt";

		public DtoCustomFieldsCorrector(
			ICustomFieldManager customFieldManager,
			ILogManager logManager, 
			IMetadataManager metadataManager, 
			ILorbevelRequestContext requestContext,
			IPersonManager personManager,
			IDateTokenConverter dateTokenConverter, 
			IDateTimeFormattedHelper dateTimeFormattedHelper)
		{
			_customFieldManager = customFieldManager;
			_metadataManager = metadataManager;
			_requestContext = requestContext;
			_personManager = personManager;
			_dateTokenConverter = dateTokenConverter;
			_dateTimeFormattedHelper = dateTimeFormattedHelper;

			// Converters are registered by the display names of field types; any type string not
			// registered here passes through unconverted.
			_logger = logManager.GetLogger("DtoCustomFieldsCorrector");

			// Response functions

			_responseFuncs.Add("Bool", BoolResponse);
			_responseFuncs.Add("Yes / No", BoolResponse);
			_responseFuncs.Add("Date", DateResponse);
			_responseFuncs.Add("DateTime", DateTimeResponse);
			_responseFuncs.Add("Multiselect", MultiselectResponse);
			_responseFuncs.Add("SQL Look Up", SqlLookUpResponse);
			_responseFuncs.Add("SQL Look Up Sub", SqlLookUpSubResponse);
			_responseFuncs.Add("Look Up", LookUpResponse);
			_responseFuncs.Add("Field Look Up", FieldLookUpResponse);
			_responseFuncs.Add("Users-All Users", UserResponse);
			_responseFuncs.Add("Users-Project Members", UserResponse);

			// Request functions

			_requestFuncs.Add("Bool", BoolRequest);
			// Pass-through converters for look-ups and users are registered too, because
			// CorrectRequest skips any field type missing from this table.
			_requestFuncs.Add("Yes / No", BoolRequest);
			_requestFuncs.Add("Date", DateRequest);
			_requestFuncs.Add("DateTime", ComboboxDateTimeRequest);
			_requestFuncs.Add("Multiselect", MultiselectRequest);
			_requestFuncs.Add("SQL Look Up Sub", SqlLookUpSubRequest);
			_requestFuncs.Add("SQL Look Up", SqlLookUpRequest);
			_requestFuncs.Add("Users-All Users", UserRequest);
			_requestFuncs.Add("Users-Project Members", UserRequest);
			_requestFuncs.Add("Look Up", LookUpRequest);
			_requestFuncs.Add("Field Look Up", FieldLookUpRequest);
		}

		/// <summary>
		/// Builds or reuses the "CustomN" to field-type map for TEntity in the current group.
		/// MemberProject shares Project's map. QaProject fields come from list metadata filtered to
		/// names starting with "Custom". Other entities map custom field number 3 to "Custom3".
		/// ToDictionary throws if two fields produce the same key.
		/// </summary>
		private Dictionary<string, string> GetFields<TEntity>()
			where TEntity : class, IEntity
		{
			EntityCode entityType = EntityExtension.GetEntityCode<TEntity>();
			if (entityType == EntityCode.MemberProject)
			{
				entityType = EntityCode.Project;
			}
			var groupId = _requestContext.GetCustomFieldGroupId();
			if (_customFieldsCache.ContainsKey($"{entityType}{groupId}"))
			{
				return _customFieldsCache[$"{entityType}{groupId}"];
			}
			var customFieldItems = entityType == EntityCode.QaProject 
				? _metadataManager.GetProjectFieldsForList(groupId, _requestContext.ListTypeCode)
					.Where(f => f.Name.StartsWith("Custom"))
					.ToDictionary(f => f.Name, f => f.FieldType.GetCustomFieldType())
				: _customFieldManager.GetCustomFields(entityType)
					.Where(cf => cf.GroupId == groupId)
					.ToDictionary(f => $"Custom{f.Number}", f => f.FieldType);
			_customFieldsCache.Add($"{entityType}{groupId}", customFieldItems);
			return customFieldItems;
		}


		private string GetCustomFieldType(string gridFieldTypeStr)
		{
			// Any name that does not parse as FieldTypes is treated as plain text.
			if (!Enum.TryParse(gridFieldTypeStr, out FieldTypes gridFieldType))
			{
				return "Text";
			}
			switch (gridFieldType)
			{
				// All six decimal-place variants collapse to one "Numeric" type, which has no
				// converter registered.
				case FieldTypes.NumericDecimalPlace0:
				case FieldTypes.NumericDecimalPlace1:
				case FieldTypes.NumericDecimalPlace2:
				case FieldTypes.NumericDecimalPlace3:
				case FieldTypes.NumericDecimalPlace4:
				case FieldTypes.NumericDecimalPlace5:
					return "Numeric";
				case FieldTypes.Date:
					return "Date";
				case FieldTypes.StateList:
				case FieldTypes.CountryList:
				case FieldTypes.Combobox:
					return "Text";
				case FieldTypes.Bool:
					return "Yes / No";
				case FieldTypes.LookUp:
					return "Look Up";
				case FieldTypes.Multiselect:
					return "Multiselect";
				case FieldTypes.UsersAllUsers:
					return "Users-All Users";
				case FieldTypes.UsersProjectMembers:
					return "Users-Project Members";
				case FieldTypes.FieldLookUp:
					return "Field Look Up";
				case FieldTypes.SQLLookUp:
					return "SQL Look Up";
				case FieldTypes.SQLLookUpSub:
					return "SQL Look Up Sub";
				default:
					return "Text";
			}
		}

		/// <summary>
		/// Turns a stored user id into a JSON Combobox with the id as Value and the person's name
		/// as Caption, for example "42" becoming {"Value":"42","Caption":"&lt;name&gt;"}. An id
		/// found in the cache skips the query. Input that is not an integer, or an id that matches
		/// no person, is echoed as Value with an empty Caption.
		/// </summary>
		private string UserResponse(string source, string field)
		{
			if (int.TryParse(source, out var userId))
			{
				Person user;
				if (_usersCacheWithIdKey.ContainsKey(userId))
				{
					var _user = new Combobox();
					_user.Value = _usersCacheWithIdKey[userId].Id.ToString();
					_user.Caption = _usersCacheWithIdKey[userId].PersonName;
					return JsonSerializer.SerializeToString(_user);
				}
				else
				{
					// Only Id and PersonName are requested, so the cached Person carries just
					// those two members.
					user = _personManager.GetCollection(x => x.Id == userId, field_params: new IFieldParam<Person>[] { new FieldParam<Person> { Field = x => x.Id }, new FieldParam<Person> { Field = x => x.PersonName } }).FirstOrDefault();
				}
				if (user != null)
				{
					_usersCacheWithIdKey.Add(user.Id, user);
					string personName = user.PersonName.ToLower().Trim();
					// The first person cached under a name keeps the slot, so two people with the
					// same name resolve to the first one seen.
					if (!_usersCacheWithPersonNameKey.ContainsKey(personName))
					{
						_usersCacheWithPersonNameKey.Add(personName, user);
					}
					Combobox _user = new Combobox();
					_user.Value = user.Id.ToString();
					_user.Caption = user.PersonName;
					return JsonSerializer.SerializeToString(_user);
				}
			}

			return JsonSerializer.SerializeToString(new Combobox { Value = source ?? string.Empty, Caption = string.Empty });
		}

		private string FieldLookUpResponse(string source, string field)
		{
			// Field look-ups have no caption source, so the raw value serves as both Value and
			// Caption, and null becomes an empty string.
			return JsonSerializer.SerializeToString(new Combobox { Value = source ?? string.Empty, Caption = source ?? string.Empty });
		}

		private string LookUpResponse(string source, string field)
		{
			return JsonSerializer.SerializeToString(new Combobox { Value = source ?? string.Empty, Caption = source ?? string.Empty });
		}

		/// <summary>
		/// Resolves a stored value to its caption through the field's drop-down SQL. The value is
		/// matched against Value in the look-up rows. With no SQL, or no matching row, the value is
		/// echoed as both Caption and Value.
		/// </summary>
		private string SqlLookUpResponse(string source, string field)
		{
			EntityCode entityCode = _requestContext.EntityCode;
			int entityId = _requestContext.ProjId;
			// Project grids read their metadata under the Project entity code.
			if (entityCode == EntityCode.ProjectGrid)
			{
				entityCode = EntityCode.Project;
			}
			List<Metadata> fields;
			if (_fieldsCache.ContainsKey($"{entityCode}{entityId}"))
			{
				fields = _fieldsCache[$"{entityCode}{entityId}"];
			}
			else
			{
				fields = entityCode == EntityCode.QaProject ? _metadataManager.GetProjectFieldsForList(entityId, _requestContext.ListTypeCode).ToList() : _metadataManager.GetProjectFields(entityCode, entityId).ToList();
				_fieldsCache.Add($"{entityCode}{entityId}", fields);
			}
			string ddSql = (fields.FirstOrDefault(x => x.Name == field))?.DropDownSQL;
			if (!string.IsNullOrWhiteSpace(ddSql))
			{
				List<Combobox> lookUpValues;
				if (_lookUpValuesCache.ContainsKey($"{entityCode}{entityId}/{field}/{ddSql}"))
				{
					lookUpValues = _lookUpValuesCache[$"{entityCode}{entityId}/{field}/{ddSql}"];
				}
				else
				{
					lookUpValues = _customFieldManager.GetLookUpValues(ddSql).ToList();
					_lookUpValuesCache.Add($"{entityCode}{entityId}/{field}/{ddSql}", lookUpValues);
				}
				// The match compares strings exactly, so "5" does not match a row whose Value is
				// "05".
				Combobox combobox = lookUpValues.FirstOrDefault(x => x.Value == source);
				return JsonSerializer.SerializeToString(combobox ?? new Combobox { Caption = source ?? string.Empty, Value = source ?? string.Empty });
			}
			else
			{
				return JsonSerializer.SerializeToString(new Combobox { Caption = source ?? string.Empty, Value = source ?? string.Empty});
			}
		}

		/// <summary>
		/// Resolves a sub look-up value to its last-node Combobox through the field's drop-down
		/// SQL. A missing SQL or a null result gives an empty Combobox. Unlike SqlLookUpResponse,
		/// it always reads metadata with GetProjectFields, even for QaProject.
		/// </summary>
		private string SqlLookUpSubResponse(string source, string field)
		{
			EntityCode entityCode = _requestContext.EntityCode;
			int entityId = _requestContext.ProjId;
			if (entityCode == EntityCode.ProjectGrid)
			{
				entityCode = EntityCode.Project;
			}
			List<Metadata> fields;
			if (_fieldsCache.ContainsKey($"{entityCode}{entityId}"))
			{
				fields = _fieldsCache[$"{entityCode}{entityId}"];
			}
			else
			{
				fields = _metadataManager.GetProjectFields(entityCode, entityId).ToList();
				_fieldsCache.Add($"{entityCode}{entityId}", fields);
			}
			string ddSql = (fields.FirstOrDefault(x => x.Name == field))?.DropDownSQL;
			if (string.IsNullOrWhiteSpace(ddSql))
			{
				return JsonSerializer.SerializeToString(new Combobox { Caption = string.Empty, Value = string.Empty });
			}
			else
			{
				Combobox combobox;
				// The key leaves out entity and field, so two fields sharing the same SQL and
				// value share one cached result.
				if (_subLookUpLastNodeValuesCache.ContainsKey($"{source}/{ddSql}"))
				{
					combobox = _subLookUpLastNodeValuesCache[$"{source}/{ddSql}"];
					return JsonSerializer.SerializeToString(combobox);
				}
				else
				{
					combobox = _customFieldManager.GetSubLookUpLastNodeValue(ddSql, source);
					_subLookUpLastNodeValuesCache.Add($"{source}/{ddSql}", combobox);
				}
				if (combobox == null)
				{
					return JsonSerializer.SerializeToString(new Combobox { Caption = string.Empty, Value = string.Empty });
				}
				return JsonSerializer.SerializeToString(combobox);
			}
		}

		/// <summary>
		/// Only "yes" or "y", in any case, become "true". Blank, "no" and any other text become
		/// "false".
		/// </summary>
		private string BoolResponse(string source, string field)
		{
			if (string.IsNullOrWhiteSpace(source))
			{
				return "false";
			}
			if (source.ToLower() == "yes" || source.ToLower() == "y")
			{
				return "true";
			}
			return "false";
		}


		/// <summary>
		/// Null stays null, so the property remains unset. Otherwise only "true", in any case, maps
		/// to "Yes", and blank or any other text maps to "No".
		/// </summary>
		private string BoolRequest(string source)
		{
			if (source == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(source))
			{
				return "No";
			}
			if (source.ToLower() == "true")
			{
				return "Yes";
			}
			return "No";
		}

		private string DateResponse(string source, string field)
		{
			return DateResponse(source, field, ResponseDateFormat);
		}
		private string DateTimeResponse(string source, string field)
		{
			return DateResponse(source, field, ResponseDateTimeFormat);
		}
		/// <summary>
		/// Tries the six request formats in order and rewrites the first match in the output
		/// format. For example, "03/07/2024 2:05 PM" matches the fifth format, and with the
		/// DateTime format it becomes "2024-03-07T14:05:00.000000". The first two formats parse
		/// with the current culture and the rest with en-US. Blank input gives an empty string, and
		/// unparsable input is logged and gives null.
		/// </summary>
		private string DateResponse(string source, string field, string format)
		{
			if (string.IsNullOrWhiteSpace(source))
			{
				return string.Empty;
			}
			if (DateTime.TryParseExact(source, RequestDateFormat, null, DateTimeStyles.None, out var dateResultValue))
			{
				return dateResultValue.ToString(format);
			}
			if (DateTime.TryParseExact(source, RequestDateFormat1, null, DateTimeStyles.None, out dateResultValue))
			{
				return dateResultValue.ToString(format);
			}
			if (DateTime.TryParseExact(source, RequestDateFormat2, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dateResultValue))
			{
				return dateResultValue.ToString(format);
			}
			if (DateTime.TryParseExact(source, RequestDateFormat3, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dateResultValue))
			{
				return dateResultValue.ToString(format);
			}
			if (DateTime.TryParseExact(source, RequestDateFormat4, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dateResultValue))
			{
				return dateResultValue.ToString(format);
			}
			if (DateTime.TryParseExact(source, RequestDateFormat5, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out dateResultValue))
			{
				return dateResultValue.ToString(format);
			}

			_logger.Warn(string.Format("Invalid date format: {0} (needed {1}).", source, RequestDateFormat));
			return null;
		}

		private string DateRequest(string source)
		{
			return DateRequest(source, RequestDateFormat);
		}

		private string ComboboxDateTimeRequest(string source)
		{
			return DateRequest(source, RequestDateFormat2);
		}

		/// <summary>
		/// Reverses DateResponse. A value in the response date-time layout is rewritten
		/// invariantly, for example "2024-03-07T14:05:00.000000" becomes "03/07/2024" for Date
		/// fields and "03/07/2024 2:05:00 PM" for DateTime fields. Null stays null and blank
		/// becomes empty.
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
			if (DateTime.TryParseExact(source, ResponseDateTimeFormat, null, DateTimeStyles.None, out var dateTimeResultValue))
			{
				return dateTimeResultValue.ToString(format, CultureInfo.InvariantCulture);
			}
			// Any other text is treated as a date token resolved against the current time shifted
			// by the time-zone offset. The converter signals failure with DateTime.MinValue.
			var currentDate = _dateTimeFormattedHelper.GetDateTimeUsingTzOffset(DateTime.Now);
			var calculatedDate = _dateTokenConverter.Convert(currentDate, source, true, "");
			if (calculatedDate == DateTime.MinValue)
			{
				_logger.Warn($"Invalid date format: {source} (needed {ResponseDateTimeFormat}).");
				return null;
			}
			// Token results use the requested format, so DateTime fields keep the time of day.
			return calculatedDate.ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Splits comma-separated text into a JSON list of Value/Caption pairs, for example "a, b"
		/// becomes [{"Value":"a","Caption":"a"},{"Value":"b","Caption":"b"}]. Blank gives an empty
		/// list.
		/// </summary>
		private string MultiselectResponse(string source, string field)
		{
			if (string.IsNullOrWhiteSpace(source))
			{
				return "[]";
			}
			return JsonSerializer.SerializeToString(source.Split(',').Select(s => s.Trim()).Select(item => new Dictionary<string, string>
			{
				{ "Value", item },
				{ "Caption", item }
			}).ToList());
		}

		/// <summary>
		/// Expects a JSON array of strings and joins it with ", ", so ["a","b"] becomes "a, b",
		/// which MultiselectResponse splits back. Null and empty strings are returned as they are.
		/// </summary>
		private string MultiselectRequest(string source)
		{
			if (string.IsNullOrEmpty(source))
			{
				return source;
			}
			return JsonSerializer.DeserializeFromString<List<string>>(source).Join(", ");
		}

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
		/// Finds a person id from a name and returns 0 when none is found. Blank text, or text with
		/// no comma, returns 0 without a lookup. Both hits and misses are cached by lower-cased,
		/// trimmed name.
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
				// A cached null marks an earlier miss, so the result is 0.
				return _usersCacheWithPersonNameKey[customValueInLowerReg]?.Id ?? 0;
			}

			var user = _personManager
					.GetCollection(x => x.PersonName.ToLower().Trim() == customValueInLowerReg,
									field_params: new IFieldParam<Person>[] { new FieldParam<Person> { Field = x => x.Id }, new FieldParam<Person> { Field = x => x.PersonName } })
					.FirstOrDefault();

			if (user != null)
			{
				personId = user.Id;
			}

			if (personId != 0 && !_usersCacheWithIdKey.ContainsKey(personId))
			{
				_usersCacheWithIdKey.Add(personId, user);
			}

			// A found person is cached under its own normalized name, which for a match equals the
			// input.
			customValueInLowerReg = user?.PersonName?.ToLower().Trim() ?? customValueInLowerReg;
			if (!_usersCacheWithPersonNameKey.ContainsKey(customValueInLowerReg))
			{
				_usersCacheWithPersonNameKey.Add(customValueInLowerReg, user);
			}

			return personId;
		}

		/// <summary>
		/// Maps a positive numeric id to the person's display name through the id cache, loading
		/// and caching the person on a miss. Non-numeric, zero, negative or unknown ids give null.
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
			var user = _personManager.Get(userId);
			if (user == null)
			{
				return null;
			}
			_usersCacheWithIdKey.Add(user.Id, user);
			var personName = user.PersonName.ToLower().Trim();
			if (!_usersCacheWithPersonNameKey.ContainsKey(personName))
			{
				_usersCacheWithPersonNameKey.Add(personName, user);
			}
			return user.PersonName;
		}

		/// <summary>
		/// Rewrites default values of custom fields into response form in place. Defaults are
		/// paired with fields by exact, case-sensitive field name. Each converted value is written
		/// to the first default carrying that name.
		/// </summary>
		public void CorrectCustomFieldsDefaultValues<TEntity>(IEnumerable<IDefaultValue> defaultValues)
			where TEntity : class, IEntity
		{
			foreach (var customField in GetFields<TEntity>()
				.Join(defaultValues,
					f => f.Key,
					v => v.FieldName,
					(f, v) => (fieldName: v.FieldName, fieldValue: f.Value, defaultValue: v.DefaultValue)))
			{
				var type = customField.fieldValue;
				if (!_responseFuncs.ContainsKey(type))
				{
					continue;
				}
				var res = _responseFuncs[customField.fieldValue].Invoke(customField.defaultValue, customField.fieldName);
				defaultValues.First(v => v.FieldName == customField.fieldName).DefaultValue = res;
			}
		}

		/// <summary>
		/// Converts each custom property of the response DTO in place, using the field's type. For
		/// user fields, a stored name is first resolved to an id. For example, a name containing a
		/// comma that resolves to 42 becomes "42", and UserResponse then finds that user in the id
		/// cache filled by GetPersonId.
		/// </summary>
		public void CorrectResponse<TResponse, TEntity>(TResponse response)
			where TResponse : class, IResponseDto
			where TEntity : class, IEntity
		{
			foreach (KeyValuePair<string, string> customField in GetFields<TEntity>())
			{
				var key = customField.Key;
				var type = customField.Value;
				if (!_responseFuncs.ContainsKey(type))
				{
					continue;
				}
				var value = response.GetProperty(key);
				if (type.Equals(UsersAllCustomFieldType,StringComparison.InvariantCultureIgnoreCase) || type.Equals(AllProjectUsersCustomFieldType, StringComparison.InvariantCultureIgnoreCase))
				{
					if (!int.TryParse(value, out var intVal))
					{
						intVal = GetPersonId(value);
					}
					// An unresolved name keeps its text, and UserResponse later echoes it as Value
					// with an empty Caption.
					if (intVal > 0)
					{
						value = intVal.ToString();
					}
				}
				response.SetProperty(key, _responseFuncs[type].Invoke(value, key));
			}
		}

		/// <summary>
		/// Converts each custom property of the request DTO in place into stored form. Null
		/// properties are skipped, so absent values keep their stored data. User ids become person
		/// names, and an unresolvable id becomes an empty string.
		/// </summary>
		public void CorrectRequest<TEntity, TRequest>(TRequest request)
			where TEntity : class, IEntity
			where TRequest : class, IRequestDto
		{
			foreach (var customField in GetFields<TEntity>())
			{
				var key = customField.Key;
				var type = customField.Value;
				if (!_requestFuncs.ContainsKey(type))
				{
					continue;
				}
				var value = request.GetProperty(key);
				if (value == null)
				{
					continue;
				}
				if (type.Equals(UsersAllCustomFieldType, StringComparison.InvariantCultureIgnoreCase) || type.Equals(AllProjectUsersCustomFieldType, StringComparison.InvariantCultureIgnoreCase))
				{
					value = GetPersonName(value) ?? string.Empty;
				}
				request.SetProperty(key, _requestFuncs[type].Invoke(value));
			}
		}

		/// <summary>
		/// Converts a single request value for one named field. Null stays null. An unknown field
		/// name, which yields a default pair with a null type, returns the value unchanged, and so
		/// does a type with no request converter.
		/// </summary>
		public string CorrectRequestValue<TEntity>(string fieldName, string value)
			where TEntity : class, IEntity
		{
			if (value == null)
			{
				return null;
			}
			var type = GetFields<TEntity>().FirstOrDefault(f => f.Key == fieldName).Value;
			if (type == null)
			{
				return value;
			}
			if (!_requestFuncs.ContainsKey(type))
			{
				return value;
			}
			if (type.Equals(UsersAllCustomFieldType, StringComparison.InvariantCultureIgnoreCase) || type.Equals(AllProjectUsersCustomFieldType, StringComparison.InvariantCultureIgnoreCase))
			{
				// User ids are mapped to person names here, as CorrectRequest does, before the
				// pass-through converter runs.
				return _requestFuncs[type].Invoke(GetPersonName(value) ?? string.Empty);
			}
			return _requestFuncs[type].Invoke(value);
		}
	}
}
