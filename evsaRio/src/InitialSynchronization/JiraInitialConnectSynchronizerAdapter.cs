/*
 * Runs the initial Jira-to-QAC synchronization for a connection through an
 * IJiraInitialConnectSynchronizer, first filling the scoped request context with service defaults.
 * Only SynchronizeConnection touches the context; AddItemToSynchronization and UpdateItem pass
 * straight through to the synchronizer.
 */
using System;
using System.Threading;
using evsaRio.Contracts.InitialSynchronization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;

namespace evsaRio.InitialSynchronization
{
	public class JiraInitialConnectSynchronizerAdapter : IJiraInitialConnectSynchronizerAdapter
	{
		private readonly IJiraInitialConnectSynchronizer _jiraInitialConnectSynchronizer;

		private readonly IScopeSupportProvider _scopeSupportProvider;

		private readonly ILogger _logger;

		public JiraInitialConnectSynchronizerAdapter(
			ILogManager logManager,
			IJiraInitialConnectSynchronizer jiraInitialConnectSynchronizer,
			IScopeSupportProvider scopeSupportProvider)
		{
			_jiraInitialConnectSynchronizer = jiraInitialConnectSynchronizer;
			_scopeSupportProvider = scopeSupportProvider;
			_logger = logManager.GetLogger("Initial JiraToQac synchronizer adapter");
		}

		public DateTimeOffset? SynchronizeConnection(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect, CancellationToken cancellationToken)
		{
			_logger.Trace("Jira issue type: {0}", connect.ExternalIssueType);

			// Roles and FKId get defaults only when null, so values set earlier in the scope are
			// kept, while UserId is forced to 0 on every call. The synchronizer then runs with
			// this context, and its return value is passed back unchanged.
			var requestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
			if (requestContext.Roles == null)
			{
				requestContext.Roles = new string[0];
			}
			if (requestContext.FKId == null)
			{
				requestContext.FKId = 0;
			}
			requestContext.UserId = 0;

			return _jiraInitialConnectSynchronizer.Run(start, finish, syncUpdated, connect, cancellationToken);
		}

		public void AddItemToSynchronization(Connect connect, string id, bool dropOldLink, CancellationToken cancellationToken)
		{
			_jiraInitialConnectSynchronizer.AddItemToSynchronization(connect, id, dropOldLink, cancellationToken);
		}

		public void UpdateItem(Connect connect, string id, CancellationToken cancellationToken)
		{
			_jiraInitialConnectSynchronizer.UpdateItem(connect, id, cancellationToken);
		}
	}
}
