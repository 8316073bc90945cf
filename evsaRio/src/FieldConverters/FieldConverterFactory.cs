/*
 * Maps each ConvertableFieldType value to one converter instance received through the constructor,
 * so callers ask this factory for a converter instead of building one. The constructor stores all
 * fifteen converters, sets the date-time-offset converter's JiraTimeOffset to zero, and sets
 * JiraType to server. GetConverter then picks a stored instance with a switch, and RichText is the
 * only case whose result depends on JiraType. Because the instances are kept for the factory's
 * lifetime, any setting changed on a returned converter, or on JiraType, affects every later
 * lookup through the same factory.
 */
using System;
using ZALNETIA.Common.Domain.Connector.Constants;
using evsaRio.Contracts.FieldConverters;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Returns the converter registered for each field type; one instance of each is shared by
    /// every caller.
    /// </summary>
    public class FieldConverterFactory : IFieldConverterFactory
    {
        /// <summary>
        /// Each field holds the converter passed to the constructor and is readonly, so
        /// GetConverter hands back the same object on every call for a given type.
        /// </summary>
        private readonly IStringFieldConverter _stringFieldConverter;
        private readonly INumericFieldConverter _numericFieldConverter;
        private readonly IDateTimeFieldConverter _dateTimeFieldConverter;
        private readonly IDateTimeOffsetFieldConverter _dateTimeOffsetFieldConverter;
        private readonly IUserInfoFieldConverter _userInfoFieldConverter;
        private readonly ILookupFieldConverter _lookupFieldConverter;
        private readonly IStringArrayFieldConverter _stringArrayFieldConverter;
        private readonly ILookupArrayFieldConverter _lookupArrayFieldConverter;
        private readonly IUnknownFieldConverter _unknownFieldConverter;
        private readonly IRichTextFieldConverter _richTextFieldConverter;
        private readonly IAutoCompleteSingleLevelLookupFieldConverter _autoCompleteSingleLevelLookupFieldConverter;
        private readonly IAutoCompleteLookupArrayFieldConverter _autoCompleteLookupArrayFieldConverter;
        private readonly IAutoComplete2LevelLookupFieldConverter _autoComplete2LevelLookupFieldConverter;
        private readonly ICheckBoxFieldConverter _checkBoxFieldConverter;
        private readonly IEpicKeyFieldConverter _epicKeyFieldConverter;

        /// <summary>
        /// This is read on each RichText lookup rather than cached, so changing it after
        /// construction switches later results. A null value, or any value other than JiraCloud,
        /// yields the string converter.
        /// </summary>
        public string JiraType { get; set; }

        /// <summary>
        /// Arguments are stored without null checks, so a null converter only shows up when it is
        /// returned and used. The exception is dateTimeOffsetFieldConverter, which is dereferenced
        /// here, so a null value for it throws a NullReferenceException at construction.
        /// </summary>
        public FieldConverterFactory(IStringFieldConverter stringFieldConverter,
            INumericFieldConverter numericFieldConverter,
            IDateTimeFieldConverter dateTimeFieldConverter,
            IDateTimeOffsetFieldConverter dateTimeOffsetFieldConverter,
            IUserInfoFieldConverter userInfoFieldConverter,
            ILookupFieldConverter lookupFieldConverter,
            IStringArrayFieldConverter stringArrayFieldConverter,
            ILookupArrayFieldConverter lookupArrayFieldConverter,
            IUnknownFieldConverter unknownFieldConverter,
            IRichTextFieldConverter richTextFieldConverter,
            IAutoCompleteSingleLevelLookupFieldConverter autoCompleteSingleLevelLookupFieldConverter,
            IAutoCompleteLookupArrayFieldConverter autoCompleteLookupArrayFieldConverter,
            IAutoComplete2LevelLookupFieldConverter autoComplete2LevelLookupFieldConverter,
            ICheckBoxFieldConverter checkBoxFieldConverter,
            IEpicKeyFieldConverter epicKeyFieldConverter)
        {
            _stringFieldConverter = stringFieldConverter;
            _numericFieldConverter = numericFieldConverter;
            _dateTimeFieldConverter = dateTimeFieldConverter;
            _dateTimeOffsetFieldConverter = dateTimeOffsetFieldConverter;
            // Date fields are converted with a zero Jira offset unless a caller changes this
            // shared instance later.
            _dateTimeOffsetFieldConverter.JiraTimeOffset = TimeSpan.Zero;
            _userInfoFieldConverter = userInfoFieldConverter;
            _lookupFieldConverter = lookupFieldConverter;
            _stringArrayFieldConverter = stringArrayFieldConverter;
            _lookupArrayFieldConverter = lookupArrayFieldConverter;
            _unknownFieldConverter = unknownFieldConverter;
            _richTextFieldConverter = richTextFieldConverter;
            _autoCompleteSingleLevelLookupFieldConverter = autoCompleteSingleLevelLookupFieldConverter;
            _autoCompleteLookupArrayFieldConverter = autoCompleteLookupArrayFieldConverter;
            _autoComplete2LevelLookupFieldConverter = autoComplete2LevelLookupFieldConverter;
            _checkBoxFieldConverter = checkBoxFieldConverter;
            _epicKeyFieldConverter = epicKeyFieldConverter;

            // Defaults to server behaviour; set JiraType to "JiraCloud" (any case) to have large
            // text use the rich-text converter.
            JiraType = "JiraServer";
        }

        /// <summary>
        /// Nothing is created here; each call is a lookup. For example, RichText with JiraType
        /// "jiracloud" returns the rich-text converter, while with "JiraServer" it returns the same
        /// string converter instance that String returns.
        /// </summary>
        public IFieldConverter GetConverter(ConvertableFieldType fieldType)
        {
            switch (fieldType)
            {
                case ConvertableFieldType.String:
                    return _stringFieldConverter;
                case ConvertableFieldType.Numeric:
                    return _numericFieldConverter;
                case ConvertableFieldType.RichText:
                    // Cloud large text needs rich-text conversion; other Jira types take it as a
                    // plain string.
                    if (string.Equals(JiraType, "JiraCloud", StringComparison.InvariantCultureIgnoreCase))
                        return _richTextFieldConverter;
                    else
                        return _stringFieldConverter;
                // DateTime and DateTimeOffset use separate converters, and only the DateTimeOffset
                // one gets the zero JiraTimeOffset set in the constructor.
                case ConvertableFieldType.DateTime:
                    return _dateTimeFieldConverter;
                case ConvertableFieldType.DateTimeOffset:
                    return _dateTimeOffsetFieldConverter;
                case ConvertableFieldType.UserInfo:
                    return _userInfoFieldConverter;
                case ConvertableFieldType.Lookup:
                    return _lookupFieldConverter;
                case ConvertableFieldType.StringArray:
                    return _stringArrayFieldConverter;
                case ConvertableFieldType.LookupArray:
                    return _lookupArrayFieldConverter;
                // AutoCompleteLookup maps to the single-level auto-complete converter, while
                // AutoCompleteLookupArray below maps to a separate array converter.
                case ConvertableFieldType.AutoCompleteLookup:
                    return _autoCompleteSingleLevelLookupFieldConverter;
                case ConvertableFieldType.AutoCompleteLookupArray:
                    return _autoCompleteLookupArrayFieldConverter;
                case ConvertableFieldType.CheckBox:
                    return _checkBoxFieldConverter;
                // CascadeSelectList is served by the two-level auto-complete converter, not by a
                // converter named for cascades.
                case ConvertableFieldType.CascadeSelectList:
                    return _autoComplete2LevelLookupFieldConverter;
                case ConvertableFieldType.EpicKey:
                    return _epicKeyFieldConverter;
                // Unknown has its own converter, so it never reaches the throwing default branch.
                // Only values missing from this switch throw.
                case ConvertableFieldType.Unknown:
                    return _unknownFieldConverter;
                default:
                    // A new field type must get a case here, or converter lookup fails at run
                    // time.
                    throw new ArgumentOutOfRangeException(string.Format("Field type '{0}' is not supported", fieldType));
            }
        }
    }
}
