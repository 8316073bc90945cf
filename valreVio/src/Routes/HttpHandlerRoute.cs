/*
 * A route handler that builds the handler at a fixed virtual path for each request and passes it
 * the route data when the handler accepts it.
 */
using System.Web;
using System.Web.Compilation;
using System.Web.Routing;
using valreVio.Interfaces;

namespace valreVio.Routes
{
    public class HttpHandlerRoute : IRouteHandler
    {
        private readonly string _virtualPath;

        public HttpHandlerRoute(string virtualPath)
        {
            _virtualPath = virtualPath;
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            var handler = (IHttpHandler)BuildManager.CreateInstanceFromVirtualPath(_virtualPath, typeof(IHttpHandler));
            // Handlers that do not implement IHttpHandlerWithRouteData are still returned, just
            // without route data.
            var routeDataHandler = handler as IHttpHandlerWithRouteData;
            if (routeDataHandler != null)
            {
                routeDataHandler.RouteData = requestContext.RouteData;
            }
            return handler;
        }
    }
}
