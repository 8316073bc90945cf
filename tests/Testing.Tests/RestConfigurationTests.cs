/*
 * Runs the REST API's configuration and schedule routes through the Testing fixture's Rest helper,
 * using TestingPrograms.Id to carry new ids from one request into the next. All fields are
 * snake_case, and the paths are passed with the {p} placeholder as written.
 */
using Xunit;

namespace Testing.Tests
{
	[Collection("Testing")]
	public class RestConfigurationTests
	{
		private readonly TestingPrograms _programs;

		public RestConfigurationTests(TestingPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Test configurations and a test schedule are added, listed, read, changed and deleted; a
		/// configuration without a title and an unknown one get the code's own errors.</summary>
		[Fact]
		public void ConfigurationsAndSchedulesAreKept()
		{
			var firefox = _programs.Rest("POST", "/api/v2/projects/{p}/configurations", "{\"title\":\"Firefox on Linux\",\"is_active\":true}");
			Assert.Equal(200, firefox.Status);
			var chrome = TestingPrograms.Id(_programs.Rest("POST", "/api/v2/projects/{p}/configurations", "{\"title\":\"Chrome on Windows\",\"is_active\":true}"));
			var list = _programs.Rest("GET", "/api/v2/projects/{p}/configurations").Body;
			Assert.Contains("\"title\":\"Firefox on Linux\"", list);
			Assert.Contains("\"title\":\"Chrome on Windows\"", list);
			Assert.Contains("\"title\":\"Firefox on Linux\"", _programs.Rest("GET", "/api/v2/projects/{p}/configurations/" + TestingPrograms.Id(firefox)).Body);
			// A delete answers 200, and a read of the same id afterwards gives 404.
			Assert.Equal(200, _programs.Rest("DELETE", "/api/v2/projects/{p}/configurations/" + chrome).Status);
			Assert.Equal(404, _programs.Rest("GET", "/api/v2/projects/{p}/configurations/" + chrome).Status);

			var schedule = _programs.Rest("POST", "/api/v2/projects/{p}/testschedules", "{\"title\":\"Nightly\",\"is_active\":true,\"days_run\":\"MTWRF\"," +
				"\"time_run\":\"02:00\",\"date_begin\":\"2026-12-14T00:00:00Z\"}");
			Assert.Equal(200, schedule.Status);
			var scheduleId = TestingPrograms.Id(schedule);
			// A PATCH holding only time_run changes that field and returns the schedule with the
			// new time.
			Assert.Contains("\"time_run\":\"03:30\"", _programs.Rest("PATCH", "/api/v2/projects/{p}/testschedules/" + scheduleId, "{\"time_run\":\"03:30\"}").Body);
			// Setting date_begin to null is accepted; only the status is checked.
			Assert.Equal(200, _programs.Rest("PATCH", "/api/v2/projects/{p}/testschedules/" + scheduleId, "{\"date_begin\":null}").Status);
			Assert.Contains("\"title\":\"Nightly\"", _programs.Rest("GET", "/api/v2/projects/{p}/testschedules").Body);

			// This body leaves title out entirely, and it is rejected with the same message as an
			// empty title.
			var untitled = _programs.Rest("POST", "/api/v2/projects/{p}/configurations", "{\"is_active\":true}");
			Assert.Equal(400, untitled.Status);
			Assert.Contains("The Title field must not be empty", untitled.Body);
			var unknown = _programs.Rest("GET", "/api/v2/projects/{p}/configurations/999999");
			Assert.Equal(404, unknown.Status);
			Assert.Contains("The entity TestConfiguration with the ID 999999 was not found.", unknown.Body);
		}
	}
}
