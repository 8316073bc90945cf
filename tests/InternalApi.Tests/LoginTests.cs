/*
 * Drives InternalAPI's login endpoints with a fresh trial account per test, made through the REST
 * API's signup. LogIn posts the credentials, checks the reply names the user and returns the
 * cookie container that carries the session into later calls; other calls use the account's Basic
 * auth or an API key instead. All tests share the two running programs of the "InternalAPI"
 * collection, and the assembly runs them one at a time.
 */
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace InternalApi.Tests
{
	/// <summary>The login of a trial account made through the REST API's signup.</summary>
	[Collection("InternalAPI")]
	public class LoginTests
	{
		private readonly InternalApiPrograms _programs;

		public LoginTests(InternalApiPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// Every call in these tests goes to InternalAPI; the REST API is used only to sign the
		/// account up.
		/// </summary>
		private RunningProgram Api { get { return _programs.InternalApi; } }

		private CookieContainer LogIn(TrialAccount account)
		{
			var cookies = new CookieContainer();
			var auth = Api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" + account.Password + "\"}",
				null, cookies: cookies);
			Assert.Equal(200, auth.Status);
			Assert.Contains("\"UserName\":\"" + account.Email + "\"", auth.Body);
			// These cookies hold the session; calls made without them are not signed in.
			return cookies;
		}

		/// <summary>The first logon sets the password with the signup's token, which is then used up; the new password
		/// logs in.</summary>
		[Fact]
		public void FirstLogonSetsThePasswordWithTheSignupTokenThenLogsIn()
		{
			// SetPassword spends the signup token on the first password.
			var account = TrialAccount.SignUp(_programs.RestApi).SetPassword(Api);

			// The same token a second time is refused, since it was used up above.
			var again = Api.Send("POST", "/api/login/resetpassword", "{\"Token\":\"" + account.Token + "\",\"NewPassword\":\"Other-123x\"}", null);
			Assert.Contains("Unable to reset the password. Either the token is invalid or the user does not exist.", again.Body);

			LogIn(account);
		}

		[Fact]
		public void StatusTellsWhetherTheSessionIsSignedIn()
		{
			var account = TrialAccount.Create(_programs.RestApi, Api);
			var cookies = new CookieContainer();
			// An empty container carries no session cookie.
			Assert.Contains("\"SignedIn\":false", Api.Send("GET", "/api/login/status", null, null, cookies: cookies).Body);

			cookies = LogIn(account);
			var status = Api.Send("GET", "/api/login/status", null, null, cookies: cookies);
			Assert.Equal(200, status.Status);
			Assert.Contains("\"SignedIn\":true", status.Body);
		}

		/// <summary>The trial's department is listed with its project; choosing it meets the licensed-users check, which
		/// refuses with the shipped signing key.</summary>
		[Fact]
		public void DepartmentsListTheTrialDepartmentAndTheSwitchMeetsTheLicenceCheck()
		{
			var cookies = LogIn(TrialAccount.Create(_programs.RestApi, Api));

			var depts = Api.Send("GET", "/api/login/depts", null, null, cookies: cookies);
			Assert.Equal(200, depts.Status);
			// A trial account has a single department, so the first DeptId matched below is its
			// own.
			Assert.Contains("\"Total\":1", depts.Body);
			Assert.Contains("\"IsTrial\":true", depts.Body);
			var deptId = Regex.Match(depts.Body, "\"DeptId\":(\\d+)").Groups[1].Value;
			var projectId = Regex.Match(depts.Body, "\"LastProjectId\":(\\d+)").Groups[1].Value;
			Assert.Contains("\"AllowedProjects\":[" + projectId + "]", depts.Body);

			var one = Api.Send("GET", "/api/login/depts/" + deptId, null, null, cookies: cookies);
			// The trailing comma keeps, say, id 12 from matching inside 123.
			Assert.Contains("\"DeptId\":" + deptId + ",", one.Body);

			var choose = Api.Send("POST", "/api/login/depts", "{\"DeptId\":" + deptId + "}", null, cookies: cookies);
			Assert.Contains("[LicenseNbrUsersError]", choose.Body);
		}

		[Fact]
		public void LogoutEndsTheSession()
		{
			var cookies = LogIn(TrialAccount.Create(_programs.RestApi, Api));

			Assert.Equal(200, Api.Send("GET", "/api/auth/logout", null, null, cookies: cookies).Status);

			Assert.Contains("\"SignedIn\":false", Api.Send("GET", "/api/login/status", null, null, cookies: cookies).Body);
			// The logged-out session's cookies are now unauthorised for a protected call.
			Assert.Equal(401, Api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Status);
		}

		/// <summary>The API key of the person's department (Basic auth) stays the same on a second call and logs in
		/// through the apikey provider; a department id of 0 is refused.</summary>
		[Fact]
		public void ApiKeyOfTheDepartmentLogsIn()
		{
			var account = TrialAccount.Create(_programs.RestApi, Api);
			var depts = Api.Send("GET", "/api/login/depts", null, null, cookies: LogIn(account));
			var deptId = Regex.Match(depts.Body, "\"DeptId\":(\\d+)").Groups[1].Value;

			// Basic auth only, without cookies.
			var key = Api.Send("GET", "/api/apikey?DeptId=" + deptId, null, account.BasicAuth);
			Assert.Equal(200, key.Status);
			// Thirty-six hex digits and hyphens, the shape of a GUID.
			var apiKey = Regex.Match(key.Body, "\"ApiKey\":\"([0-9a-f-]{36})\"").Groups[1].Value;
			Assert.NotEmpty(apiKey);
			Assert.Contains(apiKey, Api.Send("GET", "/api/apikey?DeptId=" + deptId, null, account.BasicAuth).Body);

			// A new container, so a sign-in seen below can only come from the API key.
			var cookies = new CookieContainer();
			Assert.Equal(200, Api.Send("POST", "/api/auth/apikey", "{\"ApiKey\":\"" + apiKey + "\"}", null, cookies: cookies).Status);
			Assert.Contains("\"SignedIn\":true", Api.Send("GET", "/api/login/status", null, null, cookies: cookies).Body);

			Assert.Contains("Invalid DeptId.", Api.Send("GET", "/api/apikey?DeptId=0", null, account.BasicAuth).Body);
		}

		/// <summary>A login with the old password right after a password change is refused, though that password had
		/// just logged in.</summary>
		[Fact]
		public void AfterAPasswordChangeTheOldPasswordIsRefused()
		{
			var account = TrialAccount.Create(_programs.RestApi, Api);
			LogIn(account);

			var change = Api.Send("POST", "/api/login/changepassword", "{\"Email\":\"" + account.Email + "\",\"OldPassword\":\"" +
				account.Password + "\",\"NewPassword\":\"Changed-123x9A\"}", null);
			// Any 2xx status passes; on failure the whole reply is shown.
			Assert.True(change.Status / 100 == 2, change.ToString());

			var old = Api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" + account.Password + "\"}", null);
			Assert.Contains("[InvalidCredentials]An invalid password or email address was specified.", old.Body);
		}

		[Fact]
		public void WrongPasswordIsRefusedAsInvalidCredentials()
		{
			var account = TrialAccount.Create(_programs.RestApi, Api);

			// The "not-" prefix makes the password certainly wrong for an account that exists.
			var wrong = Api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"not-" + account.Password + "\"}", null);
			Assert.Contains("[InvalidCredentials]An invalid password or email address was specified.", wrong.Body);
		}
	}
}
