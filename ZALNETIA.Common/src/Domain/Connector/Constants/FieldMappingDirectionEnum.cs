/*
 * Direction in which a mapped field flows, numbered 0 to 2 in declaration order.
 */
namespace ZALNETIA.Common.Domain.Connector.Constants
{
    public enum FieldMappingDirectionEnum
    {
        QacToJira,

        JiraToQac,

        Both
    }
}
