// Stands in for Fleck's WebSocketConnection: the RFC 6455 handshake and framing of one client
// (text messages, fragments, ping/pong, close); binary messages are read and dropped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Fleck
{
    /// <summary>
    /// Runs one client from start to end on the calling thread. Run wraps the stream in TLS when
    /// there is a certificate, reads the upgrade request and lets the configuration callback set
    /// the handlers. It then reads frames until the peer closes, the stream ends or an error
    /// occurs. Fragments are gathered in one buffer until the final frame, and only text messages
    /// reach OnMessage. One lock covers every write and the closed flag, so OnClose fires at most
    /// once, and only if the callback returned. Sends before that point or after close are logged
    /// and dropped.
    /// </summary>
    internal class WebSocketConnection : IWebSocketConnection, IWebSocketConnectionInfo
    {
        private const string Rfc6455Guid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private readonly TcpClient _client;
        private readonly X509Certificate2 _certificate;
        private readonly object _writeLock = new object();
        private Stream _stream;
        private bool _open;
        private bool _closed;

        public WebSocketConnection(TcpClient client, X509Certificate2 certificate)
        {
            _client = client;
            _certificate = certificate;
            Id = Guid.NewGuid();
            OnOpen = () => { };
            OnClose = () => { };
            OnMessage = x => { };
        }

        public Action OnOpen { get; set; }
        public Action OnClose { get; set; }
        public Action<string> OnMessage { get; set; }
        public IWebSocketConnectionInfo ConnectionInfo { get { return this; } }
        public Guid Id { get; private set; }

        public void Run(Action<IWebSocketConnection> config)
        {
            try
            {
                _stream = _client.GetStream();
                if (_certificate != null)
                {
                    var ssl = new SslStream(_stream, false);
                    ssl.AuthenticateAsServer(_certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
                    _stream = ssl;
                }
                if (!Handshake())
                {
                    _client.Close();
                    return;
                }
                config(this);
                _open = true;
                OnOpen();
                ReadLoop();
            }
            catch (Exception ex)
            {
                FleckLog.Debug("Connection ended with an error", ex);
            }
            finally
            {
                CloseSocket();
            }
        }

        private bool Handshake()
        {
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var requestLine = ReadLine();
            if (requestLine == null || !requestLine.StartsWith("GET ", StringComparison.Ordinal))
                return false;
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine()))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string key;
            string upgrade;
            if (!headers.TryGetValue("Sec-WebSocket-Key", out key) || !headers.TryGetValue("Upgrade", out upgrade)
                || !string.Equals(upgrade, "websocket", StringComparison.OrdinalIgnoreCase))
            {
                WriteRaw(Encoding.ASCII.GetBytes("HTTP/1.1 400 Bad Request\r\nConnection: close\r\nContent-Length: 0\r\n\r\n"));
                FleckLog.Warn("Unsupported request: " + requestLine);
                return false;
            }
            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + Rfc6455Guid)));
            var response = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n";
            WriteRaw(Encoding.ASCII.GetBytes(response));
            return true;
        }

        private string ReadLine()
        {
            var bytes = new List<byte>();
            while (true)
            {
                int b = _stream.ReadByte();
                if (b < 0)
                    return bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray());
                if (b == '\n')
                    break;
                if (b != '\r')
                    bytes.Add((byte)b);
                if (bytes.Count > 16384)
                    throw new IOException("Header line too long");
            }
            return Encoding.ASCII.GetString(bytes.ToArray());
        }

        private void ReadLoop()
        {
            var message = new MemoryStream();
            int messageOpcode = 0;
            while (true)
            {
                var head = ReadExactly(2);
                if (head == null)
                    return;
                bool fin = (head[0] & 0x80) != 0;
                int opcode = head[0] & 0x0F;
                bool masked = (head[1] & 0x80) != 0;
                long length = head[1] & 0x7F;
                if (length == 126)
                {
                    var ext = ReadExactly(2);
                    if (ext == null) return;
                    length = (ext[0] << 8) | ext[1];
                }
                else if (length == 127)
                {
                    var ext = ReadExactly(8);
                    if (ext == null) return;
                    length = 0;
                    for (int i = 0; i < 8; i++)
                        length = (length << 8) | ext[i];
                }
                if (length > int.MaxValue)
                    throw new IOException("Frame too large");
                byte[] mask = masked ? ReadExactly(4) : null;
                if (masked && mask == null)
                    return;
                var payload = length == 0 ? new byte[0] : ReadExactly((int)length);
                if (payload == null)
                    return;
                if (mask != null)
                    for (int i = 0; i < payload.Length; i++)
                        payload[i] ^= mask[i % 4];

                switch (opcode)
                {
                    case 0x0: // continuation
                    case 0x1: // text
                    case 0x2: // binary
                        if (opcode != 0)
                        {
                            messageOpcode = opcode;
                            message.SetLength(0);
                        }
                        message.Write(payload, 0, payload.Length);
                        if (fin)
                        {
                            if (messageOpcode == 0x1)
                                OnMessage(Encoding.UTF8.GetString(message.ToArray()));
                            message.SetLength(0);
                        }
                        break;
                    case 0x8: // close
                        SendFrame(0x8, payload.Length >= 2 ? new[] { payload[0], payload[1] } : new byte[0]);
                        return;
                    case 0x9: // ping
                        SendFrame(0xA, payload);
                        break;
                    case 0xA: // pong
                        break;
                    default:
                        FleckLog.Warn("Unknown opcode " + opcode + ", closing");
                        return;
                }
            }
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        public Task Send(string message)
        {
            return SendFrame(0x1, Encoding.UTF8.GetBytes(message));
        }

        public Task SendPing(byte[] message)
        {
            return SendFrame(0x9, message);
        }

        public void Close()
        {
            if (_open && !_closed)
                SendFrame(0x8, new byte[] { 0x03, 0xE8 }); // 1000, normal closure
            CloseSocket();
        }

        /// <summary>
        /// Writes the frame on the caller's thread and always returns a completed task, even when
        /// the write fails, whereas Fleck sends asynchronously.
        /// </summary>
        private Task SendFrame(int opcode, byte[] payload)
        {
            if (!_open || _closed)
            {
                FleckLog.Warn("Data sent while closing or after close. Ignoring.");
                return Task.FromResult(0);
            }
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
            {
                frame.WriteByte((byte)payload.Length);
            }
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                long length = payload.Length;
                for (int i = 7; i >= 0; i--)
                    frame.WriteByte((byte)(length >> (8 * i)));
            }
            frame.Write(payload, 0, payload.Length);
            try
            {
                WriteRaw(frame.ToArray());
            }
            catch (Exception ex)
            {
                FleckLog.Debug("Failed to send. Disconnecting.", ex);
                CloseSocket();
            }
            return Task.FromResult(0);
        }

        private void WriteRaw(byte[] bytes)
        {
            lock (_writeLock)
            {
                _stream.Write(bytes, 0, bytes.Length);
                _stream.Flush();
            }
        }

        private void CloseSocket()
        {
            bool wasOpen;
            lock (_writeLock)
            {
                if (_closed)
                    return;
                _closed = true;
                wasOpen = _open;
                try { _client.Close(); } catch (Exception) { }
            }
            if (wasOpen)
                OnClose();
        }
    }
}
