using System;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Lorbevel.Core;
using Xunit;

// The library's settings live in one registry file that the test classes write: they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorbevel.Tests
{
	/// <summary>The programs the library's data comes from: the public REST API (trial signup, http://127.0.0.1:8088/) and
	/// InternalAPI on the IIS stand-in, a trial account logged in there with its department selected, and the library's
	/// container as the ASP UI makes it.</summary>
	public sealed class LorbevelPrograms : IDisposable
	{
		public const string AppCode = "agSP";

		public LorbevelPrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			try
			{
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Account = TrialAccount.Create(RestApi, InternalApi);
				InternalApi.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + Account.Email + "\",\"Password\":\"" + Account.Password + "\"}",
					null, cookies: Cookies);
				var depts = InternalApi.Send("GET", "/api/login/depts", null, null, cookies: Cookies).Body;
				DeptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
				ProjectId = int.Parse(Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value);
				DeptSession.Select(InternalApi, Cookies, DeptId);
				var users = RestApi.Send("GET", "/api/v1/depts/" + DeptId + "/users", null, Account.BasicAuth).Body;
				UserId = int.Parse(Regex.Match(users, "\"id\":(\\d+)").Groups[1].Value);
				Kit = new JalvaToKit();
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

		public CookieContainer Cookies { get; } = new CookieContainer();

		public int DeptId { get; }

		public int ProjectId { get; }

		public int UserId { get; }

		public JalvaToKit Kit { get; }

		/// <summary>Sends a request to InternalAPI as the trial's person; {p} stands for the trial's project.</summary>
		public RunningProgram.Reply Api(string method, string path, string body = null)
		{
			return InternalApi.Send(method, path.Replace("{p}", ProjectId.ToString()), body, null, cookies: Cookies);
		}

		/// <summary>The first "Id" (or "id") of a JSON answer.</summary>
		public static int Id(string json)
		{
			return int.Parse(Regex.Match(json ?? "", "\"[Ii]d\":(\\d+)").Groups[1].Value);
		}

		public void Dispose()
		{
			Kit?.Dispose();
			RestApi?.Dispose();
			InternalApi?.Dispose();
		}
	}
}
