using System;
using System.IO;
using System.Net;
using ServiceStack.ServiceClient.Web;

namespace evsaRio.Jira.PluginClient
{
    /// <summary>
    /// JSON client that passes every outgoing request DTO through DtoConverter before it is
    /// serialized. This lets one call site send the request shape a given server build expects.
    /// </summary>
    public class JsonOverridedClient : JsonServiceClient
    {
        /// <summary>
        /// Function to convert dto implementations for support different versins of Server
        /// </summary>
        public Func<object, object> DtoConverter { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public JsonOverridedClient() 
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseUri"></param>
        public JsonOverridedClient(string baseUri):base(baseUri)
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="syncReplyBaseUri"></param>
        /// <param name="asyncOneWayBaseUri"></param>
        public JsonOverridedClient(string syncReplyBaseUri, string asyncOneWayBaseUri):base(syncReplyBaseUri,asyncOneWayBaseUri)
        {
            
        }

        /// <summary>
        /// Make synchronous Get, Post, Put and Delete http requests
        /// </summary>
        /// <param name="request">Request instance</param>
        /// <typeparam name="TResponse">Response type</typeparam>
        /// <returns>Response instance</returns>
        public override TResponse Send<TResponse>(object request)
        {
            // The conversion happens before the base class builds the URL and body, so routes and
            // payload reflect the converted DTO.
            return base.Send<TResponse>(this.ConvertRequest(request));
        }

        protected override bool HandleResponseException<TResponse>(Exception ex, object request, string requestUri, Func<WebRequest> createWebRequest,
                                                         Func<WebRequest, WebResponse> getResponse,
                                                         out TResponse response)
        {
            // Passes straight through to the base class. Error handling is the same as the plain
            // ServiceStack client.
            return base.HandleResponseException(ex, request, requestUri, createWebRequest, getResponse, out response);
        }

        /// <summary>
        /// Make synchronous Get, Post, Put and Delete http requests
        /// </summary>
        /// <param name="httpMethod">The http method</param>
        /// <param name="relativeOrAbsoluteUrl">The uri</param>
        /// <param name="request">Request instance</param>
        /// <typeparam name="TResponse">Response type</typeparam>
        /// <returns>Response instance</returns>
        public override TResponse Send<TResponse>(string httpMethod, string relativeOrAbsoluteUrl, object request)
        {
            // Converting here as well covers callers that give an explicit method and URL, which
            // skip the single-argument overload.
            return base.Send<TResponse>(httpMethod, relativeOrAbsoluteUrl, this.ConvertRequest(request));
        }

        /// <summary>
        /// With no converter set, the request is sent unchanged. Otherwise the converter's result
        /// replaces it, and that result may be a different type or null.
        /// </summary>
        private object ConvertRequest(object request)
        {
            if (this.DtoConverter == null)
                return request;

            return this.DtoConverter(request);
        }


        /// <summary>
        /// Sends the specified file with a HTTP POST request with the specified request DTO
        /// </summary>
        /// <param name="relativeOrAbsoluteUrl"></param>
        /// <param name="fileToUpload"></param>
        /// <param name="fileName"></param>
        /// <param name="request"></param>
        /// <typeparam name="TResponse"></typeparam> 
        /// <returns></returns>
        public override TResponse PostFileWithRequest<TResponse>(string relativeOrAbsoluteUrl, Stream fileToUpload, string fileName, object request)
        {
            // File uploads convert the accompanying DTO the same way. The stream and file name are
            // passed on untouched.
            return base.PostFileWithRequest<TResponse>(relativeOrAbsoluteUrl, fileToUpload, fileName, this.ConvertRequest(request));
        }
    }
}
