/*
 * Represents one IIS websocket client: opening registers it with IISBroadcastCenter, closing
 * unregisters it, and a JSON subscription message moves it to the project named in the message.
 */
using Microsoft.Web.WebSockets;
using Newtonsoft.Json;
using zenteRix.Models;
using valreVio.Broadcast;

namespace valreVio
{
    public class IISWebSocket: WebSocketHandler
    {
        public int ProjectId { get; set; }

        public override void OnOpen()
        {
            IISBroadcastCenter.AddSocket(this);
        }

        public override void OnClose()
        {
            IISBroadcastCenter.RemoveSocket(this);
        }

        public override void OnMessage(string message)
        {
            // Any blank message, or one that is not valid JSON, closes the connection.
            if (string.IsNullOrWhiteSpace(message))
            {
               Send("Cannot deserialize subscription message. Closing.");
               Close();
                return;
            }

            SubscriptionRequest response;
            try
            {
                response = JsonConvert.DeserializeObject<SubscriptionRequest>(message);
            }
            catch (System.Exception)
            {
                Send("Cannot deserialize subscription message. Closing.");
                Close();
                return;
            }

            // Removal must use the old ProjectId before it is overwritten, or the socket would
            // stay in its previous project's collection; AddSocket then registers it under the new
            // id.
            IISBroadcastCenter.RemoveSocket(this);
            ProjectId = response.ProjectId;

            IISBroadcastCenter.AddSocket(this);
        }


    }
}
