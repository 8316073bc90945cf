using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), InternalAPI on the IIS stand-in
	/// (where the trial account sets its first password), the SMTP stand-in on the port of the REST API's App.config
	/// writing each message to a folder, one trial account with its sample project and two defects made through the
	/// REST API, on which the shared parts (files, notes, links, folders, audits, e-mail) are tried.</summary>
	public sealed class CommonPrograms : IDisposable
	{
		public readonly string MailDir = Path.Combine(Path.GetTempPath(), "common-mail-" + Guid.NewGuid().ToString("N"));
		private readonly Process _smtp;
		private CookieContainer _internal;
		private RunningProgram _soap;
		private string _soapAuthentication;

		public CommonPrograms()
		{
			Directory.CreateDirectory(MailDir);
			if (Listening(2525)) throw new InvalidOperationException("Another program holds the SMTP port 2525.");
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(RunningProgram.Root, "stubs/SmtpServer/bin/Debug/SmtpServer.exe") +
				"\" --port 2525 --dir \"" + MailDir + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
			_smtp = Process.Start(start);
			for (var tries = 0; !Listening(2525); tries++)
			{
				if (tries > 60 || _smtp.HasExited) throw new InvalidOperationException("The SMTP stand-in did not start.");
				Thread.Sleep(250);
			}
			try
			{
				RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Account = TrialAccount.Create(RestApi, InternalApi);
				var projects = RestApi.Send("GET", "/api/v1/projects", null, Account.BasicAuth);
				Assert.True(projects.Status == 200, projects.ToString());
				ProjectId = (int)JObject.Parse(projects.Body)["results"].Single(p => (string)p["proj_name"] == "Sample Project")["id"];
				Project = "/api/v1/projects/" + ProjectId;
				DefectIds = new[] { "Crash on save", "Wrong total" }
					.Select(t => (int)Send("POST", Project + "/defects", "{\"title\":\"" + t + "\",\"status\":\"Active\"}", 200)["id"]).ToArray();
			}
			catch
			{
				// xunit disposes no fixture whose constructor failed: the programs started so far end here.
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public TrialAccount Account { get; }

		public int ProjectId { get; }

		/// <summary>/api/v1/projects/{ProjectId}</summary>
		public string Project { get; }

		public int[] DefectIds { get; }

		/// <summary>Sends a JSON request as the account and checks the status.</summary>
		public JToken Send(string method, string path, string body, int status)
		{
			var reply = RestApi.Send(method, path, body, Account.BasicAuth);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		/// <summary>Uploads a file as multipart/form-data (no file when name is null); returns status and body.</summary>
		public RunningProgram.Reply Upload(string path, string fileName, byte[] content)
		{
			return Upload(Request("POST", path), fileName, content);
		}

		/// <summary>Uploads a file to InternalAPI in the account's session (as Upload).</summary>
		public RunningProgram.Reply UploadInternal(string path, string fileName, byte[] content)
		{
			return Upload(InternalRequest("POST", path), fileName, content);
		}

		private static RunningProgram.Reply Upload(HttpWebRequest request, string fileName, byte[] content)
		{
			var boundary = "----common" + Guid.NewGuid().ToString("N");
			var body = new MemoryStream();
			Action<string> text = s => { var b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
			if (fileName != null)
			{
				text("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName +
					"\"\r\nContent-Type: application/octet-stream\r\n\r\n");
				body.Write(content, 0, content.Length);
				text("\r\n");
			}
			text("--" + boundary + "\r\nContent-Disposition: form-data; name=\"comments\"\r\n\r\nuploaded by the test\r\n--" + boundary + "--\r\n");
			request.ContentType = "multipart/form-data; boundary=" + boundary;
			using (var stream = request.GetRequestStream()) body.WriteTo(stream);
			using (var reply = Reply(request))
			using (var reader = new StreamReader(reply.GetResponseStream()))
				return new RunningProgram.Reply { Status = (int)reply.StatusCode, Body = reader.ReadToEnd() };
		}

		/// <summary>The bytes a GET answers with (a file's content).</summary>
		public byte[] Download(string path)
		{
			return Download(Request("GET", path));
		}

		/// <summary>The bytes an InternalAPI GET answers with in the account's session.</summary>
		public byte[] DownloadInternal(string path)
		{
			return Download(InternalRequest("GET", path));
		}

		private static byte[] Download(HttpWebRequest request)
		{
			request.Accept = "*/*";
			using (var reply = Reply(request))
			using (var content = new MemoryStream())
			{
				Assert.Equal(HttpStatusCode.OK, reply.StatusCode);
				reply.GetResponseStream().CopyTo(content);
				return content.ToArray();
			}
		}

		/// <summary>The account's InternalAPI session: a login through /api/auth/credentials, then behind the department
		/// switch (DeptSession) in the department of the account's project.</summary>
		public CookieContainer Internal
		{
			get
			{
				if (_internal != null) return _internal;
				var cookies = new CookieContainer();
				var login = InternalApi.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + Account.Email + "\",\"Password\":\"" +
					Account.Password + "\"}", null, cookies: cookies);
				Assert.True(login.Status == 200, login.ToString());
				var depts = JObject.Parse(InternalApi.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body);
				DeptSession.Select(InternalApi, cookies, (int)depts["Results"][0]["DeptId"]);
				return _internal = cookies;
			}
		}

		/// <summary>/api/ui/projects/{ProjectId} of InternalAPI</summary>
		public string UiProject { get { return "/api/ui/projects/" + ProjectId; } }

		/// <summary>Sends a JSON request to InternalAPI in the account's session and checks the status.</summary>
		public JToken SendInternal(string method, string path, string body, int status)
		{
			var reply = InternalApi.Send(method, path, body, null, cookies: Internal);
			Assert.True(reply.Status == status, method + " " + path + ": " + reply);
			return string.IsNullOrEmpty(reply.Body) ? null : JToken.Parse(reply.Body);
		}

		public const string Alvora = "http://www.alvora.com/";

		/// <summary>The SOAP API as its README start runs it (http://127.0.0.1:51640/), started by the first SOAP test.</summary>
		public RunningProgram Soap
		{
			get
			{
				return _soap ?? (_soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "",
					"http://127.0.0.1:51640/", "/zenrivia.asmx"));
			}
		}

		/// <summary>A SOAP 1.2 call of an Alvora operation as the account in its project (its AuthenticationData first).</summary>
		public XDocument CallSoap(string operation, string parameters)
		{
			if (_soapAuthentication == null)
			{
				var login = Soap12("<GetLoginInfo xmlns=\"" + Alvora + "\"><Email>" + Account.Email + "</Email><Password>" + Account.Password +
					"</Password></GetLoginInfo>");
				Func<string, string> value = n => login.Descendants().First(e => e.Name.LocalName == n).Value;
				_soapAuthentication = "<AuthenticationData><AppCode>" + value("AppCode") + "</AppCode><DeptId>" + value("DeptId") +
					"</DeptId><ProjId>" + ProjectId + "</ProjId><UserId>" + value("UserId") + "</UserId><PassCode>" + Account.Password +
					"</PassCode></AuthenticationData>";
			}
			return Soap12("<" + operation + " xmlns=\"" + Alvora + "\">" + _soapAuthentication + parameters + "</" + operation + ">");
		}

		private XDocument Soap12(string body)
		{
			var reply = Soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"" +
				"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>" + body + "</soap12:Body></soap12:Envelope>", null,
				"application/soap+xml; charset=utf-8");
			return XDocument.Parse(reply.Body);
		}

		/// <summary>The messages the SMTP stand-in received for an address, as sent.</summary>
		public string[] MailsTo(string address)
		{
			return Directory.GetFiles(MailDir, "*.eml").OrderBy(x => x).Select(File.ReadAllText)
				.Where(x => x.Split('\n').First(l => l.StartsWith("X-Envelope-To:")).Contains(address)).ToArray();
		}

		private HttpWebRequest Request(string method, string path)
		{
			var request = (HttpWebRequest)WebRequest.Create(RestApi.BaseUrl.TrimEnd('/') + path);
			request.Method = method;
			request.Timeout = 120000;
			request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Account.BasicAuth));
			return request;
		}

		private HttpWebRequest InternalRequest(string method, string path)
		{
			var request = (HttpWebRequest)WebRequest.Create(InternalApi.BaseUrl.TrimEnd('/') + path);
			request.Method = method;
			request.Timeout = 120000;
			request.CookieContainer = Internal;
			return request;
		}

		private static HttpWebResponse Reply(HttpWebRequest request)
		{
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response is HttpWebResponse failed)
			{
				return failed;
			}
		}

		private static bool Listening(int port)
		{
			try
			{
				using (var client = new TcpClient()) { client.Connect(IPAddress.Loopback, port); return true; }
			}
			catch (SocketException)
			{
				return false;
			}
		}

		public void Dispose()
		{
			RestApi?.Dispose();
			InternalApi?.Dispose();
			_soap?.Dispose();
			try { if (!_smtp.HasExited) _smtp.Kill(); _smtp.WaitForExit(10000); } catch (InvalidOperationException) { }
			_smtp.Dispose();
		}
	}

	[CollectionDefinition("Common")]
	public class CommonCollection : ICollectionFixture<CommonPrograms>
	{
	}
}
