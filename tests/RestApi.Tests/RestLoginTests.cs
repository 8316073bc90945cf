using Backend.Tests;
using Xunit;

namespace RestApi.Tests
{
	[Collection("REST API")]
	public class RestLoginTests
	{
		private readonly RestApiPrograms _programs;

		public RestLoginTests(RestApiPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>The trial's person, with the password of the first logon, reads the trial's project through HTTP Basic;
		/// a wrong password is asked to authenticate.</summary>
		[Fact]
		public void TrialPersonListsItsProjectWithBasicAuth()
		{
			var account = TrialAccount.Create(_programs.RestApi, _programs.InternalApi);

			var projects = _programs.RestApi.Send("GET", "/api/v1/projects", null, account.BasicAuth);
			Assert.Equal(200, projects.Status);
			Assert.Contains("\"Sample Project\"", projects.Body);

			var wrong = _programs.RestApi.Send("GET", "/api/v1/projects", null, account.Email + ":not-" + account.Password);
			Assert.Equal(401, wrong.Status);
		}
	}
}
