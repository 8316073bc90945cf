/*
 * Handles the webhook raised when an instance's settings change. Post traces the instance id and,
 * if it parses as a Guid, starts ProcessRequestForInstance on a background task without waiting.
 * The caller therefore gets a response before processing finishes. The background method runs the
 * change through ISettingsChangeHelper inside its own scope.
 */
using System;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO;

namespace evsaRio.WebHooks
{
    public class InstanceSettingsChangedService : SecureRequestServiceBase
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogger _logger;


        public InstanceSettingsChangedService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IScopeSupportProvider scopeSupportProvider,
            ILogManager logManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _scopeSupportProvider = scopeSupportProvider;
            _logger = logManager.GetLogger("Instance settings changed webhook.");
        }

        public void Post(InstanceSettingsChangedRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _logger.Trace("Instance {0} changed settings", request.InstanceId);
                // A malformed instance id is traced but otherwise ignored, and the request
                // completes normally.
                if (Guid.TryParse(request.InstanceId, out var instanceGuid))
                {
                    //run async
                    Task.Factory.StartNew(() => ProcessRequestForInstance(instanceGuid),
                        TaskCreationOptions.PreferFairness);
                }
            });
        }

        private void ProcessRequestForInstance(Guid instanceId)
        {
            try
            {
                // This runs off the request thread, so it opens its own scope and resolves the
                // helper from it; the scope ends with the block.
                using (_scopeSupportProvider.GetScope())
                {
                    var settingsChangeHelper = _scopeSupportProvider.GetInstance<ISettingsChangeHelper>();
                    settingsChangeHelper.InstanceSettingsChangeProcess(instanceId);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is swallowed, and nothing waits on
                // this task.
                _logger.Error("Error while update instance, message {0}", ex.Message);
            }
        }
    }
}
