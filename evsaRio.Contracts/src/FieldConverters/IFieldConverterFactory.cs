/*
 * Hands out an IFieldConverter for a ConvertableFieldType and carries a settable JiraType string.
 */
using ZALNETIA.Common.Domain.Connector.Constants;

namespace evsaRio.Contracts.FieldConverters
{
    public interface IFieldConverterFactory
    {
        IFieldConverter GetConverter(ConvertableFieldType fieldType);
        string JiraType { get; set; }
    }
}
