/*
 * Role of a link in a one-to-many connection. None is 0, the default value.
 */
namespace ZALNETIA.Common.Domain.Connector
{
    public enum ConnectOneToManyStatus
    {
        None = 0,

        Primary = 1,

        Secondary = 2,
    }
}
