using Backend.Tests;
using Xunit;

namespace RestApi.Tests
{
	[Collection("REST API")]
	public class TrialSignupTests
	{
		private readonly RunningProgram _restApi;

		public TrialSignupTests(RestApiPrograms programs)
		{
			_restApi = programs.RestApi;
		}

		/// <summary>The signup makes the trial, lists its time zones, refuses an empty e-mail with its validator's error
		/// and finds the applicant's trial when the same e-mail signs up again.</summary>
		[Fact]
		public void TrialSignupCreatesTheTrialAndChecksTheApplicant()
		{
			var zones = _restApi.Send("GET", "/api/v1/trial/timezones", null, null);
			Assert.Equal(200, zones.Status);
			Assert.Contains("\"" + TrialAccount.TimeZone + "\"", zones.Body);

			var account = TrialAccount.SignUp(_restApi);
			Assert.False(string.IsNullOrEmpty(account.Token));

			var again = _restApi.Send("POST", "/api/v1/trial", "{\"first_name\":\"Terry\",\"last_name\":\"Trial\",\"email\":\"" + account.Email +
				"\",\"company\":\"Other\",\"phone\":\"555-0100\",\"edition\":\"Standard\"}", null);
			Assert.Contains("\"Trial Exists\"", again.Body);
			Assert.Contains(account.Company, again.Body);

			var noEmail = _restApi.Send("POST", "/api/v1/trial", "{\"first_name\":\"Terry\",\"last_name\":\"Trial\",\"email\":\"\"," +
				"\"company\":\"Acme\",\"phone\":\"555-0100\",\"edition\":\"Standard\"}", null);
			Assert.Equal(400, noEmail.Status);
			Assert.Contains("\"Error\"", noEmail.Body);
			Assert.Contains("The specified condition was not met for 'Email'.", noEmail.Body);
		}
	}
}
