/*
 * Stores and returns one user's on/off choice for connector error notifications. Get reads the
 * preference and Post saves it, each inside the base class's ExecuteRequest wrapper. Both key the
 * preference by the department and user taken from the request context, never from the request
 * body.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.NotificationSettings;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// Only the preference manager and request context are kept; the other dependencies go straight
    /// to SecureRequestServiceBase.
    /// </summary>
    public class ConnectorErrorNotificationsSettingsService : SecureRequestServiceBase
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;

        public ConnectorErrorNotificationsSettingsService(ISecurityByRequestProvider securityByRequestProvider, IPreferenceManager preferenceManager,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
        }

        /// <summary>
        /// Value is whatever the preference manager returns for the context's DeptId and UserId
        /// pair.
        /// </summary>
        public IsConnectorErrorNotificationsEnabledResponse Get(IsConnectorErrorNotificationsEnabledRequest request)
        {
            return ExecuteRequest(request, r =>
           new IsConnectorErrorNotificationsEnabledResponse()
           {
               Value = _preferenceManager.GetConnectorErrorNotificationsEnabled(_requestContext.DeptId, _requestContext.UserId)
           });
        }

        /// <summary>
        /// Only request.Value comes from the caller; the rest of the key comes from the context,
        /// and nothing is returned.
        /// </summary>
        public void Post(IsConnectorErrorNotificationsEnabledPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                _preferenceManager.SaveConnectorErrorNotificationsEnabled(request.Value, _requestContext.DeptId, _requestContext.UserId);
            });
        }
    }
}
