using System;
using System.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Items.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), InternalAPI on the IIS stand-in
	/// (where the trial account sets its first password), and one trial account with its sample project.</summary>
	public sealed class ItemsPrograms : IDisposable
	{
		public ItemsPrograms()
		{
			RestApi = new RunningProgram("AlmeViaHostStart/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			try
			{
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app 072_ralbeRioHostAspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Account = TrialAccount.Create(RestApi, InternalApi);
				var projects = RestApi.Send("GET", "/api/v1/projects", null, Account.BasicAuth);
				Assert.Equal(200, projects.Status);
				ProjectId = (int)JObject.Parse(projects.Body)["results"].Single(p => (string)p["proj_name"] == "Sample Project")["id"];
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

		public int ProjectId { get; }

		public void Dispose()
		{
			RestApi.Dispose();
			InternalApi?.Dispose();
		}
	}

	[CollectionDefinition("Items")]
	public class ItemsCollection : ICollectionFixture<ItemsPrograms>
	{
	}
}
