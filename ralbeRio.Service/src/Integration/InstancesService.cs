/*
 * Reports whether a stored Jira integration can be reached, as a response rather than a thrown
 * error. Get loads the integration by id and calls TryJiraConnection, which chooses a path from
 * IntegrationType. The cloud path first probes the add-on URL read from configuration with a
 * version request, then asks the add-on provider to verify the integration. The server path
 * fetches projects through a provider built for that integration. Any exception from this chain
 * sets IsConnected to false, and JiraServiceErrorMessage turns it into a message that may contain
 * HTML markup.
 */
using System;
using System.Net;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ServiceStack.Text;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.Instances.ById;

namespace ralbeRio.Service.Integration
{
    public partial class InstancesService : SecureRequestServiceBase
    {
        /// <summary>
        /// Builds a provider per integration, used for the server-side connection test.
        /// </summary>
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        /// <summary>
        /// Creates a provider without arguments; the integration is passed later to VerifyAddOn.
        /// </summary>
        private readonly IJiraCloudAddOnProviderFactory _jiraCloudAddOnProviderFactory;
        private readonly IConfigProvider _configProvider;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;

        public InstancesService(ISecurityByRequestProvider securityByRequestProvider
            , ILorbevelRequestContext requestContext
            , IJiraDataProviderFactory jiraDataProviderFactory
            , IJiraCloudAddOnProviderFactory jiraCloudAddOnProviderFactory
            , IConfigProvider configProvider
            , IGlobalSettingsProvider globalSettingsProvider, INotificationSendContext notificationSendContext, IIntegrationStorageHelper integrationStorageHelper
            , IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _jiraCloudAddOnProviderFactory = jiraCloudAddOnProviderFactory;
            _configProvider = configProvider;
            _globalSettingsProvider = globalSettingsProvider;
            _integrationStorageHelper = integrationStorageHelper;

        }
        /// <summary>
        /// Failures are rewrapped as plain Exception with a fixed message and the original as
        /// inner, so Get reports that message directly rather than translating it.
        /// </summary>
        private void PrepareCloudClientForWebHooks()
        {
            try
            {
                // An ApplicationException from this lookup is reported as the key being absent
                // from the registry.
                var url = _configProvider.GetValue(_globalSettingsProvider.AppCode, "JiraCloudAddOnURL");

                Uri uriResult;
                // A value without a scheme, such as "addon.local/api", fails here; the
                // UriFormatException is caught below in the same try and gives the invalid-format
                // message.
                if (!Uri.TryCreate(url, UriKind.Absolute, out uriResult))
                {
                    throw new UriFormatException();
                }

                // The reply is ignored; only a request that completes without an exception counts
                // as success, and the client is disposed afterwards.
                using (var client = new JsonServiceClient(url))
                {

                    client.Get(new welnoVo.Webhooks.DTO.Requests.VersionRequestGet());

                }
            }
            catch (ApplicationException appEx)
            {
                throw new Exception("JiraCloudAddOnURL was not found in the registry.", appEx);
            }
            catch (UriFormatException formatEx)
            {
                throw new Exception("JiraCloudAddOnURL has an invalid format.", formatEx);
            }
            catch (WebException webEx)
            {
                throw new Exception("Unable to find the Cloud AddOn service at the specified address.",
                    webEx);
            }
            catch (WebServiceException webEx)
            {
                // WebException covers transport failures and WebServiceException covers error
                // replies from the ServiceStack client; both give the same message, and other
                // exception types propagate unchanged.
                throw new Exception("Unable to find the Cloud AddOn service at the specified address.",
                    webEx);
            }
        }
        private void TryJiraServerConnection(ZALNETIA.Common.Domain.Integration instance)
        {
            var jiraProvider = _jiraDataProviderFactory.CreateProvider(instance);
            // The returned projects are discarded; the call serves only to show the server
            // answers.
            jiraProvider.GetProjects(true);
        }

        private void TryJiraCloudConnection(ZALNETIA.Common.Domain.Integration instance)
        {
            var jiraProvider = _jiraCloudAddOnProviderFactory.CreateProvider();
            jiraProvider.VerifyAddOn(instance);
        }

        private void TryJiraConnection(ZALNETIA.Common.Domain.Integration integration)
        {
            // Matching on lower case accepts "JiraCloud", "Jira Cloud" or "JIRACLOUD"; every other
            // value, including unknown types, takes the server path. A null type throws here and
            // is reported through Get's catch.
            var type = integration.IntegrationType.ToLower();
            if (type == "jiracloud" || type == "jira cloud")
            {
                // The add-on probe runs first, so an unreachable add-on yields its own message
                // before instance verification is attempted.
                PrepareCloudClientForWebHooks();
                TryJiraCloudConnection(integration);
                return;
            }
            TryJiraServerConnection(integration);
        }


        /// <summary>
        /// Id is echoed even on failure, and the storage lookup sits inside the try, so a failing
        /// lookup is also reported as not connected.
        /// </summary>
        public InstanceStateByIdGetResponse Get(InstanceStateByIdGetRequest request) => ExecuteRequest(request, (r) =>
        {
            var response = new InstanceStateByIdGetResponse { Id = r.Id };
            try
            {
                var instance = _integrationStorageHelper.Get(r.Id);
                TryJiraConnection(instance);
                response.IsConnected = true;
                return response;
            }
            catch (Exception exception)
            {
                response.IsConnected = false;
                response.InstanceErrorMessage = JiraServiceErrorMessage(exception);
                return response;
            }
        });

        /// <summary>
        /// Only a JiraServiceException that carries an inner exception is translated; any other
        /// exception returns its own Message.
        /// </summary>
        private static string JiraServiceErrorMessage(Exception exception)
        {
            var exceptionToProcess = exception as JiraServiceException;
            if (exceptionToProcess != null && exceptionToProcess.InnerException != null)
            {
                string message = string.Empty;
                var serviceException = exceptionToProcess.InnerException as WebServiceException;
                if (serviceException != null)
                {
                    // The HTTP status of the inner service error picks a fixed explanation for
                    // 404, 401 and 403.
                    switch (serviceException.StatusCode)
                    {
                        case (int)HttpStatusCode.NotFound:
                            message = "Unable to access the JIRA REST API." + 
                                "<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it)." + 
                                "</li><li>The QAComplete Connector plugin is not installed in JIRA.</li>" + 
                                "<li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>";
                            break;
                        case (int)HttpStatusCode.Unauthorized:
                            message = "Unable to access the JIRA REST API using the provided credentials.";
                            break;
                        case (int)HttpStatusCode.Forbidden:
                            message =
                                "You have no permission to access the JIRA REST API. Your account may be locked out, or the specified user credentials are invalid for this JIRA instance.";
                            break;
                        default:
                            // Falls back from Message to ErrorMessage to ErrorCode (skipping "0")
                            // to the numeric status; for a 500 with empty texts and code "0" the
                            // result is "JIRA service error: '500'.".
                            var serviceErrorMessage =
                                !string.IsNullOrWhiteSpace(serviceException.Message)
                                    ? serviceException.Message
                                    : (!string.IsNullOrWhiteSpace(serviceException.ErrorMessage)
                                        ? serviceException.ErrorMessage
                                        : (!string.IsNullOrWhiteSpace(serviceException.ErrorCode) && serviceException.ErrorCode != "0"
                                            ? serviceException.ErrorCode
                                            : serviceException.StatusCode.ToString()));
                            // Service text is encoded so characters such as "<" in it are not read
                            // as markup next to the HTML used by the other branches.
                            message = $"JIRA service error: '{WebUtility.HtmlEncode(serviceErrorMessage)}'.";
                            break;
                    }
                    return message;
                }
                // A transport-level inner exception gets the same list of possible reasons as a
                // 404.
                if (exceptionToProcess.InnerException is WebException)
                {
                    message = "Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li>" + 
                        "<li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>";
                }
                // Any other inner exception type leaves message empty, so the response has
                // IsConnected false with an empty error text.
                return message;
            }
            return exception.Message;
        }
    }
}
