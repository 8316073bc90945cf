/*
 * Contract that loads per-user, per-project alert views for an app code and alert title.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain.Views;

namespace BatchJobs.Common.Interfaces
{
	public interface IAlertsLoader
	{
		List<ViewAlertsByUserProj> GetAlerts(string appCode, string alertTitle);
	}
}
