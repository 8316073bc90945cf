/*
 * Entry point for resynchronizing one connection. SyncId queues a single update carrying the QAC
 * id, and Resynchronize starts a background task that runs either the Jira-sourced or the
 * QAC-sourced resynchronizer. Each task opens its own service scope, gives the scoped request
 * context default values and resolves the resynchronizer from that scope, so its services are not
 * shared with the caller. Resynchronize returns as soon as the task is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using evsaRio.Contracts;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.Contracts.Queue;
using evsaRio.Models;
using evsaRio.Models.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;

namespace evsaRio.InitialSynchronization
{
	public class Resynchronizer : IResynchronizer
	{
		private readonly IScopeSupportProvider _scopeSupportProvider;
		private readonly IConnectLogManager _logManager;
		private readonly IProcessingInfoHolder _processingInfoHolder;

		public Resynchronizer(
			IScopeSupportProvider scopeSupportProvider,
			IConnectLogManager logManager,
			IProcessingInfoHolder processingInfoHolder)
		{
			_scopeSupportProvider = scopeSupportProvider;
			_logManager = logManager;
			_processingInfoHolder = processingInfoHolder;
		}

		public void SyncId(Connect connect, IntegrationLink integrationLink)
		{
			// An InternalEntityCode that does not parse as an EntityCode name falls back to
			// Defect.
			if (!Enum.TryParse(connect.InternalEntityCode, out ZALNETIA.Common.Constants.EntityCode entityCode))
			{
				entityCode = ZALNETIA.Common.Constants.EntityCode.Defect;
			}
			var item = ProcessingInfo.CreateFromQACEntity(entityCode, connect.ProjectId, integrationLink.InternalId, connect.ExternalProject, integrationLink.ForeignId, "Update", Guid.Empty);
			// ChangedFields is created if null so "qac_id" can be written, overwriting any earlier
			// value; for example, it becomes "57" for InternalId 57.
			if (item.ChangedFields == null)
			{
				item.ChangedFields = new Dictionary<string, object>();
			}
			item.ChangedFields["qac_id"] = integrationLink.InternalId.ToString();
			_processingInfoHolder.Enqueue(connect.Id.ToString(), item);
		}

		public void Resynchronize(Connect connect, DirectionEnum direction)
		{
			var cancelTokenSource = new System.Threading.CancellationTokenSource();
			// One sync id names the run in the logs and in the queued items. The two conditions
			// below require different direction values, so a call starts at most one task; for
			// example, a JiraToQac connection with FromDev starts none.
			var syncId = Guid.NewGuid();
			if (connect.ConnectDirection != ZALNETIA.Common.Domain.Connector.Constants.ConnectDirectionEnum.QacToJira
			    && direction == DirectionEnum.ToDev)
			{
				// AttachedToParent ties the task to a parent task when this runs inside one;
				// otherwise it is a detached background task on the default scheduler.
				Task.Factory.StartNew(() =>
				{
					var logger = _logManager.GetConnectLogger($"Resynchronize from QAC. Synchronization Id: {syncId}", connect.Id);
					logger.Info("Starting to update QAComplete items synchronized by using Jira as a data source.");

					using (_scopeSupportProvider.GetScope())
					{
						// Roles and FKId are defaulted only when null, and UserId is always reset
						// to 0 before the resynchronizer runs.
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

						var resynchronizer = _scopeSupportProvider.GetInstance<IJiraConnectResynchronizer>();
						resynchronizer.Resynchronize(connect, syncId, cancelTokenSource.Token);
					}
				}, cancelTokenSource.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
			}

			if (connect.ConnectDirection != ZALNETIA.Common.Domain.Connector.Constants.ConnectDirectionEnum.JiraToQac
			    && direction == DirectionEnum.FromDev)
			{
				Task.Factory.StartNew(() =>
				{
					using (_scopeSupportProvider.GetScope())
					{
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

						var logger = _logManager.GetConnectLogger($"Resynchronize from Jira. Synchronization Id: {syncId}", connect.Id);
						logger.Info("Starting to update Jira issues synchronized earlier by using QAComplete as a data source.");

						// The entity type must implement the three interfaces checked below before
						// it closes the generic resynchronizer interface. A failure is logged and
						// ends the task without starting a run.
						var typedSynchronizerType = typeof(IQACConnectResynchronnizer<>);
						var entityType = connect.EntityCode.GetEntityType();

						var entityTypeInterfaces = entityType.GetInterfaces();
						if (!entityTypeInterfaces.Contains(typeof(IEntity)) ||
						    !entityTypeInterfaces.Contains(typeof(IIdentifiableEntity<int>)) ||
						    !entityTypeInterfaces.Contains(typeof(ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity)))
						{
							logger.Error("Could not get entity type for entity: {0}", connect.EntityCode);
							return;
						}

						var synchronizerTypeForEntity = typedSynchronizerType.MakeGenericType(entityType);

						// Anything resolved that is not an IConnectResynchronizer is treated as
						// missing.
						var resynchronizerInstance = _scopeSupportProvider.TryGetInstance(synchronizerTypeForEntity) as IConnectResynchronizer;
						if (resynchronizerInstance == null)
						{
							logger.Error("Could not get instance of {0} for entity {1}", synchronizerTypeForEntity.Name, connect.EntityCode);
							return;
						}

						resynchronizerInstance.Resynchronize(connect, syncId, cancelTokenSource.Token);
					}
				}, cancelTokenSource.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
			}
		}
	}
}
