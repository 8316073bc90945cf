// Stands in for Microsoft.Web.WebSockets.WebSocketCollection: a thread-safe set of handlers that can broadcast.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.WebSockets
{
    public class WebSocketCollection
    {
        private readonly List<WebSocketHandler> _handlers = new List<WebSocketHandler>();

        public int Count
        {
            get { lock (_handlers) return _handlers.Count; }
        }

        public void Add(WebSocketHandler handler)
        {
            lock (_handlers) _handlers.Add(handler);
        }

        public bool Remove(WebSocketHandler handler)
        {
            lock (_handlers) return _handlers.Remove(handler);
        }

        public bool Contains(WebSocketHandler handler)
        {
            lock (_handlers) return _handlers.Contains(handler);
        }

        /// <summary>
        /// Sends the text message to every handler in the collection.
        /// </summary>
        public void Broadcast(string message)
        {
            List<WebSocketHandler> handlers;
            lock (_handlers) handlers = _handlers.ToList();
            foreach (var handler in handlers)
                handler.Send(message);
        }
    }
}
