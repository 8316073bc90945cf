/*
 * Exercises the REST test library through both the v1 and the v2 routes on the same objects: a
 * test made through one version is listed, read or changed through the other. Tests are created
 * with their steps inline, listed, searched with a filter string, patched, given parameters and
 * deleted. Test sets are built from tests made first. Ids flow from each reply into the next path
 * through TestingPrograms.Id, so each test's calls depend on the ones before them.
 */
using Xunit;

namespace Testing.Tests
{
	[Collection("Testing")]
	public class TestLibraryTests
	{
		private readonly TestingPrograms _programs;

		public TestLibraryTests(TestingPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Tests with steps are added, listed, searched, read, changed (new steps make a new version), given
		/// parameters and deleted; a test without a title and an unknown test get the code's own errors.</summary>
		[Fact]
		public void TestsWithStepsAreKeptThroughTheRestApi()
		{
			// The steps ride along in test_steps, so one POST makes a test with nbr_steps 2 at
			// version 1.
			var login = _programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Login works\",\"status\":\"New\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Open the login page\",\"expected_result\":\"The form shows\"}," +
				"{\"seq\":2,\"step\":\"Sign in as [?user]\",\"expected_result\":\"The home page shows\"}]}");
			Assert.Equal(200, login.Status);
			Assert.Contains("\"nbr_steps\":2", login.Body);
			Assert.Contains("\"version\":1", login.Body);
			// The second test is made through v2, yet the v1 list below must show it.
			var logout = _programs.Rest("POST", "/api/v2/projects/{p}/tests", "{\"title\":\"Logout works\",\"status\":\"New\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Click Log out\",\"expected_result\":\"The login page shows\"}]}");
			Assert.Equal(200, logout.Status);
			var logoutId = TestingPrograms.Id(logout);

			var list = _programs.Rest("GET", "/api/v1/projects/{p}/tests");
			Assert.Contains("\"title\":\"Login works\"", list.Body);
			Assert.Contains("\"title\":\"Logout works\"", list.Body);
			// The filter is a string expression on Title, and exactly one test must match it.
			var found = _programs.Rest("POST", "/api/v1/projects/{p}/tests/search", "{\"filter\":\"Title = 'Logout works'\"}");
			Assert.Contains("\"total\":1", found.Body);

			// Sending test_steps in a PATCH replaces the steps (now two) and raises the version
			// from 1 to 2, as the read afterwards shows.
			var changed = _programs.Rest("PATCH", "/api/v1/projects/{p}/tests/" + logoutId, "{\"title\":\"Logout works everywhere\",\"test_steps\":[" +
				"{\"seq\":1,\"step\":\"Open any page\",\"expected_result\":\"It shows\"},{\"seq\":2,\"step\":\"Click Log out\",\"expected_result\":\"The login page shows\"}]}");
			Assert.Equal(200, changed.Status);
			var read = _programs.Rest("GET", "/api/v2/projects/{p}/tests/" + logoutId);
			Assert.Contains("\"title\":\"Logout works everywhere\"", read.Body);
			Assert.Contains("\"nbr_steps\":2", read.Body);
			Assert.Contains("\"version\":2", read.Body);

			// The parameters are set on the first test, which stays in place; the delete below
			// affects only the second.
			var parameters = _programs.Rest("PUT", "/api/v2/projects/{p}/tests/" + TestingPrograms.Id(login) + "/params",
				"{\"test_params_definition\":[{\"name\":\"user\",\"default_value\":\"terry\"}]}");
			Assert.Contains("\"default_value\":\"terry\"", parameters.Body);

			// After a delete that answers 200, a read of the same id gives 404 with a not-found
			// message.
			Assert.Equal(200, _programs.Rest("DELETE", "/api/v1/projects/{p}/tests/" + logoutId).Status);
			var gone = _programs.Rest("GET", "/api/v1/projects/{p}/tests/" + logoutId);
			Assert.Equal(404, gone.Status);
			Assert.Contains("was not found", gone.Body);

			var untitled = _programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"status\":\"New\"}");
			Assert.Equal(400, untitled.Status);
			Assert.Contains("The Title field must not be empty", untitled.Body);
		}

		/// <summary>A test set gets items and parameters and shows its tests; a set with an empty title gets the code's
		/// own error.</summary>
		[Fact]
		public void TestSetsHoldTheirTests()
		{
			var first = TestingPrograms.Id(_programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Open the home page\",\"status\":\"New\"}"));
			var second = TestingPrograms.Id(_programs.Rest("POST", "/api/v1/projects/{p}/tests", "{\"title\":\"Open the help page\",\"status\":\"New\"}"));

			var set = _programs.Rest("POST", "/api/v2/projects/{p}/testsets", "{\"title\":\"Pages\",\"status_code\":\"New\",\"is_sequential\":true}");
			Assert.Equal(200, set.Status);
			var setId = TestingPrograms.Id(set);
			// The items are sent without seq. The reply shows seq 2, so sequence numbers are
			// handed out in the order given: the first test gets 1 and the second gets 2.
			var items = _programs.Rest("POST", "/api/v1/projects/{p}/testsets/" + setId + "/items",
				"{\"items\":[{\"test_id\":" + first + ",\"is_stopped_on_fail\":true},{\"test_id\":" + second + "}]}");
			Assert.Equal(200, items.Status);
			Assert.Contains("\"seq\":2", items.Body);

			var listed = _programs.Rest("GET", "/api/v1/projects/{p}/testsets/" + setId + "/items");
			Assert.Contains("\"total\":2", listed.Body);
			Assert.Contains("\"title\":\"Open the help page\"", listed.Body);
			var read = _programs.Rest("GET", "/api/v2/projects/{p}/testsets/" + setId);
			Assert.Contains("\"nbr_tests\":2", read.Body);
			Assert.Contains("\"allow_run\":true", read.Body);

			var parameters = _programs.Rest("PUT", "/api/v2/projects/{p}/testsets/" + setId + "/params",
				"{\"test_params_definition\":[{\"name\":\"browser\",\"default_value\":\"firefox\"}]}");
			Assert.Contains("\"default_value\":\"firefox\"", parameters.Body);

			// Only the word Title is looked for in the error, not the full message.
			var untitled = _programs.Rest("POST", "/api/v1/projects/{p}/testsets", "{\"title\":\"\",\"status_code\":\"New\"}");
			Assert.Equal(400, untitled.Status);
			Assert.Contains("Title", untitled.Body);
		}
	}
}
