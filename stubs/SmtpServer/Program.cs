// Stand-in for an SMTP mail server: the batch jobs (BatchJobs, run by ConsoleRunner and SoltaVo) send their e-mails through
// System.Net.Mail.SmtpClient to the server their settings name. None can be had here, so this one listens on loopback,
// takes each message (RFC 5321: HELO/EHLO, AUTH LOGIN/PLAIN accepted as given, MAIL, RCPT, DATA, RSET, NOOP, QUIT) and
// writes it, as sent, to <folder>/<time>-<n>.eml with the envelope in X-Envelope-From/X-Envelope-To lines on top.
// Start: mono SmtpServer.exe --port 2525 --dir /var/lib/backend/mail
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServer
{
	public static class Program
	{
		private static int _count;

		public static int Main(string[] args)
		{
			var port = 2525;
			var folder = Path.Combine(Path.GetTempPath(), "mail");
			for (var i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--dir") folder = args[i + 1];
			}
			Directory.CreateDirectory(folder);
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SMTP on 127.0.0.1:{0}, messages to {1}", port, folder);
			while (true)
			{
				var client = listener.AcceptTcpClient();
				new Thread(() => Serve(client, folder)) { IsBackground = true }.Start();
			}
		}

		private static void Serve(TcpClient client, string folder)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				string from = null;
				var to = new List<string>();
				writer.WriteLine("220 localhost SMTP stand-in ready");
				try
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						var verb = (line.Length >= 4 ? line.Substring(0, 4) : line).ToUpperInvariant();
						switch (verb)
						{
							case "EHLO":
								writer.WriteLine("250-localhost");
								writer.WriteLine("250-AUTH LOGIN PLAIN");
								writer.WriteLine("250 8BITMIME");
								break;
							case "HELO":
								writer.WriteLine("250 localhost");
								break;
							case "AUTH":
								// The credentials are taken as given: there are no accounts to check them against.
								if (line.ToUpperInvariant().StartsWith("AUTH LOGIN"))
								{
									var parts = line.Split(' ');
									if (parts.Length < 3)
									{
										writer.WriteLine("334 VXNlcm5hbWU6");
										reader.ReadLine();
									}
									writer.WriteLine("334 UGFzc3dvcmQ6");
									reader.ReadLine();
								}
								writer.WriteLine("235 2.7.0 Authentication successful");
								break;
							case "MAIL":
								from = Address(line);
								to.Clear();
								writer.WriteLine("250 OK");
								break;
							case "RCPT":
								if (from == null)
								{
									writer.WriteLine("503 5.5.1 MAIL first");
									break;
								}
								to.Add(Address(line));
								writer.WriteLine("250 OK");
								break;
							case "DATA":
								if (to.Count == 0)
								{
									writer.WriteLine("554 5.5.1 No valid recipients");
									break;
								}
								writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
								var message = new StringBuilder();
								message.Append("X-Envelope-From: ").Append(from).Append("\r\n");
								message.Append("X-Envelope-To: ").Append(string.Join(", ", to)).Append("\r\n");
								while ((line = reader.ReadLine()) != null && line != ".")
								{
									message.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
								}
								var name = string.Format("{0:yyyyMMdd-HHmmss-fff}-{1}.eml", DateTime.Now, Interlocked.Increment(ref _count));
								File.WriteAllText(Path.Combine(folder, name + ".part"), message.ToString(), Encoding.ASCII);
								File.Move(Path.Combine(folder, name + ".part"), Path.Combine(folder, name));
								Console.WriteLine("{0}: from {1} to {2}", name, from, string.Join(", ", to));
								from = null;
								to.Clear();
								writer.WriteLine("250 OK queued as " + name);
								break;
							case "RSET":
								from = null;
								to.Clear();
								writer.WriteLine("250 OK");
								break;
							case "NOOP":
								writer.WriteLine("250 OK");
								break;
							case "QUIT":
								writer.WriteLine("221 Bye");
								return;
							default:
								writer.WriteLine("502 5.5.2 Command not implemented");
								break;
						}
					}
				}
				catch (IOException)
				{
				}
			}
		}

		/// <summary>The address inside the angle brackets of "MAIL FROM:&lt;a@b&gt;" / "RCPT TO:&lt;a@b&gt;".</summary>
		private static string Address(string line)
		{
			var start = line.IndexOf('<');
			var end = line.IndexOf('>', start + 1);
			return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
		}
	}
}
