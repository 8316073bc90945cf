/*
 * Sort order with fixed values: Asc is 0, which is also the default, and Desc is 1.
 */
namespace ZALNETIA.Common.Domain
{
    public enum SortDirection
    {
        Asc = 0,

        Desc = 1
    }
}
