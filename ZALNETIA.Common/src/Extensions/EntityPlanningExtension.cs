using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Extensions
{
	public static class EntityPlanningExtension
	{
		public static EntityPlanningStatus GetPlanningStatus(this IHasPlanning entity)
		{
			// A null entity gives Unknown rather than throwing.
			if (entity == null)
			{
				return EntityPlanningStatus.Unknown;
			}

			int pctComplete = entity.PctComplete;

			if (pctComplete <= 0)
			{
				return EntityPlanningStatus.Todo;
			}

			return pctComplete > 0 && pctComplete < 100
				? EntityPlanningStatus.InProgress
				: EntityPlanningStatus.Done;
		}
	}
}
