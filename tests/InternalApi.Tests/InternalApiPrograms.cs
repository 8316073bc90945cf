using System;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InternalApi.Tests
{
	/// <summary>InternalAPI on the IIS stand-in as its README start runs it, and the public REST API (its README start,
	/// http://127.0.0.1:8088/), whose trial signup makes each test's account.</summary>
	public sealed class InternalApiPrograms : IDisposable
	{
		public InternalApiPrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
				"http://127.0.0.1:8797/", "/api/login/status");
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public void Dispose()
		{
			RestApi.Dispose();
			InternalApi.Dispose();
		}
	}

	[CollectionDefinition("InternalAPI")]
	public class InternalApiCollection : ICollectionFixture<InternalApiPrograms>
	{
	}
}
