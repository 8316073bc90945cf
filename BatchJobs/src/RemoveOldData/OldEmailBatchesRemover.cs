/*
 * Deletes aged EmailBatches rows in repeated chunks of 10000 via the repository, stopping when a
 * chunk comes back empty, on any exception, or once the token is cancelled.
 */
using System;
using System.Threading;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Core.Contracts.Repository;

namespace BatchJobs.RemoveOldData
{
	public class OldEmailBatchesRemover
	{
		private const int RowsToDelete = 10000;

		private readonly INLogger _logger;
		private readonly IEmailBatchRepository _emailBatchRepository;

		public OldEmailBatchesRemover(INLogger logger,
			IEmailBatchRepository emailBatchRepository)
		{
			_logger = logger;
			_emailBatchRepository = emailBatchRepository;
		}

		public void RemoveOldData(CancellationToken cancellationToken, int OlderThanInDays)
		{
			_logger.LogDebug("Removing the EmailBatches items that were created {0} day(s) ago and earlier.", OlderThanInDays);
			// i accumulates the counts the repository reports, so the final log shows rows
			// actually removed rather than chunks times 10000.
			int i = 0;
			var rowsDeleted = 1;
			while (rowsDeleted > 0)
			{
				_logger.LogDebug("Removing {0} items from the EmailBatches table.", RowsToDelete);
				try
				{
					rowsDeleted = _emailBatchRepository.RemoveOldEmailBatches(OlderThanInDays, RowsToDelete);
				}
				catch (Exception ex)
				{
					_logger.LogDebug("An error occurred while removing the EmailBatches item.");
					_logger.LogError(ex);
					break;
				}

				i += rowsDeleted;

				if (cancellationToken.IsCancellationRequested)
				{
					_logger.LogDebug("The operation was stopped by the user or due to a timeout.");
					break;
				}
			}

			_logger.LogDebug("{0} items have been removed.", i);
		}
	}
}
