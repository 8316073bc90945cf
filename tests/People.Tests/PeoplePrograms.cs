using System;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace People.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), and InternalAPI on the IIS
	/// stand-in, where a trial account sets its first password.</summary>
	public sealed class PeoplePrograms : IDisposable
	{
		public PeoplePrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
				"http://127.0.0.1:8797/", "/api/login/status");
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		/// <summary>A REST GET as the account; fails the test unless it answers 200.</summary>
		public JObject Get(TrialAccount account, string path)
		{
			var reply = RestApi.Send("GET", path, null, account.BasicAuth);
			Assert.True(reply.Status == 200, path + ": " + reply);
			return JObject.Parse(reply.Body);
		}

		public void Dispose()
		{
			RestApi.Dispose();
			InternalApi.Dispose();
		}
	}

	[CollectionDefinition("People")]
	public class PeopleCollection : ICollectionFixture<PeoplePrograms>
	{
	}
}
