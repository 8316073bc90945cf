/*
 * Handles webhook notices that a connect's settings changed or that the connect is about to be
 * deleted. Post parses the connect id, hands the work to a background task and returns at once,
 * while Delete does its removal on the request thread. Both the background path and the delete
 * path open their own dependency scope, resolve ISettingsChangeHelper from it, and log any
 * exception instead of rethrowing it. When a change yields sync tasks, they run on a further task,
 * Jira-to-QAC first and then QAC-to-Jira.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO;

namespace evsaRio.WebHooks
{
    public class ConnectSettingsChangedService : SecureRequestServiceBase
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private ILogger _logger;

        public ConnectSettingsChangedService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IScopeSupportProvider scopeSupportProvider,
            ILogManager logManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger("Connect settings changed webhook.");
        }

        public void Post(ConnectSettingsChangedRequest request)
        {
            ExecuteRequest(request,
                r =>
                {
                    _logger.Trace("Connect {0} changed settings.", request.ConnectId);
                    // An id that is not a Guid is only traced, and the request still completes
                    // without error.
                    if (Guid.TryParse(request.ConnectId, out var connId))
                    {
                        // run async
                        Task.Factory.StartNew(() => ProcessRequestForConnect(connId), TaskCreationOptions.PreferFairness);
                    }
                });
        }

        public void Delete(ConnectSettingsChangedRequest request)
        {
            ExecuteRequest(request,
                r =>
                {
                    _logger.Trace("Connect {0} is about to be deleted.", request.ConnectId);
                    // As in Post, an id that does not parse makes the call a no-op.
                    if (Guid.TryParse(request.ConnectId, out var connId))
                        DeleteConnect(connId);
                });
        }

        private void DeleteConnect(Guid connId)
        {
            try
            {
                // Services come from a fresh scope, so their lifetime ends with this block.
                using (_scopeSupportProvider.GetScope())
                {
                    var settingsChangeHelper = _scopeSupportProvider.GetInstance<ISettingsChangeHelper>();
                    settingsChangeHelper.RemoveConnectionSettings(connId);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception while removing connect, message: {0}", ex.Message);
            }
        }

        private void ProcessRequestForConnect(Guid connId)
        {
            try
            {
                using (_scopeSupportProvider.GetScope())
                {
                    var settingsChangeHelper = _scopeSupportProvider.GetInstance<ISettingsChangeHelper>();
                    var requestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();

                    // Gives the scoped context a user id of 0 for this background processing.
                    requestContext.UserId = 0;

                    var syncTasks = settingsChangeHelper.ConnectSettingsChangeProcess(connId);
                    // A null result ends processing with nothing scheduled.
                    if (syncTasks == null)
                    {
                        return;
                    }
                    var cancelTokenSource = new CancellationTokenSource();
                    // The task is created with AttachedToParent, the default scheduler and the
                    // token from this method's source. RunAllSyncTasks receives null, so each sync
                    // task is waited on without a token.
                    Task.Factory.StartNew(() => syncTasks.RunAllSyncTasks(null), cancelTokenSource.Token,
                        TaskCreationOptions.AttachedToParent, TaskScheduler.Default);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Exception while updating connect, message: {0}", ex.Message);
            }
        }
    }
}
