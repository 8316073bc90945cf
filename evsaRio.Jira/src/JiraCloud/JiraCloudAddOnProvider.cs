/*
 * Talks to the Jira Cloud add-on service over a JSON HTTP client. It checks that the add-on is
 * installed and active for an integration, fetches and decrypts authentication data, and reads,
 * posts and deletes connection records. Every remote call goes through JiraCloudAddOnCall, which
 * builds a new client against the configured add-on URL and rethrows failures as
 * JiraServiceException. The connection methods read the Integration property, so it has to be set
 * first. Writes are serialized by a static lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Jira.DTO.CloudAddOn;
using evsaRio.Jira.PluginClient;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ServiceStack.ServiceClient.Web;
using ServiceStack.Text;
using welnoVo.Webhooks.DTO.Requests;
using welnoVo.Webhooks.DTO.Responses;
using welnoVo.Webhooks.DTO.Models;

namespace evsaRio.Jira.JiraCloud
{
    /// <summary>
    /// Implements both the add-on contract and the connection-info contract; one instance works
    /// against one Integration at a time, held in the settable property at the end of the class.
    /// </summary>
    public class JiraCloudAddOnProvider : IJiraCloudAddOnProvider, IConnectionInfoDataProvider
    {
        /// <summary>
        /// Static, so add, update and delete are serialized across every instance in the process,
        /// not just per provider; GetConnectionInfo reads take no lock.
        /// </summary>
        private static readonly object Locker = new object();

        private readonly IJiraMapper _mapper;
        private readonly ILogger _logger;
        private readonly IConfigProvider _configProvider;
        private readonly IEncryptDecryptLibrary _encryptDecryptLibrary;
        private readonly IEncryptStrategy _encryptStrategy;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public JiraCloudAddOnProvider(IJiraMapper mapper, ILogManager logManager, IConfigProvider configProvider, IEncryptDecryptLibrary encryptDecryptLibrary,IEncryptStrategy encryptStrategy, IGlobalSettingsProvider globalSettingsProvider)
        {
            _mapper = mapper;
            _configProvider = configProvider;
            _encryptDecryptLibrary = encryptDecryptLibrary;
            _encryptStrategy = encryptStrategy;
            _globalSettingsProvider = globalSettingsProvider;
            _logger = logManager.GetLogger("JiraCloudAddOnProvider");
        }

        /// <summary>
        /// Verify the add on is installed in Jira with secret key and active status
        /// </summary>
        /// <param name="integration"></param>
        public void VerifyAddOn(Integration integration)
        {
            VerifyAddOnResponse result;
            try
            {
                // Sends the integration's Password as it is held on the integration; the reply
                // carries the IsExist and IsActive flags checked below.
                result = JiraCloudAddOnCall(c => c.Get(new VerifyAddOnRequestGet { BaseUrl = integration.URL, Secret = integration.Password }));
            }
            catch (ApplicationException ex)
            {
                // JiraClient runs before the wrapper's try block, so errors raised while reading
                // the URL setting or building the client reach these handlers unwrapped; anything
                // raised inside the request itself arrives as JiraServiceException and falls to
                // the last clause.
                throw new Exception("JiraCloudAddOnURL was not found in the registry.", ex);
            }
            catch (UriFormatException ex)
            {
                throw new Exception("JiraCloudAddOnURL has an invalid format.", ex);
            }
            catch (WebException ex)
            {
                throw new Exception("Unable to find the Cloud AddOn service at the specified address.", ex);
            }
            catch (WebServiceException ex)
            {
                throw new Exception("Unable to find the Cloud AddOn service at the specified address.", ex);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to find the Cloud AddOn service at the specified address.", ex);
            }
            // Existence is tested before activity, so a missing add-on reports the longer
            // diagnostic even if it would also count as inactive.
            if(!result.IsExist)
            {
                throw new JiraServiceException("Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified Jira Secret key is invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA Cloud is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector Add-On is not installed in JIRA.</li></ul>");
            }
            if (!result.IsActive)
            {
                throw new JiraServiceException("The connection to Jira Cloud is inactive.");
            }
        }

        /// <summary>
        /// Get the authentication needed information from the Cloud Add On
        /// </summary>
        /// <param name="integration"></param>
        /// <returns></returns>
        public AuthInfo GetAuthInfo(Integration integration)
        {
            return JiraCloudAddOnCall(c=>
                    {
                        // The stored password is decrypted once and used twice: as the Secret sent
                        // with the request and as the key for decrypting the reply payload.
                        var decryptedSecret = _encryptStrategy.Decrypt(integration.Password);
                        var response = c.Get(new AuthInfoRequestGet {BaseUrl = integration.URL, Secret = decryptedSecret});
                        // The response payload is AES ciphertext; decrypting it yields JSON that
                        // is deserialized into AuthInfoResponsePayLoad and then mapped to
                        // AuthInfo.
                        var payload = _encryptDecryptLibrary.Decrypt("AES", response.PayLoad, decryptedSecret);
                        var deserializedResponse = JsonSerializer.DeserializeFromString<AuthInfoResponsePayLoad>(payload);
                        return _mapper.Map<AuthInfoResponsePayLoad, AuthInfo>(deserializedResponse);
                    }
            );
        }

        /// <summary>
        /// Shared wrapper for all remote calls: it creates a new client per call, runs innerFunc
        /// with it, and rethrows any failure as JiraServiceException with the original as inner
        /// exception. A WebServiceException has its response body logged first, because that body
        /// holds the raw text the service returned.
        /// </summary>
        private T JiraCloudAddOnCall<T>(Func<JsonOverridedClient, T> innerFunc)
        {
            // Created outside the try, so exceptions from building the client pass to the caller
            // without wrapping.
            JsonOverridedClient client = JiraClient();
            try
            {
                return innerFunc(client);
            }
            catch (WebServiceException ex)
            {
                _logger.Error("ResponseBody:\n {0}",ex.ResponseBody.ToString());
                throw new JiraServiceException("The connection to Jira failed. See the inner exception for details.", ex);
            }
            catch (Exception ex)
            {
                throw new JiraServiceException("An exception occurred while calling Jira Rest. See the inner exception for details.", ex);
            }
        }

        private JsonOverridedClient JiraClient()
        {
            // Sets the process-wide protocol to TLS 1.2 alone on every call; this affects all
            // later ServicePointManager connections in the application domain, not just this
            // client.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The base URL comes from the JiraCloudAddOnURL setting under the current application
            // code, and every request DTO is resolved against it.
            return new JsonOverridedClient(_configProvider.GetValue(_globalSettingsProvider.AppCode, "JiraCloudAddOnURL"));
        }

        //IConnectionInfoDataProvider implementation
        #region IConnectionInfoDataProvider
        /// <summary>
        /// Get all ConnectionInfos
        /// </summary>
        /// <returns>The connectionInfos.</returns>
        public IEnumerable<ConnectionInfo> GetConnectionInfos()
        {
            // Integration is checked first, so an unset provider fails with ArgumentException.
            if (Integration == null) throw new ArgumentException("Integration is null.");
            throw new NotSupportedException();
        }

        /// <summary>
        /// Get the ConnectionInfo by connectId
        /// </summary>
        /// <param name="connectId">The id of the connect.</param>
        /// <returns>The connectionInfo correnspond to this connect.</returns>
        public ConnectionInfo GetConnectionInfo(Guid connectId)
        {
            // Read path: not locked, so it can run while a write holding Locker is in progress.
            if (Integration == null) throw new ArgumentException("Integration is null.");
            ConnectionInfo result = JiraCloudAddOnCall(client =>
                {
                    // Only the ConnectId is sent; the add-on's reply is mapped straight to
                    // ConnectionInfo.
                    var request = new AddOnConnectRequestGet { ConnectId = connectId };
                    var response = client.Get(request);
                    return _mapper.Map<AddOnConnectResponse, ConnectionInfo>(response);
                }
            );
            return result;
        }

        /// <summary>
        /// Add connect info.
        /// </summary>
        /// <param name="connectionInfo">The added connect info.</param>
        /// <returns></returns>
        public ConnectionInfo AddConnectionInfo(ConnectionInfo connectionInfo)
        {
            // Add and update share one path: both POST the full record, and the client sends the
            // same request either way.
            return AddOrUpdateConnectionInfo(connectionInfo);
        }

        /// <summary>
        /// Builds a POST from the mapped ConnectionInfo plus the integration's URL and decrypted
        /// secret. It holds Locker for the whole network round trip and returns the add-on's reply
        /// mapped back.
        /// </summary>
        private ConnectionInfo AddOrUpdateConnectionInfo(ConnectionInfo connectionInfo)
        {
            lock (Locker)
            {
                if (Integration == null) throw new ArgumentException("Integration is null.");
                var result = JiraCloudAddOnCall(client =>
                    {
                        var request = _mapper.Map<ConnectionInfo, AddOnConnectRequestPost>(connectionInfo);
                        request.AddOnBaseUrl = Integration.URL;
                        var decryptedSecret = _encryptStrategy.Decrypt(Integration.Password);
                        request.AddOnSecret = decryptedSecret;
                        // Fields is sent as one JSON string rather than a nested object, replacing
                        // whatever value the mapper put in that property.
                        request.Fields = JsonSerializer.SerializeToString(connectionInfo.Fields);
                        var response = client.Post(request);
                        return _mapper.Map<AddOnConnectResponse, ConnectionInfo>(response);
                    }
                );

                return result;
            }
        }

        /// <summary>
        /// Update connect.
        /// </summary>
        /// <param name="connectionInfo">The updated connect info.</param>
        /// <returns></returns>
        public ConnectionInfo UpdateConnectionInfo(ConnectionInfo connectionInfo)
        {
            return AddOrUpdateConnectionInfo(connectionInfo);
        }

        /// <summary>
        /// Delete connect.
        /// </summary>
        /// <param name="connectId">The connectId</param>
        /// <returns></returns>
        public ConnectionInfo DeleteConnectionInfo(Guid connectId)
        {
            // Serialized with add and update under the same static lock.
            lock (Locker)
            {
                if (Integration == null) throw new ArgumentException("Integration is null.");
                ConnectionInfo result = JiraCloudAddOnCall<ConnectionInfo>(client =>
                    {
                        var request = new AddOnConnectRequestDeleteByConnectId { ConnectId = connectId };
                        // The delete reply is discarded and the lambda returns null, so callers
                        // always get null back on success; failures still surface as
                        // JiraServiceException.
                        client.Delete(request);
                        return null;
                    }
                );

                return result;
            }
        }

        /// <summary>
        /// Must be assigned before any connection-info method runs, because each one throws
        /// ArgumentException while it is null. AddOrUpdateConnectionInfo also reads its URL and
        /// Password.
        /// </summary>
        public Integration Integration { get; set; }
        #endregion
    }
}
