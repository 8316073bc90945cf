using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Testing.Tests
{
	/// <summary>CrossBrowserTesting live tests through InternalAPI (/api/ui/projects/{p}/cbtlivetests), as the trial's
	/// person behind the department switch, against the CrossBrowserTesting stand-in. The live tests go to the loopback
	/// URL of the department's integration; the browser catalogue comes from the fixed address of the code
	/// (https://crossbrowsertesting.com/api/v3/livetests/browsers), which the setup points at this machine: a hosts
	/// entry, a certificate that Mono trusts, the stand-in's TLS port 443.</summary>
	[Collection("Testing")]
	public sealed class CBTLiveTestTests : IDisposable
	{
		private const string Host = "crossbrowsertesting.com";
		private const string Login = "cbt@example.test:u1f2k3e4y";
		private const string Catalogue = "[" +
			"{\"name\":\"Windows 10\",\"api_name\":\"Win10\",\"device\":\"desktop\",\"browsers\":[{\"name\":\"Chrome 120\",\"api_name\":\"Chrome120x64\"}," +
			"{\"name\":\"Firefox 121\",\"api_name\":\"FF121x64\"}],\"resolutions\":[{\"name\":\"1366x768\"},{\"name\":\"1920x1080\"}]}," +
			"{\"name\":\"Mac OSX 14\",\"api_name\":\"Mac14\",\"device\":\"desktop\",\"browsers\":[{\"name\":\"Safari 17\",\"api_name\":\"Safari17\"}]," +
			"\"resolutions\":[{\"name\":\"1920x1200\"}]}," +
			"{\"name\":\"iPhone 15\",\"api_name\":\"iPhone15-iOS17\",\"device\":\"mobile\",\"browsers\":[{\"name\":\"Mobile Safari 17\"," +
			"\"api_name\":\"MblSafari17.0\"}],\"resolutions\":[{\"name\":\"1179x2556\"}]}]";

		private readonly TestingPrograms _programs;
		private readonly CookieContainer _cookies = new CookieContainer();
		private readonly RunningProgram _cbt;

		public CBTLiveTestTests(TestingPrograms programs)
		{
			_programs = programs;
			var dir = Path.Combine(Path.GetTempPath(), "crossbrowsertesting");
			Directory.CreateDirectory(dir);
			var cert = Path.Combine(dir, "cert.pem");
			if (!File.Exists(Path.Combine(dir, "cert.pfx")))
			{
				Run("openssl", "req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=" + Host + " -addext subjectAltName=DNS:" + Host +
					" -keyout \"" + Path.Combine(dir, "key.pem") + "\" -out \"" + cert + "\"");
				Run("openssl", "pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -in \"" + cert + "\" -inkey \"" + Path.Combine(dir, "key.pem") + "\" -out \"" +
					Path.Combine(dir, "cert.pfx") + "\"");
			}
			// The user's own trust store of Mono (beside the machine's): cert-sync keeps in it the certificates of the file.
			Run("cert-sync", "--user \"" + cert + "\"");
			var hosts = File.ReadAllText("/etc/hosts");
			if (!Regex.IsMatch(hosts, @"\s" + Regex.Escape(Host) + @"(\s|$)"))
				File.AppendAllText("/etc/hosts", (hosts.EndsWith("\n") ? "" : "\n") + "127.0.0.1 " + Host + "\n");
			var catalogue = Path.Combine(dir, "browsers.json");
			File.WriteAllText(catalogue, Catalogue);
			// InternalAPI keeps the catalogue for a day in its cache (Redis): this run reads it from the stand-in.
			using (var redis = new TcpClient("127.0.0.1", 6379))
			{
				var del = Encoding.ASCII.GetBytes("*2\r\n$3\r\nDEL\r\n$6\r\nCBT_OS\r\n");
				redis.GetStream().Write(del, 0, del.Length);
				redis.GetStream().Read(new byte[64], 0, 64);
			}

			var api = _programs.InternalApi;
			api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + _programs.Account.Email + "\",\"Password\":\"" + _programs.Account.Password + "\"}",
				null, cookies: _cookies);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: _cookies).Body;
			DeptSession.Select(api, _cookies, int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value));
			_cbt = new RunningProgram("stubs/CrossBrowserTesting/bin/Debug/CrossBrowserTesting.exe", "--port 8273 --login " + Login +
				" --catalogue \"" + catalogue + "\" --tls-port 443 --cert \"" + Path.Combine(dir, "cert.pfx") + "\"", "http://127.0.0.1:8273/",
				"/api/v3/livetests/browsers");
		}

		private RunningProgram.Reply Ui(string method, string path, string body = null)
		{
			return _programs.InternalApi.Send(method, "/api/ui/projects/" + _programs.ProjectId + path, body, null, cookies: _cookies);
		}

		private static void Run(string program, string arguments)
		{
			using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true,
				RedirectStandardError = true }))
			{
				process.StandardOutput.ReadToEnd();
				var error = process.StandardError.ReadToEnd();
				process.WaitForExit();
				if (process.ExitCode != 0) throw new InvalidOperationException(program + " " + arguments + ": " + error);
			}
		}

		private static int Id(RunningProgram.Reply reply)
		{
			return int.Parse(Regex.Match(reply.Body ?? "", "\"Id\":(\\d+)").Groups[1].Value);
		}

		/// <summary>A department without the integration is refused; once it is added (a loopback URL), a live test starts
		/// for a URL on an OS, browser and resolution of the catalogue, and through an IsCBT test configuration; GET gives
		/// a session back, DELETE ends it; a browser the catalogue lacks for the OS gets the code's own error.</summary>
		[Fact]
		public void LiveTestsStartShowAndEnd()
		{
			const string windows = "{\"URL\":\"https://shop.example.test/\",\"OperatingSystem\":\"Windows 10\",\"Browser\":\"Chrome 120\",\"Resolution\":\"1920x1080\"}";
			Assert.Contains("Integration with CrossBrowserTesting is disabled.", Ui("POST", "/cbtlivetests", windows).Body);

			var login = Login.Split(':');
			var instance = _programs.InternalApi.Send("POST", "/api/integration/instances", "{\"Type\":\"CrossBrowserTesting\",\"Name\":\"Live tests\"," +
				"\"Url\":\"" + _cbt.BaseUrl + "api/v3\",\"Login\":\"" + login[0] + "\",\"Password\":\"" + login[1] + "\",\"IsActive\":true}", null, cookies: _cookies);
			Assert.True(instance.Status == 200, instance.ToString());
			Assert.Contains("\"Configured\":true", instance.Body);

			var started = Ui("POST", "/cbtlivetests", windows);
			Assert.True(started.Status == 200, started.ToString());
			var id = Id(started);
			Assert.Contains("\"Active\":true", started.Body);
			Assert.Contains("\"LaunchLiveTestUrl\":\"https://app.crossbrowsertesting.com/livetests/run/" + id + "?custom-toolbar=zalnetia\"", started.Body);
			var session = _cbt.Send("GET", "/api/v3/livetests/" + id, null, Login).Body;
			Assert.Contains("\"url\":\"https://shop.example.test/\"", session);
			Assert.Contains("\"browser\":\"Win10|Chrome120x64|1920x1080\"", session);
			Assert.Contains("\"State\":\"running\"", Ui("GET", "/cbtlivetests/" + id).Body);
			Assert.Equal(204, Ui("DELETE", "/cbtlivetests/" + id).Status);
			var ended = Ui("GET", "/cbtlivetests/" + id).Body;
			Assert.Contains("\"Id\":" + id + ",\"Active\":false,\"State\":\"finished\"", ended);

			var configuration = Ui("POST", "/testconfigurations", "{\"Title\":\"Safari on the Mac\",\"IsActive\":true,\"IsCBT\":true," +
				"\"OperatingSystem\":\"Mac OSX 14\",\"Browser\":\"Safari 17\",\"Resolution\":\"1920x1200\"}");
			Assert.Equal(200, configuration.Status);
			var byConfiguration = Ui("POST", "/cbtlivetests", "{\"URL\":\"https://shop.example.test/cart\",\"TestConfigId\":" + Id(configuration) + "}");
			Assert.True(byConfiguration.Status == 200, byConfiguration.ToString());
			Assert.Contains("\"browser\":\"Mac14|Safari17|1920x1200\"", _cbt.Send("GET", "/api/v3/livetests/" + Id(byConfiguration), null, Login).Body);

			var unsupported = Ui("POST", "/cbtlivetests", "{\"URL\":\"https://shop.example.test/\",\"OperatingSystem\":\"Mac OSX 14\",\"Browser\":\"Chrome 120\"," +
				"\"Resolution\":\"1920x1200\"}");
			Assert.Contains("CrossBrowserTesting services do not support running Chrome 120 on Mac OSX 14.", unsupported.Body);
		}

		public void Dispose()
		{
			_cbt?.Dispose();
		}
	}
}
