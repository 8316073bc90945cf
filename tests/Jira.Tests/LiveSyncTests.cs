using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Backend.Tests;
using Xunit;

namespace Jira.Tests
{
	/// <summary>The product's side of the integration: its item changes pushed to Jira as they happen (InternalAPI posts
	/// each change to the notification hub, whose socket the connector listens on per project), the listing of an
	/// instance's connects, and the items that a defect is synchronised with.</summary>
	[Collection("Jira")]
	public class LiveSyncTests
	{
		private readonly JiraPrograms _programs;

		public LiveSyncTests(JiraPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Defects added and changed in InternalAPI reach the mapped Jira bugs through the valreVio hub
		/// (valreVio on the IIS stand-in, its socket on ws://127.0.0.1:8181, started by the fixture) without a resynchronisation.</summary>
		[Fact]
		public void DefectsAddedAndChangedInTheProductReachJiraThroughTheNotificationHub()
		{
			var jira = JiraIntegration.Create(_programs);
			var bugs = "/api/ui/projects/" + jira.ProjectId + "/bugs";
			var first = Id(jira.Send("POST", bugs, "{\"Title\":\"Search ignores accents\",\"StatusCode\":\"Active\"}"));
			Id(jira.Send("POST", bugs, "{\"Title\":\"Invoice total rounds down\",\"StatusCode\":\"Active\"}"));
			WaitForJira(jira, "\"Summary\":\"Search ignores accents\"");
			WaitForJira(jira, "\"Summary\":\"Invoice total rounds down\"");

			Assert.Equal(200, jira.Send("PATCH", bugs + "/" + first, "{\"Title\":\"Search ignores accents and umlauts\"}").Status);
			var issues = WaitForJira(jira, "\"Summary\":\"Search ignores accents and umlauts\"");
			Assert.Equal(2, Regex.Matches(issues, "\"IssueType\":\"1\"").Count);
			Assert.DoesNotContain("\"Summary\":\"Search ignores accents\"", issues);

			// Harmless mistake: a change of a defect that does not exist is refused and nothing reaches Jira.
			Assert.Contains("The entity Bug with the ID 999999999 was not found.", jira.Send("PATCH", bugs + "/999999999", "{\"Title\":\"Ghost\"}").Body);
			Thread.Sleep(3000);
			Assert.DoesNotContain("Ghost", jira.ToJira("GET", "/rest/connector/1.0/issues/" + jira.JiraKey, null).Body);
		}

		/// <summary>A requirement added and renamed in InternalAPI reaches the mapped Jira story the same way.</summary>
		[Fact]
		public void RequirementsAddedAndRenamedInTheProductReachJiraStories()
		{
			var jira = JiraIntegration.Create(_programs);
			var specs = "/api/ui/projects/" + jira.ProjectId + "/functionalspecs";
			var id = Id(jira.Send("POST", specs, "{\"Title\":\"Guests check out\",\"StatusCode\":\"Active\",\"IsActive\":true}"));
			WaitForJira(jira, "\"Summary\":\"Guests check out\"");

			Assert.Equal(200, jira.Send("PATCH", specs + "/" + id, "{\"Title\":\"Guests check out without an account\"}").Status);
			var issues = WaitForJira(jira, "\"Summary\":\"Guests check out without an account\"");
			Assert.Single(Regex.Matches(issues, "\"IssueType\":\"10001\"").Cast<Match>());
		}

		/// <summary>An instance with two connects lists both, with the Jira issue types' names read per connect.</summary>
		[Fact]
		public void AnInstanceListsBothOfItsConnects()
		{
			var jira = JiraIntegration.Create(_programs);
			var connects = jira.Send("GET", "/api/integration/instances/" + jira.InstanceId + "/connects", null);
			Assert.True(connects.Status == 200, connects.ToString());
			Assert.Contains("\"ExternalIssueTypeName\":\"Bug\"", connects.Body);
			Assert.Contains("\"ExternalIssueTypeName\":\"Story\"", connects.Body);
			Assert.Equal(2, Regex.Matches(connects.Body, "\"InternalProjectName\":\"Sample Project\"").Count);

			// Harmless mistake: an instance id that no connect names lists nothing.
			Assert.Contains("\"Results\":[]", jira.Send("GET", "/api/integration/instances/6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11/connects", null).Body);
		}

		/// <summary>The Jira issues that a defect is synchronised with, and the synchronisation log of sync items.</summary>
		[Fact]
		public void ADefectListsTheJiraIssueItIsSynchronisedWith()
		{
			var jira = JiraIntegration.Create(_programs);
			var issues = "/rest/connector/1.0/issues/" + jira.JiraKey;
			var bugKey = Regex.Match(jira.ToJira("POST", issues, "{\"issuetype\":\"1\",\"summary\":\"Coupon field accepts spaces\"}").Body,
				"\"IssueKey\":\"([^\"]+)\"").Groups[1].Value;
			var bugs = "/api/ui/projects/" + jira.ProjectId + "/bugs";
			var bugId = Regex.Match(JiraWebhookTests.WaitFor(jira, bugs, "Coupon field accepts spaces"), "\"Id\":(\\d+)").Groups[1].Value;

			var items = jira.Send("GET", bugs + "/" + bugId + "/syncitems", null).Body;
			Assert.Contains("{\"Id\":" + bugId + ",\"ExternalId\":\"" + bugKey + "\",\"Url\":\"" + _programs.Jira.BaseUrl.TrimEnd('/') + "/browse/" + bugKey +
				"\",\"BugTrackerName\":\"JIRA\"}", items);
			Assert.Contains("\"Count\":1", items);

			// The sync-item log (of every project) filtered on the issue key.
			Assert.Contains("{\"ProjectId\":" + jira.ProjectId + ",\"EntityCode\":\"Bugs\",\"Id\":" + bugId + ",\"ExternalId\":\"" + bugKey + "\"",
				jira.Send("GET", "/api/ui/log/syncitems?Filter=" + Uri.EscapeDataString("ExternalId = '" + bugKey + "'"), null).Body);
			// Harmless mistake: a defect id that is not synchronised has no sync items.
			Assert.Contains("\"Results\":[]", jira.Send("GET", bugs + "/999999999/syncitems", null).Body);
		}

		private static string Id(RunningProgram.Reply reply)
		{
			Assert.True(reply.Status == 200, reply.ToString());
			return Regex.Match(reply.Body, "\"Id\":(\\d+)").Groups[1].Value;
		}

		private static string WaitForJira(JiraIntegration jira, string text)
		{
			var body = "";
			for (var deadline = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < deadline; Thread.Sleep(1000))
				if ((body = jira.ToJira("GET", "/rest/connector/1.0/issues/" + jira.JiraKey, null).Body ?? "").Contains(text)) return body;
			throw new Xunit.Sdk.XunitException("No " + text + " in Jira: " + body);
		}
	}
}
