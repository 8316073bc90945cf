/*
 * Talks to a Jira Cloud add-on service over REST. It verifies an instance's link, fetches and
 * decrypts its auth info, and reads or posts connection info. Every call goes through
 * JiraCloudAddOnCall, which builds a fresh JSON client for the configured add-on URL and wraps any
 * failure in JiraServiceException. The connection-info methods need the ExternalInstance property
 * set first, and adds and updates share one locked path.
 */
using System;
using evsaRio.Jira.PluginClient;
using welnoVo.Webhooks.DTO.Requests;
using welnoVo.Webhooks.DTO.Responses;
using ZALNETIA.Common.Algorithms;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Jira.DTO.CloudAddOn;
using evsaRio.Models.Jira;
using welnoVo.Webhooks.DTO.Models;
using ServiceStack.ServiceClient.Web;
using ServiceStack.Text;

namespace evsaRio.Jira
{
    public class JiraCloudAddOnProvider : IJiraCloudAddOnProvider, IConnectionInfoDataProvider
    {
        #region Fields
        private readonly IJiraMapper _mapper;
        private readonly ILogger _logger;
        private readonly IConfigProvider _configProvider;
        private readonly IEncryptDecryptLibrary _encryptDecryptLibrary;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        #endregion

        #region Constructor
        public JiraCloudAddOnProvider(IJiraMapper mapper, ILogManager logManager, IConfigProvider configProvider,
            IEncryptDecryptLibrary encryptDecryptLibrary, IGlobalSettingsProvider globalSettingsProvider)
        {
            _mapper = mapper;
            _configProvider = configProvider;
            _encryptDecryptLibrary = encryptDecryptLibrary;
            _globalSettingsProvider = globalSettingsProvider;
            _logger = logManager.GetLogger("JiraCloudAddOnProvider");
        }
        #endregion

        #region VerifyAddOn
        public void VerifyAddOn(ExternalInstance externalInstance)
        {
            // The add-on reports whether it knows this URL and secret and whether the link is
            // active.
            var response = JiraCloudAddOnCall((client) =>
                client.Get(new VerifyAddOnRequestGet()
                {
                    BaseUrl = externalInstance.Url,
                    Secret = externalInstance.Secret
                }));

            // These checks run after JiraCloudAddOnCall returns, so their exceptions reach the
            // caller unwrapped; a missing link is reported before inactivity.
            if (!response.IsExist)
            {
                throw new JiraServiceException("No connection to Jira Cloud.");
            }

            if (!response.IsActive)
            {
                throw new JiraServiceException("The connection to Jira Cloud is inactive.");
            }
        }
        #endregion

        #region GetAuthInfo
        public AuthInfo GetAuthInfo(ExternalInstance externalInstance)
        {
            var authInfo = JiraCloudAddOnCall(client =>
            {
                var response = client.Get(new AuthInfoRequestGet
                {
                    BaseUrl = externalInstance.Url,
                    Secret = externalInstance.Secret
                });

                // The payload arrives as an AES-encrypted JSON string keyed with the instance
                // secret. A wrong secret or bad payload fails here, and JiraCloudAddOnCall wraps
                // it as a generic call failure.
                var payLoad = JsonSerializer.DeserializeFromString<AuthInfoResponsePayLoad>(_encryptDecryptLibrary.Decrypt("AES", response.PayLoad, externalInstance.Secret));

                return _mapper.Map<AuthInfoResponsePayLoad, AuthInfo>(payLoad);
            });

            return authInfo;
        }
        #endregion

        #region JiraCloudAddOnCall
        /// <summary>
        /// HTTP errors from the service are logged with their response body and wrapped as a
        /// connection failure. Anything else thrown inside innerFunc, including mapping or
        /// decryption errors, gets the generic message. The WebServiceException handler must stay
        /// first or the general one would swallow it.
        /// </summary>
        private T JiraCloudAddOnCall<T>(Func<JsonOverridedClient, T> innerFunc)
        {
            var client = JiraClient();
            try
            {
                return innerFunc(client);
            }
            catch (WebServiceException wex)
            {
                _logger.Error("ResponseBody:\n {0}", wex.ResponseBody.ToString());
                throw new JiraServiceException("The connection to Jira failed. See the inner exception for details.", wex);
            }
            catch (Exception ex)
            {
                throw new JiraServiceException("An exception occurred while calling Jira Rest. See the inner exception for details.", ex);
            }
        }

        private JsonOverridedClient JiraClient()
        {
            // The base URL is read from the JiraCloudAddOnURL setting under the current app code
            // each time a client is built.
            return new JsonOverridedClient(_configProvider.GetValue(_globalSettingsProvider.AppCode, "JiraCloudAddOnURL"));
        }
        #endregion

        #region Connection Info
        /// <summary>
        /// While this is null, the connection-info methods throw ArgumentException.
        /// </summary>
        public ExternalInstance ExternalInstance { get; set; }

        public ConnectionInfo GetConnectionInfo(Guid connectId)
        {
            if (ExternalInstance == null)
            {
                throw new ArgumentException("ExternalInstance is null.");
            }
            // Only the connect id is sent; ExternalInstance is checked but not used in the
            // request.
            return JiraCloudAddOnCall(client =>
                {
                    var request = new AddOnConnectRequestGet { ConnectId = connectId };
                    var response = client.Get(request);
                    return _mapper.Map<AddOnConnectResponse, ConnectionInfo>(response);
                });
        }
        public ConnectionInfo AddConnectionInfo(ConnectionInfo connectionInfo)
        {
            return AddOrUpdateConnectionInfo(connectionInfo);
        }
        /// <summary>
        /// Static, so adds and updates are serialized across every provider instance in the
        /// process.
        /// </summary>
        private static readonly object Locker = new object();
        private ConnectionInfo AddOrUpdateConnectionInfo(ConnectionInfo connectionInfo)
        {
            lock (Locker)
            {
                if (ExternalInstance == null)
                {
                    throw new ArgumentException("ExternalInstance is null.");
                }
                return JiraCloudAddOnCall(client =>
                {
                    var request = _mapper.Map<ConnectionInfo, AddOnConnectRequestPost>(connectionInfo);
                    // URL and secret are set after mapping so they replace whatever the mapper
                    // produced, and Fields travels as a JSON string rather than a nested object.
                    request.AddOnBaseUrl = ExternalInstance.Url;
                    request.AddOnSecret = ExternalInstance.Secret;
                    request.Fields = JsonSerializer.SerializeToString(connectionInfo.Fields);
                    var response = client.Post(request);
                    return _mapper.Map<AddOnConnectResponse, ConnectionInfo>(response);
                });
            }
        }

        /// <summary>
        /// Posts exactly what AddConnectionInfo posts, so nothing on this side tells an add from an
        /// update.
        /// </summary>
        public ConnectionInfo UpdateConnectionInfo(ConnectionInfo connectionInfo)
        {
            return AddOrUpdateConnectionInfo(connectionInfo);
        }
        #endregion
    }
}
