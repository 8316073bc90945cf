/*
 * Contract for one field converter: ForType names the ConvertableFieldType it serves, and two
 * untyped methods convert a value in either direction. Each method is told whether the source and
 * destination fields are custom.
 */
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;

namespace evsaRio.Contracts.FieldConverters
{
    public interface IFieldConverter
    {
        ConvertableFieldType ForType { get; }
        object ConvertQacToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField);
        object ConvertJiraToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField);
    }
}
