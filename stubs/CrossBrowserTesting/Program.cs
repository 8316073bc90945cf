// Stand-in for the CrossBrowserTesting service (API v3), which InternalAPI calls for live tests (ralbeRio.Service CBTLiveTestsService,
// at the ServiceURL of the department's integration) and for its browser catalogue (ZALNETIA.Core CBTParametersRepository, at
// https://crossbrowsertesting.com/api/v3/livetests/browsers). The service runs browsers on remote machines and cannot
// be had here; this one keeps the sessions in memory and takes only the calls the code makes:
//   GET    /api/v3/livetests/browsers   the catalogue: the JSON file of --catalogue, a list of operating systems
//                                       [{name, api_name, device, browsers: [{name, api_name}], resolutions: [{name}]}]
//   GET    /api/v3/livetests            the sessions of the login (Basic auth of --login)
//   POST   /api/v3/livetests            form fields url, browser ("osApiName|browserApiName|resolution" of the
//                                       catalogue), api_timeout ...: a new session with a new id
//   GET    /api/v3/livetests/{id}       that session
//   DELETE /api/v3/livetests/{id}       ends it (active false, state "finished")
// It answers plain HTTP on --port and, with --tls-port and --cert (a PKCS#12 file without password), HTTPS too.
// Start: mono CrossBrowserTesting.exe --port 8273 --login cbt@example.test:authkey --catalogue browsers.json
//        [--tls-port 443 --cert crossbrowsertesting.pfx]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CrossBrowserTesting
{
	public static class Program
	{
		private static readonly List<JObject> Sessions = new List<JObject>();
		private static JArray _catalogue;
		private static string _catalogueJson;
		private static string _login;
		private static int _lastId;

		public static int Main(string[] args)
		{
			var port = 8273;
			var tlsPort = 0;
			string cert = null, catalogue = null;
			for (var i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--tls-port") tlsPort = int.Parse(args[i + 1]);
				else if (args[i] == "--cert") cert = args[i + 1];
				else if (args[i] == "--login") _login = args[i + 1];
				else if (args[i] == "--catalogue") catalogue = args[i + 1];
			}
			if (_login == null || catalogue == null)
			{
				Console.Error.WriteLine("usage: CrossBrowserTesting.exe --port N --login user:authkey --catalogue file.json [--tls-port N --cert file.pfx]");
				return 2;
			}
			_catalogueJson = File.ReadAllText(catalogue);
			_catalogue = JArray.Parse(_catalogueJson);
			// Ids go on from the time of the start, so that a new start gives no id of an earlier one.
			_lastId = (int)(DateTime.UtcNow - new DateTime(2020, 1, 1)).TotalSeconds;

			var threads = new List<Thread> { Listen(port, null) };
			if (tlsPort > 0) threads.Add(Listen(tlsPort, new X509Certificate2(cert, "", X509KeyStorageFlags.Exportable)));
			Console.WriteLine("CrossBrowserTesting on 127.0.0.1:{0}{1}, {2} operating systems", port, tlsPort > 0 ? " and https 127.0.0.1:" + tlsPort : "", _catalogue.Count);
			threads.ForEach(t => t.Join());
			return 0;
		}

		private static Thread Listen(int port, X509Certificate2 cert)
		{
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			var thread = new Thread(() =>
			{
				while (true)
				{
					var client = listener.AcceptTcpClient();
					new Thread(() => Handle(client, cert)) { IsBackground = true }.Start();
				}
			});
			thread.Start();
			return thread;
		}

		/// <summary>One request per connection: its line, headers and Content-Length body, then the answer.</summary>
		private static void Handle(TcpClient client, X509Certificate2 cert)
		{
			try
			{
				using (client)
				{
					Stream stream = client.GetStream();
					if (cert != null)
					{
						var ssl = new SslStream(stream, false);
						ssl.AuthenticateAsServer(cert, false, SslProtocols.Tls12, false);
						stream = ssl;
					}
					using (stream)
					{
						var start = ReadLine(stream).Split(' ');
						var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						for (var line = ReadLine(stream); line != ""; line = ReadLine(stream))
						{
							var colon = line.IndexOf(':');
							headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
						}
						if (headers.TryGetValue("Expect", out var expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
							Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
						var body = new byte[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
						for (var read = 0; read < body.Length;) read += stream.Read(body, read, body.Length - read);

						int status;
						string answer;
						lock (Sessions)
						{
							answer = Serve(start[0], start[1], headers, Encoding.UTF8.GetString(body), out status);
						}
						var bytes = Encoding.UTF8.GetBytes(answer);
						Write(stream, "HTTP/1.1 " + status + " " + ((HttpStatusCode)status) + "\r\nContent-Type: application/json\r\nContent-Length: " +
							bytes.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(bytes, 0, bytes.Length);
					}
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
			}
		}

		private static string Serve(string method, string target, Dictionary<string, string> headers, string body, out int status)
		{
			status = 200;
			var path = target.Split('?')[0].TrimEnd('/');
			if (method == "GET" && path == "/api/v3/livetests/browsers") return _catalogueJson;
			if (!path.StartsWith("/api/v3/livetests", StringComparison.Ordinal))
			{
				status = 404;
				return Message("Not found: " + path);
			}
			headers.TryGetValue("Authorization", out var auth);
			if (auth == null || !auth.StartsWith("Basic ") ||
				Encoding.GetEncoding("ISO-8859-1").GetString(Convert.FromBase64String(auth.Substring(6))) != _login)
			{
				status = 401;
				return Message("Unauthorized");
			}
			var user = _login.Split(':')[0];

			if (path == "/api/v3/livetests")
			{
				if (method == "GET") return new JArray(Sessions.Where(s => (string)s["username"] == user)).ToString(Formatting.None);
				if (method != "POST")
				{
					status = 405;
					return Message("Method not allowed");
				}
				var form = HttpUtility.ParseQueryString(body);
				var url = form["url"];
				var browser = form["browser"] ?? "";
				if (string.IsNullOrWhiteSpace(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
				{
					status = 400;
					return Message("A valid url is required.");
				}
				var parts = browser.Split('|');
				var os = parts.Length == 3 ? _catalogue.FirstOrDefault(o => (string)o["api_name"] == parts[0]) : null;
				if (os == null || !os["browsers"].Any(b => (string)b["api_name"] == parts[1]) || !os["resolutions"].Any(r => (string)r["name"] == parts[2]))
				{
					status = 400;
					return Message("Unknown browser configuration '" + browser + "'.");
				}
				var id = ++_lastId;
				var session = new JObject
				{
					["live_test_id"] = id,
					["username"] = user,
					["url"] = url,
					["browser"] = browser,
					["os"] = (string)os["name"],
					["api_timeout"] = int.TryParse(form["api_timeout"], out var timeout) ? timeout : 0,
					["record_video"] = form["record_video"] == "true",
					["record_network"] = form["record_network"] == "true",
					["start_date"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture),
					["active"] = true,
					["state"] = "running",
					["show_result_web_url"] = "https://app.crossbrowsertesting.com/livetests/" + id,
					["download_results_zip_url"] = "https://crossbrowsertesting.com/api/v3/livetests/" + id + "/zip",
					["launch_live_test_url"] = "https://app.crossbrowsertesting.com/livetests/run/" + id
				};
				Sessions.Add(session);
				Console.WriteLine("live test {0}: {1} on {2}", id, url, browser);
				return session.ToString(Formatting.None);
			}

			var found = int.TryParse(path.Substring("/api/v3/livetests/".Length), out var sessionId)
				? Sessions.FirstOrDefault(s => (int)s["live_test_id"] == sessionId && (string)s["username"] == user) : null;
			if (found == null)
			{
				status = 404;
				return Message("There is no live test " + path.Substring("/api/v3/livetests/".Length) + ".");
			}
			if (method == "DELETE")
			{
				found["active"] = false;
				found["state"] = "finished";
				found["finish_date"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
				Console.WriteLine("live test {0} ended", sessionId);
			}
			else if (method != "GET")
			{
				status = 405;
				return Message("Method not allowed");
			}
			return found.ToString(Formatting.None);
		}

		private static string Message(string text)
		{
			return new JObject { ["message"] = text }.ToString(Formatting.None);
		}

		private static string ReadLine(Stream stream)
		{
			var bytes = new List<byte>();
			for (var b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
			{
				if (b < 0) throw new IOException("The connection closed.");
				if (b != '\r') bytes.Add((byte)b);
			}
			return Encoding.ASCII.GetString(bytes.ToArray());
		}

		private static void Write(Stream stream, string text)
		{
			var bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
