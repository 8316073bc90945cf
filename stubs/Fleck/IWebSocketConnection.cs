// Stands in for Fleck's IWebSocketConnection and IWebSocketConnectionInfo (only the members callers use).
using System;
using System.Threading.Tasks;

namespace Fleck
{
    public interface IWebSocketConnection
    {
        Action OnOpen { get; set; }
        Action OnClose { get; set; }
        Action<string> OnMessage { get; set; }
        Task Send(string message);
        Task SendPing(byte[] message);
        void Close();
        IWebSocketConnectionInfo ConnectionInfo { get; }
    }

    public interface IWebSocketConnectionInfo
    {
        Guid Id { get; }
    }
}
