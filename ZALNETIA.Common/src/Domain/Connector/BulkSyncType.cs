/*
 * Kind of bulk synchronization run. None is 0, the default value of an unset field.
 */
namespace ZALNETIA.Common.Domain.Connector
{
    public enum BulkSyncType
    {
        None,

        InitialSync,

        MappingUpdatedSync,

        ReSync
    }
}
