/*
 * Exposes the counts of project plans and project plan tasks linked to an object.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasNbrProjectPlans
    {
        int NbrProjectPlans { get; set; }

        int NbrProjectPlanTasks { get; set; }
    }
}
