/*
 * Kinds of change a bulk operation can apply, numbered from 0 in declaration order.
 */
namespace ZALNETIA.Common.Domain.BulkOperations
{
    public enum BulkOperationActions
    {
        Replace,

        Assign,

        Prefix,

        Postfix,
        Update,
        UpdateValue
    }
}
