/*
 * Purges old DbLogs rows through the repository in chunks of 1000 until a call removes none, a
 * call throws, or cancellation is seen, then logs the running total.
 */
using System;
using System.Threading;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Core.Contracts.Repository;

namespace BatchJobs.RemoveOldData
{
	public class OldDbLogsRemover
	{
		private const int RowsToDelete = 1000;

		private readonly INLogger _logger;
		private readonly IDbLogRepository _dbLogRepository;

		public OldDbLogsRemover(INLogger logger,
			IDbLogRepository dbLogRepository)
		{
			_logger = logger;
			_dbLogRepository = dbLogRepository;
		}

		/// <summary>
		/// rowsDeleted starts at 1 only so the loop is entered, and a final call returning 0 ends
		/// it. Cancellation is checked between chunks, so an in-flight chunk always finishes, and
		/// exceptions are logged rather than rethrown.
		/// </summary>
		public void RemoveOldData(CancellationToken cancellationToken, int OlderThanInDays)
		{
			_logger.LogDebug("Removing the DbLogs items that were created {0} day(s) ago and earlier.", OlderThanInDays);
			int i = 0;
			var rowsDeleted = 1;
			while (rowsDeleted > 0)
			{
				_logger.LogDebug("Removing {0} items from the DbLogs table.", RowsToDelete);
				try
				{
					rowsDeleted = _dbLogRepository.RemoveOldDbLogs(OlderThanInDays, RowsToDelete);
				}
				catch (Exception ex)
				{
					_logger.LogDebug("An error occurred while removing the DbLogs item.");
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
