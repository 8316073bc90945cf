using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Jira.Tests
{
	/// <summary>The connector's /Version, open to all, and its API-key check on every other call.</summary>
	[Collection("Jira")]
	public class ConnectorApiKeyTests
	{
		private readonly JiraPrograms _programs;

		public ConnectorApiKeyTests(JiraPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>The version needs no key; a call without a key, with a key of the wrong form or with an unknown key is
		/// refused with the code's own message; the API key that InternalAPI gives the trial's person is taken.</summary>
		[Fact]
		public void VersionIsOpenAndOtherCallsNeedTheDepartmentsApiKey()
		{
			var version = _programs.SendToConnector("GET", "/Version", null, null);
			Assert.Equal(200, version.Status);
			Assert.Matches("\"Version\":\"\\d+\\.\\d+\\.\\d+\\.\\d+\"", version.Body);

			const string instance = "{\"InstanceId\":\"6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11\"}";
			// The host's own exception handler writes the refusal: an ErrorResponse with the status code of the exception.
			Assert.Contains("{\"ErrorCode\":\"401\",\"Message\":\"The API key is missing.\"}",
				_programs.SendToConnector("POST", "/InstanceSettingsChanged", instance, null).Body);
			Assert.Contains("Invalid API key format. API key: 'abc'.", _programs.SendToConnector("POST", "/InstanceSettingsChanged", instance, "abc").Body);
			Assert.Contains("{\"ErrorCode\":\"401\",\"Message\":\"Invalid API key.\"}",
				_programs.SendToConnector("POST", "/InstanceSettingsChanged", instance, "0b6e3c4d-1111-4222-8333-944455556666").Body);

			var api = _programs.InternalApi;
			var account = TrialAccount.Create(_programs.RestApi, api);
			var cookies = new CookieContainer();
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" + account.Password + "\"}",
				null, cookies: cookies).Status);
			var deptId = Regex.Match(api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body, "\"DeptId\":(\\d+)").Groups[1].Value;
			var apiKey = Regex.Match(api.Send("GET", "/api/apikey?DeptId=" + deptId, null, account.BasicAuth).Body, "\"ApiKey\":\"([0-9a-f-]{36})\"").Groups[1].Value;

			var taken = _programs.SendToConnector("POST", "/InstanceSettingsChanged", instance, apiKey);
			Assert.True(taken.Status / 100 == 2 && !(taken.Body ?? "").Contains("ErrorCode"), taken.ToString());
		}
	}
}
