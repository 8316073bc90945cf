using System;

namespace ZALNETIA.Common
{
	public static class PlanningValuesHelper
	{
		/// <summary>
		/// Returns a whole percentage. Example: actHrs 4, estHrs 10, estHrsRemaining 3 gives 100 *
		/// (1 - 3/10) = 70.
		/// </summary>
		public static int CalcPctCompleteByEstHrsRemaining(decimal actHrs, decimal estHrs, decimal estHrsRemaining)
		{
			//if est hours remaining is 0, assume that work is complete (100% done).
			//if no Est Hrs Rem, and there are Act Hrs, it is complete
			if (estHrsRemaining == 0)
			{
				return 100;
			}
			//if est. hrs remaining and Act Hrs are 0, then there is no work done
			if (estHrsRemaining + actHrs == 0)
			{
				return 0;
			}
			// When the work fits inside the estimate, progress is measured against the estimate;
			// otherwise against remaining plus actual, e.g. act 8, rem 4 gives 67.
			if (estHrs != 0 && estHrsRemaining + actHrs <= estHrs)
			{
				return Convert.ToInt32(Math.Round(100 * (1 - (estHrsRemaining/estHrs))));
			}
			return Convert.ToInt32(Math.Round(100 * (1 - (estHrsRemaining / (estHrsRemaining + actHrs)))));
		}

		public static decimal CalcEstHrsRemainingByPctComplete(decimal actHrs, decimal estHrs, int pctComplete)
		{
			// If actual hours still fit within the estimate's unfinished share, remaining is that
			// share: est 10 at 30% gives 7.
			if (actHrs * 100 <= estHrs * (100 - pctComplete))
			{
				return estHrs * (100 - pctComplete) / 100;
			}

			if (pctComplete != 0)
			{
				// Scales actual hours up to the percent complete: act 6 at 40% gives 9 remaining.
				return (actHrs * (100 - pctComplete)) / pctComplete;
			}

			// At 0% with actual hours already past the estimate, remaining is 99% of actual hours,
			// which keeps it above zero.
			return (actHrs * 99) / 100;
		}

	}
}
