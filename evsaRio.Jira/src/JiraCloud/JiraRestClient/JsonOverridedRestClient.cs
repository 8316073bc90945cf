using System;
using System.Net;
using evsaRio.Jira.PluginClient;
using ZALNETIA.Common.Contracts;

namespace evsaRio.Jira.JiraCloud.JiraRestClient
{
    /// <summary>
    /// The plugin client (with its DtoConverter) used for the tracker's REST API: it also logs
    /// error answers to the provider's logger and remembers whether the last call failed.
    /// </summary>
    public class JsonOverridedRestClient : JsonOverridedClient
    {
        private bool _lastResponseIsError;

        /// <summary>
        /// Logger of the provider that owns this client; may be null.
        /// </summary>
        public ILogger QACLogger { get; set; }

        public JsonOverridedRestClient()
        {
        }

        public JsonOverridedRestClient(string baseUri) : base(baseUri)
        {
        }

        /// <summary>
        /// True when the last request of this client ended with an error answer.
        /// </summary>
        public bool IsErrorResponse()
        {
            return _lastResponseIsError;
        }

        public override TResponse Send<TResponse>(string httpMethod, string relativeOrAbsoluteUrl, object request)
        {
            _lastResponseIsError = false;
            return base.Send<TResponse>(httpMethod, relativeOrAbsoluteUrl, request);
        }

        protected override bool HandleResponseException<TResponse>(Exception ex, object request, string requestUri, Func<WebRequest> createWebRequest,
                                                         Func<WebRequest, WebResponse> getResponse,
                                                         out TResponse response)
        {
            _lastResponseIsError = true;
            if (QACLogger != null)
            {
                QACLogger.Debug("Error answer for {0}: {1}", requestUri, ex.Message);
            }
            var handled = base.HandleResponseException(ex, request, requestUri, createWebRequest, getResponse, out response);
            if (handled)
            {
                _lastResponseIsError = false;
            }
            return handled;
        }
    }
}
