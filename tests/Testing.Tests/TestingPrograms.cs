using System;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testing.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), InternalAPI on the IIS stand-in
	/// (where the trial account sets its first password), and one trial account with its project.</summary>
	public sealed class TestingPrograms : IDisposable
	{
		public TestingPrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			try
			{
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Account = TrialAccount.Create(RestApi, InternalApi);
				var projects = RestApi.Send("GET", "/api/v1/projects", null, Account.BasicAuth);
				ProjectId = int.Parse(Regex.Match(projects.Body ?? "", "\"id\":(\\d+)").Groups[1].Value);
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public TrialAccount Account { get; }

		/// <summary>The trial's project.</summary>
		public int ProjectId { get; }

		private RunningProgram _soap;

		/// <summary>The SOAP API (http://127.0.0.1:51640/), started on first use.</summary>
		public RunningProgram Soap
		{
			get { return _soap ?? (_soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "", "http://127.0.0.1:51640/", "/zenrivia.asmx")); }
		}

		/// <summary>Sends a request to the REST API as the trial's person.</summary>
		public RunningProgram.Reply Rest(string method, string path, string body = null)
		{
			return RestApi.Send(method, path.Replace("{p}", ProjectId.ToString()), body, Account.BasicAuth);
		}

		/// <summary>The first "id" of a reply.</summary>
		public static int Id(RunningProgram.Reply reply)
		{
			return int.Parse(Regex.Match(reply.Body ?? "", "\"id\":(\\d+)").Groups[1].Value);
		}

		public void Dispose()
		{
			RestApi?.Dispose();
			InternalApi?.Dispose();
			_soap?.Dispose();
		}
	}

	[CollectionDefinition("Testing")]
	public class TestingCollection : ICollectionFixture<TestingPrograms>
	{
	}
}
