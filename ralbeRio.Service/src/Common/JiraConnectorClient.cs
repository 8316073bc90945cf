/*
 * Builds a ServiceStack JSON client for the connector webhook service whose URL is read from
 * configuration under the current application code. Before returning, the client sends a version
 * request, so a client is handed back only after one successful round-trip. Failures of known
 * kinds are logged and rethrown as plain Exception objects carrying a user-facing message, with
 * the original kept as the inner exception; other exception types propagate unchanged.
 */
namespace ralbeRio.Service.Common
{
    using System;
    using System.Net;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Business;

    using ralbeRio.Service.Contracts;

    using evsaRio.WebHooks.DTO;

    using ServiceStack.ServiceClient.Web;

    public class JiraConnectorClient:IJiraConnectorClient
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;
        private readonly ILogger _logger;

        public JiraConnectorClient(IConfigProvider configProvider, IGlobalSettingsProvider globalSettingsProvider, ILogManager logManager)
        {
            _configProvider = configProvider;
            _globalSettingsProvider = globalSettingsProvider;
            // The logger is named after the runtime type, so a subclass logs under its own name.
            _logger = logManager.GetLogger(GetType().Name);
        }

        public JsonServiceClient GetJsonClient()
        {
            try
            {
                var JiraConnectorServiceUrl = _configProvider.GetValue(_globalSettingsProvider.AppCode, "ConnectorWebHookUrl");

                Uri uri;
                // Only absolute URIs pass; a relative or malformed value is turned into a
                // UriFormatException and reported by the handler below.
                if (!Uri.TryCreate(JiraConnectorServiceUrl, UriKind.Absolute, out uri))
                {
                    throw new UriFormatException();
                }

                var client = new JsonServiceClient(JiraConnectorServiceUrl);
                // The response is discarded; the call only proves the service answers at this
                // address before the client is returned.
                client.Get(new VersionRequest());

                return client;
            }
            catch (ApplicationException exc)
            {
                _logger.Error(exc, exc.Message);
                throw new Exception("ConnectorWebHookURL was not found in the registry.", exc);
            }
            catch (UriFormatException exc)
            {
                _logger.Error(exc, exc.Message);
                throw new Exception("ConnectorWebHookURL has an invalid format.", exc);
            }
            catch (WebException exc)
            {
                // Appends the inner message when present, e.g. "Unable to connect. " plus
                // "Connection refused." gives "Unable to connect. Connection refused.".
                string msg = exc.Message + ". ";
                if (exc.InnerException != null)
                {
                    msg += exc.InnerException.Message + ".";
                }
                _logger.Error(exc, msg);
                // The message contains HTML markup, so it is meant for a consumer that renders it
                // rather than for the log, which already holds the detailed text.
                throw new Exception("Unable to find the qacJIRAConnector WebHook service at the specified address.<br /><br />Possible reasons:<br /><ul><li>The qacJIRAConnector service is not running.</li><li>Wrong JIRA Connector settings.</li></ul>", exc);
            }
            catch (WebServiceException exc)
            {
                string msg = exc.Message + ". ";
                if (exc.InnerException != null)
                {
                    msg += exc.InnerException.Message + ".";
                }
                _logger.Error(exc, msg);
                throw new Exception("Unable to find the qacJIRAConnector WebHook service at the specified address.<br /><br />Possible reasons:<br /><ul><li>The qacJIRAConnector service is not running.</li><li>Wrong JIRA Connector settings.</li></ul>", exc);
            }
        }

    }
}
