/*
 * Planning states of an entity, with Unknown as the zero default.
 */
namespace ZALNETIA.Common.Constants
{
    public enum EntityPlanningStatus
    {
        Unknown = 0,
        Todo = 1,
        InProgress = 2,
        Done = 3
    }
}
