/*
 * How a workflow treats a column. Values start at 1, so 0 matches no member.
 */
namespace ZALNETIA.Common.Domain
{
    public enum WorkflowColumnType
    {
        Required = 1,

        Optional = 2,

        Hidden = 3,

        Locked = 4,
    }
}
