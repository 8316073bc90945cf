/*
 * Converts plain text fields. Toward Jira it HTML-decodes strings. Toward QAC it picks a length
 * limit from the destination field, rewrites non-ASCII characters as numeric HTML entities, and
 * cuts the text at that limit. Non-string values pass through unchanged in both directions, and
 * the rich text subclass builds on both methods.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace evsaRio.FieldConverters
{
    public class StringFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.IStringFieldConverter
    {

        private readonly ILogger _logger;

        public StringFieldConverter(ILogManager logManager)
            : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.String)
        {
            _logger = logManager.GetLogger("String Field Converter");
        }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            var valueAsString = source as string;
            if (valueAsString != null)
                return WebUtility.HtmlDecode(valueAsString);
            
            return source;
        }


        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            var valueAsString = source as string;
            if (valueAsString != null)
            {
                // The limit counts output characters after entity encoding, not source characters.
                // Native fields other than title and keywords keep 65000.
                Int32? maxLength = 65000;    // default character limit for custom fields

                var fieldName = mappingItem.InternalFieldName.ToLower();

                if (!isDestinationCustomField)
                {    // switch multiline (e.g. comments) -> singleline (e.g. title) in case of native qac fields
                    switch (fieldName)
                    {
                        case "title":
                            maxLength = 255;
                            break;
                        case "keywords":
                            maxLength = 200;
                            break;
                    }
                }
                else
                {
                    int parsedCustomFieldNumber;
                    // The text after the first six characters of the lower-cased name is parsed as
                    // the field number. A tail of "3" gets the multiline limit of 8000 and a tail
                    // of "12" gets 100. If it doesn't parse, the error is logged and 65000 stays.
                    if (Int32.TryParse(fieldName.Substring(6), out parsedCustomFieldNumber))
                    {
                        if (parsedCustomFieldNumber <= 10)
                        {    // multiline 
                            maxLength = 8000;
                        }
                        else
                        {        // singleline
                            maxLength = 100;
                        }
                    }
                    else
                    {
                        _logger.Error("Could not get custom field number from string '{0}'", fieldName);
                    }
                }

                return EntityToUnicode(valueAsString, mappingItem.InternalFieldName, maxLength.Value);
            }

            return source;
        }

        /// <summary>
        /// Builds the result one character at a time and stops at the first character that doesn't
        /// fit, so an entity is never cut in half. For example, "é" becomes "&amp;#233;" (6
        /// characters), and with maxLength 5 the input "abcé" yields "abc" because 3 + 6 &gt; 5. A
        /// negative maxLength turns off the limit.
        /// </summary>
        internal string EntityToUnicode(string encode, string fieldName, int maxLength = -1)
        {
            var sb = new StringBuilder();
            string charEncode = encode;
            for (int i = 0; i < charEncode.Length; i++)
            {
                var c = charEncode[i];

                // Each UTF-16 unit is encoded on its own, except a surrogate pair, which gives one entity.
                if (c > 127)
                {
                    // This character is too big for ASCII
                    var isPair = char.IsHighSurrogate(c) && i + 1 < charEncode.Length && char.IsLowSurrogate(charEncode[i + 1]);
                    // A valid surrogate pair becomes one code point, for example U+1F600 gives
                    // "&#128512;". i moves past the low half only when that entity is appended. A
                    // lone surrogate is written with its own unit value.
                    var encodedChar = isPair ? $"&#{char.ConvertToUtf32(c, charEncode[i + 1])};" : $"&#{(int)c};";
                    if (maxLength < 0 || sb.Length + encodedChar.Length <= maxLength)
                    {

                        // will this exceed limit?
                        sb.Append(encodedChar);
                        if (isPair)
                            i++;
                    }
                    else
                    {
                        _logger.Info("Field '{0}' value was truncated to length {1}", fieldName, sb.Length);
                        break;
                    }
                }
                else
                {
                    if (maxLength < 0 || sb.Length + 1 <= maxLength)
                    {
                        // will this exceed limit?
                        sb.Append(c);
                    }
                    else
                    {
                        _logger.Info("Field '{0}' value was truncated to length {1}", fieldName, sb.Length);
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    }
}
