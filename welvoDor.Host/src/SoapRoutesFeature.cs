/*
 * Adds a catch-all route that, for single-segment paths, picks a SOAP 1.1 or SOAP 1.2 synchronous
 * reply handler. Returning null for any other path leaves the request to the host's normal
 * handling. For the root and the asmx name, the SOAP version is inferred from the request headers.
 */
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;
using ServiceStack.WebHost.Endpoints.Support;
using ServiceStack.WebHost.Endpoints.Support.Markdown;
using System.Web;

namespace welvoDor.Host
{
    public class SoapRoutesFeature : IPlugin
    {
        public void Register(IAppHost appHost)
        {
            appHost.CatchAllHandlers.Add(new HttpHandlerResolverDelegate(ProcessRequest));
        }

        public IHttpHandler ProcessRequest(string httpMethod, string pathInfo, string filePath)
        {
            var pathParts = pathInfo.TrimStart('/').Split('/');
            if (pathParts.Length == 0) return null;
            return GetHandlerForPathParts(pathParts);
        }

        private static IHttpHandler GetHandlerForPathParts(string[] pathParts)
        {
            // Lowercasing makes the match case-insensitive. For example, "/Soap12" becomes
            // "soap12".
            var pathCommand = string.Intern(pathParts[0].ToLower());

            // Deeper paths such as "soap11/x" are never claimed here.
            if (pathParts.Length == 1)
            {
                switch (pathCommand)
                {
                    case "soap11":
                        return new Soap11MessageSyncReplyHttpHandler();
                    case "soap12":
                        return new Soap12MessageSyncReplyHttpHandler();
                    // An empty first segment is the site root, so the root and zenrivia.asmx are both
                    // served as the legacy endpoint.
                    case "":
                    case "zenrivia.asmx":
                        // SOAP 1.1 requests carry a SOAPAction header, while SOAP 1.2 puts the
                        // action in the content type, so a missing header is treated as SOAP 1.2.
                        if(string.IsNullOrEmpty(HttpContext.Current.Request.Headers["soapaction"]))
                            return new Soap12MessageSyncReplyHttpHandler();
                        return new Soap11MessageSyncReplyHttpHandler();
                }
            }

            return null;
        }
    }
}
