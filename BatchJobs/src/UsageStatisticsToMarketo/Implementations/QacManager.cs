/*
 * Reads leads, usage and trial activations from the Marketo repository for the usage batch job.
 * Every query is bounded by a subscription-from date fixed at construction. The includeFinished
 * flag, also fixed at construction, chooses between the repository's plain query and its
 * WithFinished variant. All three methods follow the same pattern and only pass their period
 * through.
 */
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using ZALNETIA.Common.Domain;
using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Repository;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations
{
	public class QacManager : IQacManager
	{
		private readonly IMarketoRepository _marketoRepository;
		private readonly INLogger _logger;
		/// <summary>
		/// A lower bound on subscriptions, applied to every repository query in addition to the
		/// start and end of each period.
		/// </summary>
		private readonly DateTime _subscriptionFromDate;
		private readonly bool _includeFinished;

		public QacManager(IMarketoRepository marketoRepository, INLogger logger, bool includeFinished = false, DateTime subscriptionFromDate = default(DateTime))
		{
			_logger = logger;
			// default(DateTime) means the caller gave no date. In that case a fixed early fallback
			// date is used, so no subscription is filtered out in practice.
			_subscriptionFromDate = subscriptionFromDate == default(DateTime) ? new DateTime(2000, 1, 1) : subscriptionFromDate;
			_includeFinished = includeFinished;
			_marketoRepository = marketoRepository;
		}

		public IEnumerable<Lead> GetTrialActivationsByPeriod(DateTime start, DateTime end)
		{
			_logger.LogDebug("Get TrialActivations By Period from '{0}' to '{1}'", start, end);

			// Calls the WithFinished query only when the flag is set; otherwise it calls the plain
			// query.
			if (_includeFinished)
			{
				return _marketoRepository.GetTrialActivationsByPeriodWithFinished(_subscriptionFromDate, start, end);
			}

			return _marketoRepository.GetTrialActivationsByPeriod(_subscriptionFromDate, start, end);
		}

		public IEnumerable<Lead> GetUsageByPeriod(DateTime start, DateTime end)
		{
			_logger.LogDebug("Get Usage By Period from '{0}' to '{1}'", start, end);

			if (_includeFinished)
			{
				return _marketoRepository.GetUsageByPeriodWithFinished(_subscriptionFromDate, start, end);
			}

			return _marketoRepository.GetUsageByPeriod(_subscriptionFromDate, start, end);
		}

		public IEnumerable<Lead> GetLeads()
		{
			_logger.LogDebug("Get Leads");

			if (_includeFinished)
			{
				return _marketoRepository.GetLeadsWithFinished(_subscriptionFromDate);
			}

			return _marketoRepository.GetLeads(_subscriptionFromDate);
		}
	}
}
