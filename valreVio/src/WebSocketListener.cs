/*
 * The HTTP handler behind the notification routes, which upgrades IIS websocket requests into
 * IISWebSocket clients. When the route carries a numeric projectId, the client starts out
 * subscribed to that project; otherwise it is accepted with ProjectId 0 and must subscribe by
 * message. Requests are ignored while the Fleck transport is active, and this handler writes
 * nothing for requests that are not websocket requests.
 */
using System.Web;
using System.Web.Routing;
using Microsoft.Web.WebSockets;
using NLog;
using valreVio.Broadcast;
using valreVio.Interfaces;

namespace valreVio
{
    public class WebSocketListener: IHttpHandlerWithRouteData
    {
        private readonly Logger _logger;

        public WebSocketListener()
        {
            if (_logger == null)
            {
                this._logger = LogManager.GetLogger("WebSocketListener");
            }
        }
        public void ProcessRequest(HttpContext context)
        {
            if (BroadcastCenter.UseFleck)
            {
                _logger.Debug("UseFleck set to true, ignoring request.");
                return;
            }

            if (context.IsWebSocketRequest)
            {
                var client = new IISWebSocket();
                int projectId = 0;

                if (this.RouteData == null)
                {
                    _logger.Debug("No RouteData");
                    context.AcceptWebSocketRequest(client);
                    return;
                }

                // The plain "notification" route has no projectId value, so this yields null; a
                // value that is not a string also gives null.
                var projIdString = this.RouteData.Values["projectId"] as string;

                if (projIdString == null)
                {
                    _logger.Debug("No projectId string");
                    context.AcceptWebSocketRequest(client);
                    return;
                }

                // For example, "42" sets ProjectId to 42, so the socket joins project 42 when it
                // opens; "abc" leaves the id at 0.
                if (!int.TryParse(projIdString, out projectId))
                {
                    _logger.Debug("Could not parse projectId string: {0}", projIdString);
                    context.AcceptWebSocketRequest(client);
                    return;
                }

                client.ProjectId = projectId;
                context.AcceptWebSocketRequest(client);
            }
        }


        /// <summary>
        /// False makes ASP.NET create a new handler for each request, which keeps the RouteData set
        /// by the route handler tied to a single request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }




        public RouteData RouteData { get; set; }
    }
}
