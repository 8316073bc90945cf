using System;
using System.IO;
using System.Net;
using System.Text;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jira.Tests
{
	/// <summary>The Jira connector service as its README start runs it (mono-service, in the foreground so that the test
	/// ends it; webhooks on http://127.0.0.1:8089/ per its App.config), with InternalAPI (http://127.0.0.1:8797/) and the
	/// public REST API (http://127.0.0.1:8088/), whose trial signup makes each test's account.</summary>
	public sealed class JiraPrograms : IDisposable
	{
		public JiraPrograms()
		{
			try
			{
				var bin = Path.Combine(RunningProgram.Root, "evsaRio.WinService/src/bin/Debug");
				RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Jira = new RunningProgram("stubs/JiraServer/bin/Debug/JiraServer.exe", "--port 8270 --admin " + JiraAdmin, "http://127.0.0.1:8270/",
					"/rest/connector/1.0/version");
				StartHub();
				// mono-service does not start while the lock file of an ended earlier run is still there.
				File.Delete("/tmp/evsario-tests.lock");
				Connector = new RunningProgram("/usr/lib/mono/4.5/mono-service.exe", "-d:" + bin + " -l:/tmp/evsario-tests.lock " + bin +
					"/evsaRio.WinService.exe", "http://127.0.0.1:8089/", "/Version");
			}
			catch
			{
				// A fixture whose constructor fails is not disposed: the programs it started are ended here.
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public RunningProgram Connector { get; }

		public RunningProgram Hub { get; private set; }

		/// <summary>The notification hub (valreVio) whose socket the connector listens on, as it runs beside the connector.</summary>
		public void StartHub()
		{
			Hub = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app valreVio/src --port 8795", "http://127.0.0.1:8795/", "/");
		}

		/// <summary>The Jira stand-in (stubs/JiraServer) and its administrator's login:password.</summary>
		public RunningProgram Jira { get; }

		public const string JiraAdmin = "jadmin:Jira-Admin-1";

		/// <summary>A request to the connector with its x-api-key header (none when apiKey is null).</summary>
		public RunningProgram.Reply SendToConnector(string method, string path, string body, string apiKey)
		{
			var request = (HttpWebRequest)WebRequest.Create(Connector.BaseUrl.TrimEnd('/') + path);
			request.Method = method;
			request.Accept = "application/json";
			if (apiKey != null) request.Headers["x-api-key"] = apiKey;
			try
			{
				if (body != null)
				{
					request.ContentType = "application/json";
					var bytes = Encoding.UTF8.GetBytes(body);
					using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
				}
				using (var response = (HttpWebResponse)request.GetResponse()) return RunningProgram.Reply.From(response);
			}
			catch (WebException e) when (e.Response is HttpWebResponse failed)
			{
				using (failed) return RunningProgram.Reply.From(failed);
			}
		}

		public void Dispose()
		{
			Connector?.Dispose();
			Hub?.Dispose();
			Jira?.Dispose();
			RestApi?.Dispose();
			InternalApi?.Dispose();
		}
	}

	[CollectionDefinition("Jira")]
	public class JiraCollection : ICollectionFixture<JiraPrograms>
	{
	}
}
