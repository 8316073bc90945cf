using ZALNETIA.Common.Domain.Connector;
using System;
using System.Globalization;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Converts numbers between the two systems: QAC values arrive as string or decimal, Jira
    /// values as string, long or double.
    /// </summary>
    public class NumericFieldConverter : FieldConverterBase, evsaRio.Contracts.FieldConverters.INumericFieldConverter
    {
        /// <summary>
        /// Both cultures are currently en-US, so parsing and formatting use "." as decimal
        /// separator and "," as group separator.
        /// </summary>
        private readonly CultureInfo _qacServerCulture;
        private readonly CultureInfo _enUsCulture;
        private string _cultureInfoName = "en-US";


        public NumericFieldConverter()
            : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.Numeric)
        {
            _qacServerCulture = CultureInfo.GetCultureInfo(_cultureInfoName);
            _enUsCulture = CultureInfo.GetCultureInfo("en-US");
        }

        /// <summary>
        /// Custom destination fields get a string and native ones a number; null and zero both end
        /// up as "0" or 0, never null.
        /// </summary>
        internal object ConvertValueToJiraFormat(double? value, bool isDestinationCustomField)
        {
            if (isDestinationCustomField)
            {

                if (value != null && value.Value != 0.0)
                {
                    // Formatted with en-US so Jira always sees "." as the separator, e.g. 1234.5
                    // becomes "1234.5" with no grouping.
                    return value.Value.ToString(_enUsCulture);
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                // The cast to object keeps the double; without it the conditional would need one
                // common type for both branches.
                return value.HasValue ? (object)value.Value : 0;
            }
        }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            // first we need to convert to double
            double? value;
            if (source is string)
            {
                var valueAsString = (string)source;

                // If string is not null or empty
                if (!String.IsNullOrEmpty(valueAsString))
                {
                    // Then convert it to double
                    value = Double.Parse(valueAsString, NumberStyles.Number, _qacServerCulture);
                }
                else
                {
                    // If string is null or empty, then replace it for 0.0 because the numeric fields in QAC are not nullable
                    value = 0.0;
                }
            }
            else if (source is decimal) // If the value is a decimal, then convert it to double
            {
                value = Convert.ToDouble((decimal)source);
            }
            else if (source == null)
            {
                value = null;
            }
            else
            {
                throw new ArgumentException($"Expected types are 'Decimal' or 'String' but '{source.GetType().Name}' occurred");
            }

            // Second, convert the double value to the Jira format
            return ConvertValueToJiraFormat(value, isDestinationCustomField);
        }

        /// <summary>
        /// A custom QAC field gets an empty string for null or zero, unlike the Jira side, which
        /// sends "0".
        /// </summary>
        internal object ConvertValueToQACFormat(decimal? value, bool isDestinationCustomField)
        {
            if (isDestinationCustomField)
            {
                if (value != null && value.Value != 0.0M)
                {
                    return value.Value.ToString(_qacServerCulture);
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return value.HasValue ? (object)value.Value : 0;
            }
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            // first we need to convert to decimal
            decimal? value;
            if (source is string)
            {
                // The trimmed text only decides emptiness; the untrimmed source is parsed, which
                // NumberStyles.Number tolerates because it allows surrounding white space.
                var valueAsString = ((string)source).Trim();

                // If string is not null or empty
                if (!String.IsNullOrEmpty(valueAsString))
                {
                    // Then convert it to decimal
                    value = decimal.Parse(source.ToString(), NumberStyles.Number, _qacServerCulture);
                }
                else
                {
                    // If string is null or empty, then replace it for 0.0 because the numeric fields in QAC are not nullable
                    value = decimal.Zero;
                }
            }
            else if (source is long) // If the value is a long, then convert it to decimal
            {
                value = Convert.ToDecimal((long)source);
            }
            else if (source is double) // If the value is a double, then convert it to decimal
            {
                // Convert.ToDecimal throws OverflowException for doubles outside the decimal
                // range, and for NaN or infinity.
                value = Convert.ToDecimal((double)source);
            }
            else if (source == null)
            {
                value = null;
            }
            else
            {
                throw new ArgumentException($"Expected types are 'Double', 'Int64' or 'String' but '{source.GetType().Name}' occurred");
            }

            // Second, convert the decimal value to the QAC format
            return ConvertValueToQACFormat(value, isDestinationCustomField);
        }
    }
}
