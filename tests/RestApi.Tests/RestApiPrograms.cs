using System;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RestApi.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), and InternalAPI on the IIS
	/// stand-in, where a trial account sets its first password.</summary>
	public sealed class RestApiPrograms : IDisposable
	{
		public RestApiPrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			try
			{
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
			}
			catch
			{
				RestApi.Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public void Dispose()
		{
			RestApi.Dispose();
			InternalApi.Dispose();
		}
	}

	[CollectionDefinition("REST API")]
	public class RestApiCollection : ICollectionFixture<RestApiPrograms>
	{
	}
}
