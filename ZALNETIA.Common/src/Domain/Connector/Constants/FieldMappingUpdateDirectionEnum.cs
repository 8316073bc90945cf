/*
 * Direction updates take for a mapped field, or DoNotApply. Values run from 0 to 2.
 */
namespace ZALNETIA.Common.Domain.Connector.Constants
{
    public enum FieldMappingUpdateDirectionEnum
    {
        QacToJira,

        JiraToQac,

        DoNotApply
    }
}
