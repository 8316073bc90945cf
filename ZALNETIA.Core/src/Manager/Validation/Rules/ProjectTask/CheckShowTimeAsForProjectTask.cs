using System;
using System.Linq;

namespace ZALNETIA.Core.Manager.Validation.Rules.ProjectTask
{
    /// <summary>
    /// ShowTimeAs tells how the task's time shows on a calendar; when set it must be one of the
    /// calendar states (compared without regard to case).
    /// </summary>
    public class CheckShowTimeAsForProjectTask : ValidationsBase<ZALNETIA.Common.Domain.ProjectTask>
    {
        public static readonly string[] AllowedValues = { "Free", "Tentative", "Busy", "Out of Office" };

        public override void Check(ZALNETIA.Common.Domain.ProjectTask newEntity, ZALNETIA.Common.Domain.ProjectTask oldEntity)
        {
            if (newEntity == null) return;
            if (oldEntity != null && newEntity.ShowTimeAs == oldEntity.ShowTimeAs) return;
            if (string.IsNullOrWhiteSpace(newEntity.ShowTimeAs)) return;

            if (!AllowedValues.Any(v => string.Equals(v, newEntity.ShowTimeAs.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                throw new Exception(string.Format("Invalid Show Time As value ('{0}'), please try again.", newEntity.ShowTimeAs));
            }
        }
    }
}
