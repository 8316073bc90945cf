using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Jira.Tests
{
	/// <summary>Issues created, changed and deleted in Jira reach the product's defects and requirements: the Jira
	/// stand-in posts each change to the connector's /ItemChanged webhook of the connection that the connector
	/// registered, the connector queues it per connect and its queue listener writes the product's item.</summary>
	[Collection("Jira")]
	public class JiraWebhookTests
	{
		private readonly JiraPrograms _programs;

		public JiraWebhookTests(JiraPrograms programs)
		{
			_programs = programs;
		}

		[Fact]
		public void IssuesMadeChangedAndDeletedInJiraReachTheProductsItems()
		{
			var jira = JiraIntegration.Create(_programs);
			var issues = "/rest/connector/1.0/issues/" + jira.JiraKey;
			var bugKey = Key(jira.ToJira("POST", issues, "{\"issuetype\":\"1\",\"summary\":\"Checkout button does nothing\",\"description\":\"The cart stays open.\"}").Body);
			var storyKey = Key(jira.ToJira("POST", issues, "{\"issuetype\":\"10001\",\"summary\":\"Shoppers pay with gift cards\"}").Body);
			jira.ToJira("POST", issues, "{\"issuetype\":\"3\",\"summary\":\"A task that no connect takes\"}");

			var bugs = "/api/ui/projects/" + jira.ProjectId + "/bugs";
			var specs = "/api/ui/projects/" + jira.ProjectId + "/functionalspecs";
			Assert.Contains("\"Title\":\"Checkout button does nothing\"", WaitFor(jira, bugs, "Checkout button does nothing"));
			Assert.Contains("\"Description\":\"The cart stays open.\"", jira.Send("GET", bugs, null).Body);
			var specId = Regex.Match(WaitFor(jira, specs, "Shoppers pay with gift cards"), "\"Id\":(\\d+)").Groups[1].Value;
			Assert.DoesNotContain("A task that no connect takes", jira.Send("GET", bugs, null).Body + jira.Send("GET", specs, null).Body);

			jira.ToJira("PUT", "/rest/connector/1.0/issue/" + bugKey, "{\"summary\":\"Checkout button does nothing on Safari\"}");
			jira.ToJira("PUT", "/rest/connector/1.0/issue/" + storyKey, "{\"summary\":\"Shoppers pay with gift cards and vouchers\"}");
			Assert.Contains("\"Total\":1", WaitFor(jira, bugs, "Checkout button does nothing on Safari"));
			WaitFor(jira, specs, "Shoppers pay with gift cards and vouchers");

			jira.ToJira("DELETE", "/rest/connector/1.0/issue/" + storyKey, null);
			WaitFor(jira, specs + "/" + specId, "The entity FunctionalSpec with the ID " + specId + " was not found.");

			// Harmless mistake: a change for a connect that does not exist is logged and dropped.
			var unknown = _programs.SendToConnector("POST", "/ItemChanged", "{\"ConnectId\":\"6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11\",\"JiraKey\":\"" + bugKey +
				"\",\"JiraProjectKey\":\"" + jira.JiraKey + "\",\"IssueType\":\"1\",\"EventType\":\"Update\",\"ChangedFields\":{\"summary\":\"Lost\"}}", null);
			Assert.Equal(200, unknown.Status);
			for (var i = 0; i < 20 && !_programs.Connector.Output.Contains("Connect with id 6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11 was not found in DB"); i++)
				Thread.Sleep(500);
			Assert.Contains("Connect with id 6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11 was not found in DB", _programs.Connector.Output);
			Assert.DoesNotContain("Lost", jira.Send("GET", bugs, null).Body);
		}

		[Fact]
		public void AnIssueMovedInJiraIntoAConnectsTypeBecomesItsItem()
		{
			var jira = JiraIntegration.Create(_programs);
			var key = Key(jira.ToJira("POST", "/rest/connector/1.0/issues/" + jira.JiraKey, "{\"issuetype\":\"3\",\"summary\":\"Shoppers redeem vouchers\"}").Body);
			var stories = Regex.Match(jira.ToJira("GET", "/rest/connector/1.0/connections", null).Body, "project = '" + jira.JiraKey +
				"' AND issuetype = '10001'[^}]*\"GUID\":\"([^\"]+)\"").Groups[1].Value;
			// Jira moves the task to a story: the story connect's webhook gets the move, not an Add.
			Assert.Equal(200, _programs.SendToConnector("POST", "/ItemChanged", "{\"ConnectId\":\"" + stories + "\",\"JiraKey\":\"" + key + "\",\"JiraProjectKey\":\"" +
				jira.JiraKey + "\",\"IssueType\":\"10001\",\"EventType\":\"Move\",\"ChangedFields\":{\"oldproject\":\"" + jira.JiraKey + "\",\"newproject\":\"" +
				jira.JiraKey + "\",\"oldissuetype\":\"3\",\"newissuetype\":\"10001\",\"oldissuekey\":\"" + key + "\",\"newissuekey\":\"" + key + "\"}}", null).Status);
			WaitFor(jira, "/api/ui/projects/" + jira.ProjectId + "/functionalspecs", "Shoppers redeem vouchers");
		}

		private static string Key(string issue)
		{
			return Regex.Match(issue, "\"IssueKey\":\"([^\"]+)\"").Groups[1].Value;
		}

		/// <summary>Reads the path of InternalAPI until its answer holds the text (the connector works off its queue).</summary>
		internal static string WaitFor(JiraIntegration jira, string path, string text)
		{
			var body = "";
			for (var deadline = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < deadline; Thread.Sleep(1000))
				if ((body = jira.Send("GET", path, null).Body ?? "").Contains(text)) return body;
			throw new Xunit.Sdk.XunitException("No \"" + text + "\" in " + path + ": " + body);
		}
	}
}
