/*
 * Routes a change event to the data provider registered for the entity type named by its
 * EntityCode, building IQACEntityDataProvider<T> at run time and calling it through the
 * non-generic IQACEntityDataProvider interface. A provider that cannot be resolved and any
 * exception thrown while applying are both logged, and integrationLinkId is then Guid.Empty.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Extensions;
using evsaRio.Contracts;
using evsaRio.Contracts.DataProviderAdapters;
using evsaRio.Models;
using System;
using System.Threading;

namespace evsaRio.DataProviderAdapters
{
    public class QACDataProviderAdapter : IQACDataProviderAdapter
    {

        #region fields and constructor

        private readonly ILogger _logger;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectLogManager _logManager;

        public QACDataProviderAdapter(IScopeSupportProvider scopeSupportProvider, IConnectLogManager logManager)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logManager = logManager;
            _logger = _logManager.GetLogger("QAC Data Provider Adapter");
        }

        #endregion

        #region ApplyChangesToQAC

        public void ApplyChanges(Connect connect, ProcessingInfo processingInfo, out Guid integrationLinkId, CancellationToken cancellationToken)
        {
            var connectLogger = _logManager.GetConnectLogger();

            try
            {
                //resolve type
                var generic = typeof(IQACEntityDataProvider<>);
                var entityType = processingInfo.EntityCode.GetEntityType();
                // For an entity type T this builds the closed interface type
                // IQACEntityDataProvider<T> used as the lookup key.
                var dependency = generic.MakeGenericType(entityType);
                // The as-cast turns both a null result and an instance lacking the non-generic
                // interface into null, which takes the error branch below.
                var qacDataProvider = _scopeSupportProvider.TryGetInstance(dependency) as IQACEntityDataProvider;
                if (qacDataProvider != null)
                {
                    qacDataProvider.ApplyChanges(connect, processingInfo, out integrationLinkId);
                }
                else
                {
                    _logger.Error("Could not get QAC Entity Data Provider Adapter for entity type '{0}'", entityType.Name);
                    integrationLinkId = Guid.Empty;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so callers see only the Guid.Empty
                // result.
                connectLogger.Error(e, "An error occurred when saving {0} with the ID {1} to QAComplete.",
                    processingInfo.EntityCode, processingInfo.EntityId);
                integrationLinkId = Guid.Empty;
            }
        }
        #endregion
    }
}
