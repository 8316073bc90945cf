/*
 * Picks the QAC-to-Jira initial synchronizer typed to the connection's entity and forwards each
 * public call to it. Every public method builds a fresh instance through
 * CreateTypedSynchronizerInstance and calls it with a null-conditional call. When no suitable
 * synchronizer exists, the call does nothing and SynchronizeConnection returns null.
 */
using System;
using System.Linq;
using System.Threading;
using evsaRio.Contracts.InitialSynchronization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;

namespace evsaRio.InitialSynchronization
{
	public class QACInitialConnectSynchronizerAdapter : IQACInitialConnectSynchronizerAdapter
	{
		private readonly IScopeSupportProvider _scopeSupportProvider;

		private readonly ILogger _logger;

		public QACInitialConnectSynchronizerAdapter(
			ILogManager logManager,
			IScopeSupportProvider scopeSupportProvider)
		{
			_scopeSupportProvider = scopeSupportProvider;
			_logger = logManager.GetLogger("Initial QacToJira synchronizer adapter");
		}

		public DateTimeOffset? SynchronizeConnection(DateTimeOffset? start, DateTimeOffset finish, bool syncUpdated, Connect connect, CancellationToken cancellationToken)
		{
			var synchronizer = CreateTypedSynchronizerInstance(connect);

			return synchronizer?.Run(start, finish, syncUpdated, connect, cancellationToken);
		}

		public void AddItemToSynchronization(Connect connect, string id, bool dropOldLink, CancellationToken cancellationToken)
		{
			var synchronizer = CreateTypedSynchronizerInstance(connect);

			synchronizer?.AddItemToSynchronization(connect, id, dropOldLink, cancellationToken);
		}

		public void UpdateItem(Connect connect, string id, CancellationToken cancellationToken)
		{
			var synchronizer = CreateTypedSynchronizerInstance(connect);

			synchronizer?.UpdateItem(connect, id, cancellationToken);
		}

		private IInitialConnectSynchronizer CreateTypedSynchronizerInstance(Connect connect)
		{
			// The entity type from EntityCode must implement IEntity, IIdentifiableEntity<int> and
			// IProjectSpecificDomainEntity before it closes the open generic interface. A type
			// missing any one of them is logged and yields null.
			var typedSynchronizerType = typeof(IQacInitialConnectSynchronizer<>);
			var entityType = connect.EntityCode.GetEntityType();

			var entityTypeInterfaces = entityType.GetInterfaces();
			if (!entityTypeInterfaces.Contains(typeof(IEntity)) ||
				!entityTypeInterfaces.Contains(typeof(IIdentifiableEntity<int>)) ||
				!entityTypeInterfaces.Contains(typeof(IProjectSpecificDomainEntity)))
			{
				_logger.Error("Could not get entity type for entity: {0}. ConnectId: {1}", connect.EntityCode, connect.Id);
				return null;
			}

			var synchronizerTypeForEntity = typedSynchronizerType.MakeGenericType(entityType);

			var synchronizerInstance = _scopeSupportProvider.TryGetInstance(synchronizerTypeForEntity);

			// The request context gets defaults before the synchronizer is returned: Roles and
			// FKId only when null, and UserId always set to 0.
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

			var typedSynchronizer = synchronizerInstance as IInitialConnectSynchronizer;
			// A resolution result that is null or not an IInitialConnectSynchronizer is logged
			// with the closed type's name, and null is returned.
			if (typedSynchronizer == null)
			{
				_logger.Error("Could not get instance of {0} for entity {1}. ConnectId: {2}", synchronizerTypeForEntity.Name, entityType.Name, connect.Id);
				return null;
			}

			return typedSynchronizer;
		}
	}
}
