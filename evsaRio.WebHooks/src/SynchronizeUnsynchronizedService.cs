/*
 * Starts synchronization work for a connect on request. The post for
 * SynchronizeUnsynchronizedRequest launches one background synchronization for each direction that
 * the connect's ConnectDirection allows, and returns without waiting. The add-item and update-item
 * posts pick a QAC or Jira adapter from StateSource and call it on the request thread. Every post
 * first checks that ConnectId is a Guid and loads the connect, throwing ArgumentException when
 * either step fails.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.WebHooks.DTO;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;

namespace evsaRio.WebHooks
{
    public class SynchronizeUnsynchronizedService : SecureRequestServiceBase
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly IConnectManager _connectManager;
        private readonly ILogger _logger;

        public SynchronizeUnsynchronizedService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IScopeSupportProvider scopeSupportProvider,
            IConnectManager connectManager,
            IConnectLogManager logManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _connectManager = connectManager;
            _logger = logManager.GetLogger("SynchronizeUnsynchronizedService");
        }

        public void Post(SynchronizeUnsynchronizedRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _logger.Trace("Synchronize Unsynchronized");
                Guid connectId;
                // A malformed id is rejected here instead of throwing FormatException, and the raw
                // id text is passed as the exception's parameter name.
                if (!Guid.TryParse(request.ConnectId, out connectId))
                {
                    throw new ArgumentException("Connect Id can't be converted to Guid.", request.ConnectId);
                }
                // The lookup uses the parsed Guid, and a missing connect throws with that id in
                // the message.
                var connect = _connectManager.Get(connectId);
                if (connect == null)
                {
                    throw new ArgumentException(string.Format("Connect with id {0} not found.", connectId), request.ConnectId);
                }
                // Taken once so that both directions use the same end point for this run; with
                // Both, the QAC and Jira passes get an identical finishDTOffset.
                var finishDTOffset = DateTimeOffset.Now;
                // One token source is shared by both tasks, and nothing in this method cancels it.
                var cancelTokenSource = new CancellationTokenSource();
                // QacToJira and Both start the QAC adapter, and JiraToQac and Both start the Jira
                // adapter. With Both, two tasks run in parallel; any other value starts none.
                if (connect.ConnectDirection == ConnectDirectionEnum.QacToJira ||
                    connect.ConnectDirection == ConnectDirectionEnum.Both)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // Each task opens its own scope and resolves its adapter inside it, and
                        // the scope is disposed when that task's synchronization returns.
                        using (_scopeSupportProvider.GetScope())
                        {
                            var synchronizerAdapter =
                                _scopeSupportProvider.GetInstance<IQACInitialConnectSynchronizerAdapter>();
                            // The first argument is null and the third false for this full-connect
                            // run, and the Jira adapter below gets the same values.
                            synchronizerAdapter.SynchronizeConnection(null, finishDTOffset, false, connect, cancelTokenSource.Token);
                        }
                    }, cancelTokenSource.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
                }
                if (connect.ConnectDirection == ConnectDirectionEnum.JiraToQac ||
                    connect.ConnectDirection == ConnectDirectionEnum.Both)
                {
                    // Started as a separate task on the default scheduler, and the request does
                    // not wait for it.
                    Task.Factory.StartNew(() =>
                    {
                        using (_scopeSupportProvider.GetScope())
                        {
                            var synchronizerAdapter =
                                _scopeSupportProvider.GetInstance<IJiraInitialConnectSynchronizerAdapter>();
                            synchronizerAdapter.SynchronizeConnection(null, finishDTOffset, false, connect, cancelTokenSource.Token);
                        }
                    }, cancelTokenSource.Token, TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
                }
            });
        }

        public void Post(AddItemRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _logger.Trace("Synchronize Item");
                Guid connectId;
                if (!Guid.TryParse(request.ConnectId, out connectId))
                {
                    throw new ArgumentException("Connect Id can't be converted to Guid.", request.ConnectId);
                }
                var connect = _connectManager.Get(connectId);
                if (connect == null)
                {
                    throw new ArgumentException(string.Format("Connect with id {0} not found.", connectId),
                        request.ConnectId);
                }

                // The token source is created per call and passed straight to the adapter.
                var cancelTokenSource = new CancellationTokenSource();
                // StateSource is matched after ToLower, so "Jira" and "JIRA" both pick the Jira
                // adapter; unknown values throw, and a null StateSource fails at ToLower.
                switch (request.StateSource.ToLower())
                {
                    case "qacomplete":
                    {
                        // Resolved from the provider directly, without opening a new scope, and
                        // run synchronously, so the request returns only after the item is added.
                        var synchronizerAdapter =
                            _scopeSupportProvider.GetInstance<IQACInitialConnectSynchronizerAdapter>();
                        // r.Key names the item, and r.DropOldLink is passed to the adapter
                        // unchanged.
                        synchronizerAdapter.AddItemToSynchronization(connect, r.Key, r.DropOldLink,
                            cancelTokenSource.Token);
                        break;
                    }
                    case "jira":
                    {
                        var synchronizerAdapter =
                            _scopeSupportProvider.GetInstance<IJiraInitialConnectSynchronizerAdapter>();
                        synchronizerAdapter.AddItemToSynchronization(connect, r.Key, r.DropOldLink,
                            cancelTokenSource.Token);
                        break;
                    }
                    default:
                        throw new ArgumentException("State Source is unknown.");
                }
            });
        }

        public void Post(UpdateItemRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _logger.Trace("Synchronize Item");
                Guid connectId;
                if (!Guid.TryParse(request.ConnectId, out connectId))
                {
                    throw new ArgumentException("Connect Id can't be converted to Guid.", request.ConnectId);
                }
                var connect = _connectManager.Get(connectId);
                if (connect == null)
                {
                    throw new ArgumentException(string.Format("Connect with id {0} not found.", connectId),
                        request.ConnectId);
                }

                var cancelTokenSource = new CancellationTokenSource();
                // The same StateSource rules apply as in the add-item post.
                switch (request.StateSource.ToLower())
                {
                    case "qacomplete":
                    {
                        var synchronizerAdapter =
                            _scopeSupportProvider.GetInstance<IQACInitialConnectSynchronizerAdapter>();
                        // Unlike the add path, no DropOldLink flag is involved; only the connect,
                        // the key and the token are passed.
                        synchronizerAdapter.UpdateItem(connect, r.Key, cancelTokenSource.Token);
                        break;
                    }
                    case "jira":
                    {
                        var synchronizerAdapter =
                            _scopeSupportProvider.GetInstance<IJiraInitialConnectSynchronizerAdapter>();
                        synchronizerAdapter.UpdateItem(connect, r.Key, cancelTokenSource.Token);
                        break;
                    }
                    default:
                        throw new ArgumentException("State Source is unknown.");
                }
            });
        }
    }
}
