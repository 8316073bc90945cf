// Stands in for Microsoft.Web.WebSockets.HttpContextExtensions: accepts an ASP.NET websocket request with a handler.
using System.Web;

namespace Microsoft.Web.WebSockets
{
    public static class HttpContextExtensions
    {
        public static void AcceptWebSocketRequest(this HttpContext context, WebSocketHandler handler)
        {
            context.AcceptWebSocketRequest(handler.ProcessWebSocketRequestAsync);
        }
    }
}
