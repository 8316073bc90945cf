using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Jira.Tests
{
	/// <summary>Items of a connect synchronised both ways on demand (InternalAPI's resynchronisation, which sends the
	/// connector ResynchronizeSynchronized with the product or Jira as the source of the state), the department's last
	/// synchronisation time, and the switch of the connector's error notifications.</summary>
	[Collection("Jira")]
	public class SynchronizationTests
	{
		private readonly JiraPrograms _programs;

		public SynchronizationTests(JiraPrograms programs)
		{
			_programs = programs;
		}

		[Fact]
		public void ProductChangesReachJiraAndJirasStateComesBackOnResynchronisation()
		{
			var jira = JiraIntegration.Create(_programs);
			var issues = "/rest/connector/1.0/issues/" + jira.JiraKey;
			var bugKey = Regex.Match(jira.ToJira("POST", issues, "{\"issuetype\":\"1\",\"summary\":\"Wishlist loses items\"}").Body, "\"IssueKey\":\"([^\"]+)\"").Groups[1].Value;
			var bugs = "/api/ui/projects/" + jira.ProjectId + "/bugs";
			var bugId = Regex.Match(JiraWebhookTests.WaitFor(jira, bugs, "Wishlist loses items"), "\"Id\":(\\d+)").Groups[1].Value;
			Assert.Matches("\"LastSyncTime\":\"\\d{4}-", jira.Send("GET", "/api/integration/lastsync", null).Body);

			// The product's changes go to Jira when the product is the source of the state.
			jira.Send("PATCH", bugs + "/" + bugId, "{\"Title\":\"Wishlist loses items after logout\"}");
			Assert.Equal(2, Resynchronize(jira, "Bugs", 1, "2").Status / 100);
			WaitForJira(jira, bugKey, "\"Summary\":\"Wishlist loses items after logout\"");

			// With Jira as the source, a change made only in the product (while the notification hub is down) is undone.
			_programs.Hub.Dispose();
			jira.Send("PATCH", bugs + "/" + bugId, "{\"Title\":\"Changed only in the product\"}");
			_programs.StartHub();
			Resynchronize(jira, "Bugs", 1, "3");
			JiraWebhookTests.WaitFor(jira, bugs + "/" + bugId, "\"Title\":\"Wishlist loses items after logout\"");

			Assert.Equal("{\"Value\":false}", jira.Send("GET", "/api/integration/iserrornotificationsenabled", null).Body);
			jira.Send("POST", "/api/integration/iserrornotificationsenabled", "{\"Value\":true}");
			Assert.Equal("{\"Value\":true}", jira.Send("GET", "/api/integration/iserrornotificationsenabled", null).Body);

			// Harmless mistake: no connect takes the project's defects to Jira tasks.
			Assert.Contains("No matching integration connections were found", Resynchronize(jira, "Bugs", 3, "2").Body);
		}

		private static Backend.Tests.RunningProgram.Reply Resynchronize(JiraIntegration jira, string entity, int issueType, string type)
		{
			return jira.Send("POST", "/api/integration/instances/" + jira.InstanceId + "/resynchronize", "{\"InternalProjectId\":" + jira.ProjectId +
				",\"ExternalProjectId\":\"" + jira.JiraKey + "\",\"InternalEntityId\":\"" + entity + "\",\"ExternalEntityId\":" + issueType + ",\"Type\":\"" + type + "\"}");
		}

		private static void WaitForJira(JiraIntegration jira, string key, string text)
		{
			var body = "";
			for (var i = 0; i < 60 && !(body = jira.ToJira("GET", "/rest/connector/1.0/issue/" + key, null).Body ?? "").Contains(text); i++)
				Thread.Sleep(1000);
			Assert.Contains(text, body);
		}
	}
}
