/*
 * Lets a route handler pass the matched route data to an HTTP handler.
 */
using System.Web;
using System.Web.Routing;

namespace valreVio.Interfaces
{
    public interface IHttpHandlerWithRouteData : IHttpHandler
    {
        RouteData RouteData { get; set; }
    }
}
