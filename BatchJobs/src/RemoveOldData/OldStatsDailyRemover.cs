/*
 * Trims old StatsDaily rows in chunks of 50000 through the repository, pausing five seconds
 * between chunks, and stops on an empty chunk, an exception, or cancellation.
 */
using System;
using System.Threading;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Core.Contracts.Repository;

namespace BatchJobs.RemoveOldData
{

    public class OldStatsDailyRemover
	{
		private const int RowsToDelete = 50000;
		private const int TimeToWaitInSeconds = 5;

		private readonly INLogger _logger;
		private readonly IStatsDailyRepository _statsDailyRepository;

		public OldStatsDailyRemover(INLogger logger,
			IStatsDailyRepository statsDailyRepository)
		{
			_logger = logger;
			_statsDailyRepository = statsDailyRepository;
		}

		public void RemoveOldData(CancellationToken cancellationToken, int OlderThanInDays)
		{
			_logger.LogDebug("Removing the StatsDaily items that were created {0} day(s) ago and earlier.", OlderThanInDays);
			int i = 0;
			var rowsDeleted = 1;
			while (rowsDeleted > 0)
			{
				_logger.LogDebug("Removing {0} items from the StatsDaily table.", RowsToDelete);
				try
				{
					rowsDeleted = _statsDailyRepository.RemoveOldStatsDaily(OlderThanInDays, RowsToDelete);
				}
				catch (Exception ex)
				{
					_logger.LogDebug("An error occurred while removing the StatsDaily item.");
					_logger.LogError(ex);
					break;
				}

				i += rowsDeleted;

				if (cancellationToken.IsCancellationRequested)
				{
					_logger.LogDebug("The operation was stopped by the user or due to a timeout.");
					break;
				}

				// The pause follows every chunk, including the final empty one: with 120000 old
				// rows the calls return 50000, 50000, 20000 and 0, giving four waits, about 20
				// seconds, before the loop ends.
				_logger.LogDebug("Wait for {0} seconds.", TimeToWaitInSeconds);
				// WaitOne returns true as soon as the token is cancelled, so cancellation cuts the
				// pause short instead of waiting out the full 5000 ms.
				if (cancellationToken.WaitHandle.WaitOne(TimeToWaitInSeconds * 1000))
				{
					_logger.LogDebug("The operation was stopped by the user or due to a timeout.");
					break;
				}
			}

			_logger.LogDebug("{0} items have been removed.", i);
		}
	}
}
