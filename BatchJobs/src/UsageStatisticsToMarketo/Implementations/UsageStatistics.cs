/*
 * Runs the daily sync steps that move usage statistics into Marketo. Each Process method picks a
 * date window from today, reads leads through IQacManager and hands them to IMarketoManager.
 * processAll widens the window to everything from a fixed early date, or to all leads.
 */
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using ZALNETIA.Common.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations
{
	public class UsageStatistics : IUsageStatistics
	{
		private readonly INLogger _logger;

		private readonly IQacManager _qacManager;
		private readonly IMarketoManager _marketoManager;

		public UsageStatistics(IQacManager qacManager, IMarketoManager marketoManager, INLogger logger)
		{
			_logger = logger;

			_qacManager = qacManager;
			_marketoManager = marketoManager;
		}

		/// <summary>
		/// Without processAll it covers only leads with usage from yesterday up to today.
		/// </summary>
		public void ProcessMissedLeads(bool processAll = false)
		{
			_logger.LogDebug("ProcessMissedLeads {0}", processAll ? "For All Period" : "For Yesterday only");

			DateTime start = DateTime.Today.AddDays(-1);
			DateTime end = DateTime.Today;

			var leads = processAll ? _qacManager.GetLeads() : _qacManager.GetUsageByPeriod(start, end);

			_marketoManager.AddMissedLeads(leads);

			_logger.LogInfo("{0} missed leads were processed", leads.Count());
		}

		public void ProcessTrialActivations(bool processAll = false)
		{
			_logger.LogDebug("ProcessTrialActivations {0}", processAll ? "For All Period" : "For Yesterday only");

			DateTime start = processAll ? new DateTime(2000, 1, 1) : DateTime.Today.AddDays(-1);
			DateTime end = DateTime.Today;

			var leads = _qacManager.GetTrialActivationsByPeriod(start, end);

			_marketoManager.UpdateTrialActivations(leads);

			_logger.LogInfo("{0} trial activations were processed", leads.Count());
		}

		public void ProcessLifetimeUsages(bool processAll = false)
		{
			_logger.LogDebug("ProcessLifetimeUsages {0}", processAll ? "For All Period" : "For Yesterday only");

			var start = processAll ? new DateTime(2000, 1, 1) : DateTime.Today.AddDays(-1);
			var end = DateTime.Today;

			List<Lead> result = _qacManager.GetUsageByPeriod(start, end).ToList();

			// In a full run, the usage count over the whole period becomes the absolute lifetime
			// count. Leads with no usage are added with a count of 0, and then all values are
			// replaced. In a daily run, yesterday's counts are added to the stored totals instead.
			if (processAll)
			{
				foreach (Lead lead in result)
				{
					// For example, a lead with 12 uses over the whole period ends with
					// LifetimeUsageCount 12 and no recent count.
					lead.LifetimeUsageCount = lead.RecentUsageCount;
					lead.RecentUsageCount = null;
				}

				var leads = _qacManager.GetLeads();

				if (leads != null)
				{
					foreach (var lead in leads)
					{
						if (!result.Any(x => x.Email == lead.Email))
						{
							_logger.LogDebug("Lead '{0}' does not have usage. Set usage count to 0.", lead.Email);

							lead.LifetimeUsageCount = 0;
							result.Add(lead);
						}
					}
				}

				_marketoManager.UpdateLifetimeUsage(result);
			}
			else
			{
				_marketoManager.IncrementLifetimeUsage(result);
			}

			_logger.LogInfo("{0} lifetime usages were processed", result.Count);
		}

		public void ProcessRecentUsages(bool processAll = false)
		{
			_logger.LogDebug("ProcessRecentUsages {0}", processAll ? "For All Leads" : "For Active Leads only");

			// The window for recent usage is the last 30 days.
			var start = DateTime.Today.AddDays(-30);
			var end = DateTime.Today;

			List<Lead> result = _qacManager.GetUsageByPeriod(start, end).ToList();

			// These leads had usage on the day that has just left the window, 30 to 31 days ago.
			// If a lead has no usage inside the window, its count is reset to 0. With processAll,
			// every lead outside the window is reset.
			start = DateTime.Today.AddDays(-31);
			end = DateTime.Today.AddDays(-30);
			var leads = processAll ? _qacManager.GetLeads() : _qacManager.GetUsageByPeriod(start, end);

			if (leads != null)
			{
				foreach (var lead in leads)
				{
					if (!result.Any(x => x.Email == lead.Email))
					{
						_logger.LogDebug("Lead '{0}' stopped using QAC 30 days ago. Set usage count to 0.", lead.Email);

						lead.RecentUsageCount = 0;
						result.Add(lead);
					}
				}
			}

			_marketoManager.UpdateRecentUsage(result);

			_logger.LogInfo("{0} recent usages were processed", result.Count);
		}
	}
}
