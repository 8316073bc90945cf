/*
 * Logs a trial account in and reads its department and project ids. It checks that the project
 * combobox is refused before the department is selected, then selects it through DeptSession and
 * expects the Sample Project listed under the project id.
 */
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace InternalApi.Tests
{
	/// <summary>Department-scoped calls begin behind the department switch (whose licensed-users check refuses here):
	/// the session in Redis set up as the switch leaves it.</summary>
	[Collection("InternalAPI")]
	public class DeptSessionTests
	{
		private readonly InternalApiPrograms _programs;

		public DeptSessionTests(InternalApiPrograms programs)
		{
			_programs = programs;
		}

		[Fact]
		public void ProjectsOfTheSelectedDepartmentListTheSignupsProject()
		{
			var api = _programs.InternalApi;
			var account = TrialAccount.Create(_programs.RestApi, api);
			var cookies = new CookieContainer();
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" +
				account.Password + "\"}", null, cookies: cookies).Status);
			var depts = api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body;
			var deptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
			var projectId = Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value;

			// The same request, made before the department is selected, answers with this text.
			Assert.Contains("The department is not selected", api.Send("GET", "/api/ui/projects/combobox?Filter=Sample", null, null, cookies: cookies).Body);

			DeptSession.Select(api, cookies, deptId);
			var projects = api.Send("GET", "/api/ui/projects/combobox?Filter=Sample", null, null, cookies: cookies);
			Assert.Equal(200, projects.Status);
			// Value holds the project id as a quoted string.
			Assert.Contains("{\"Value\":\"" + projectId + "\",\"Caption\":\"Sample Project\"", projects.Body);
		}
	}
}
