// Stands in for Fleck's WebSocketServer: listens on the location's address and port (ws://, or wss:// with a
// certificate) and hands every connection that completes the RFC 6455 handshake to the configuration callback.
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace Fleck
{
    public class WebSocketServer
    {
        private readonly Uri _location;
        private readonly IPAddress _address;
        private readonly bool _supportDualStack;
        private TcpListener _listener;
        private Action<IWebSocketConnection> _config;

        public WebSocketServer(string location, bool supportDualStack = true)
        {
            _location = new Uri(location);
            _supportDualStack = supportDualStack;
            _address = ParseAddress(_location.Host);
            if (_location.Scheme != "ws" && _location.Scheme != "wss")
                throw new FormatException("The location must start with ws:// or wss://.");
        }

        /// <summary>
        /// The certificate for wss:// locations.
        /// </summary>
        public X509Certificate2 Certificate { get; set; }

        public void Start(Action<IWebSocketConnection> config)
        {
            _config = config;
            _listener = new TcpListener(_address, _location.Port);
            if (_supportDualStack && _address.Equals(IPAddress.IPv6Any))
                _listener.Server.DualMode = true;
            _listener.Start();
            FleckLog.Info(string.Format("Server started at {0}", _location));
            if (_location.Scheme == "wss")
            {
                if (Certificate == null)
                {
                    FleckLog.Error("Scheme cannot be 'wss' without a Certificate");
                    return;
                }
            }
            var thread = new Thread(AcceptLoop) { IsBackground = true, Name = "Fleck listener" };
            thread.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception ex)
                {
                    FleckLog.Error("Listener socket is closed", ex);
                    return;
                }
                FleckLog.Debug("Client connected");
                var connection = new WebSocketConnection(client, _location.Scheme == "wss" ? Certificate : null);
                var thread = new Thread(() => connection.Run(_config)) { IsBackground = true, Name = "Fleck connection" };
                thread.Start();
            }
        }

        private static IPAddress ParseAddress(string host)
        {
            if (host == "0.0.0.0")
                return IPAddress.Any;
            if (host == "[::]" || host == "[0000:0000:0000:0000:0000:0000:0000:0000]")
                return IPAddress.IPv6Any;
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                return IPAddress.Loopback;
            IPAddress address;
            if (IPAddress.TryParse(host.Trim('[', ']'), out address))
                return address;
            throw new FormatException("Failed to parse the IP address part of the location. Use 0.0.0.0 or [::] to listen on all interfaces.");
        }
    }
}
