// Stands in for Microsoft.Web.WebSockets.WebSocketHandler: one ASP.NET websocket (System.Web.WebSockets) with
// OnOpen / OnMessage / OnClose callbacks; text messages only.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.WebSockets;

namespace Microsoft.Web.WebSockets
{
    public class WebSocketHandler
    {
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private WebSocket _socket;

        public virtual void OnOpen()
        {
        }

        public virtual void OnMessage(string message)
        {
        }

        public virtual void OnClose()
        {
        }

        /// <summary>
        /// Sends a text message; sends are made one at a time. A socket that is not open drops the message.
        /// </summary>
        public void Send(string message)
        {
            var socket = _socket;
            if (socket == null || socket.State != WebSocketState.Open)
                return;
            var bytes = Encoding.UTF8.GetBytes(message);
            _sendLock.Wait();
            try
            {
                socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                // A failed send ends with the receive loop noticing the broken socket.
            }
            finally
            {
                _sendLock.Release();
            }
        }

        public void Close()
        {
            var socket = _socket;
            if (socket == null || socket.State != WebSocketState.Open)
                return;
            try
            {
                socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs the socket: OnOpen, then OnMessage for each text message until the client closes, then OnClose.
        /// </summary>
        public async Task ProcessWebSocketRequestAsync(AspNetWebSocketContext context)
        {
            _socket = context.WebSocket;
            var buffer = new byte[4096];
            try
            {
                OnOpen();
                var message = new MemoryStream();
                while (_socket.State == WebSocketState.Open)
                {
                    var result = await _socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        if (_socket.State == WebSocketState.CloseReceived)
                            await _socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
                        break;
                    }
                    message.Write(buffer, 0, result.Count);
                    if (result.EndOfMessage)
                    {
                        if (result.MessageType == WebSocketMessageType.Text)
                            OnMessage(Encoding.UTF8.GetString(message.ToArray()));
                        message.SetLength(0);
                    }
                }
            }
            catch (Exception)
            {
                // The client went away; OnClose below reports it.
            }
            finally
            {
                OnClose();
            }
        }
    }
}
