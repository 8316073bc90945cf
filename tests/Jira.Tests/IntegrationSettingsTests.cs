using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace Jira.Tests
{
	/// <summary>InternalAPI's integration settings, read from the Jira stand-in through the connector plugin's
	/// resource, kept in the integration tables, and handed to the connector service, which registers the webhook
	/// connection of each new connect in Jira.</summary>
	[Collection("Jira")]
	public class IntegrationSettingsTests
	{
		private readonly JiraPrograms _programs;

		public IntegrationSettingsTests(JiraPrograms programs)
		{
			_programs = programs;
		}

		[Fact]
		public void AnInstanceMapsAProjectsDefectsAndRequirementsAndTheConnectorRegistersTheirWebhooks()
		{
			var jira = JiraIntegration.Create(_programs);
			var instance = "/api/integration/instances/" + jira.InstanceId;

			Assert.Contains("{\"Id\":\"" + jira.JiraKey + "\",\"Name\":\"Web shop " + jira.JiraKey + "\"}", jira.Send("GET", instance + "/projects", null).Body);
			Assert.Contains("{\"Id\":\"10001\",\"Name\":\"Story\"}", jira.Send("GET", instance + "/entities?Project=" + jira.JiraKey, null).Body);
			Assert.Contains("\"Email\":\"" + jira.JiraUserEmail + "\",\"Name\":\"Dana Dev\"", jira.Send("GET", instance + "/users", null).Body);

			var mapping = jira.Send("GET", instance + "/projectmapping", null).Body;
			Assert.Contains("\"InternalEntityId\":\"Bugs\",\"ExternalEntityId\":\"1\",\"Mapped\":true", mapping);
			Assert.Contains("\"InternalEntityId\":\"FunctionalSpecs\",\"ExternalEntityId\":\"10001\",\"Mapped\":true", mapping);
			Assert.Contains("{\"InternalField\":\"Description\",\"ExternalField\":\"description\",\"FieldType\":\"RichText\"", jira.Send("GET", instance +
				"/fieldmapping?InternalProjectId=" + jira.ProjectId + "&ExternalProjectId=" + jira.JiraKey + "&InternalEntityId=Bugs&ExternalEntityId=1", null).Body);
			Assert.Contains("{\"InternalUserEmail\":\"" + jira.Account.Email + "\",\"ExternalUserEmail\":\"" + jira.JiraUserEmail + "\"}",
				jira.Send("GET", instance + "/usermapping", null).Body);

			// The check of the saved field mappings against both sides: the product's required Status is not mapped.
			Assert.Matches("The <b>Status</b> field is required in <b>\\w+</b>\\.", jira.Send("GET", instance + "/checkallfieldmappings", null).Body);

			// The connector, told of the new connects, registered one webhook connection per connect in Jira.
			var connections = jira.ToJira("GET", "/rest/connector/1.0/connections", null).Body;
			Assert.Contains("\"Url\":\"http://127.0.0.1:8089/ItemChanged\",\"Filter\":\"project = '" + jira.JiraKey + "' AND issuetype = '1'\",\"Active\":true", connections);
			Assert.Contains("\"Filter\":\"project = '" + jira.JiraKey + "' AND issuetype = '10001'\",\"Active\":true", connections);

			// A save that carries only the user mapping.
			var usersOnly = jira.Send("PATCH", instance + "/savemapping", "{\"UserMapping\":[{\"InternalUserEmail\":\"" + jira.Account.Email +
				"\",\"ExternalUserEmail\":\"" + jira.JiraUserEmail + "\"}]}");
			Assert.True(usersOnly.Status / 100 == 2 && !usersOnly.Body.Contains("errors"), usersOnly.ToString());

			// Harmless mistakes: an unknown instance id, and an instance whose Jira password is wrong.
			Assert.Contains("The entity Integration with the ID 6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11 was not found.",
				jira.Send("GET", "/api/integration/instances/6c1f1a52-3a7e-4bd4-9a59-2f0b1c0d7e11/projects", null).Body);
			Assert.Contains("Unable to access the JIRA REST API.", jira.Send("POST", "/api/integration/instances", "{\"Type\":\"JiraServer\",\"Name\":\"Wrong\",\"Url\":\"" +
				_programs.Jira.BaseUrl + "\",\"Login\":\"jadmin\",\"Password\":\"wrong\",\"IsActive\":true}").Body);
		}

		/// <summary>The synchronisation details of a connect whose Jira can no longer be read (its instance's stored password is
		/// now wrong) report that error instead of every link's Jira issue as missing.</summary>
		[Fact]
		public void AConnectsDetailsReportAJiraThatCannotBeRead()
		{
			var jira = JiraIntegration.Create(_programs);
			var instance = "/api/integration/instances/" + jira.InstanceId;
			var connect = Regex.Match(jira.Send("GET", instance + "/connects", null).Body, "\"ConnectId\":\"([0-9a-f-]+)\"").Groups[1].Value;
			Database.Psql("UPDATE dbo.integrations SET password = 'wrong' WHERE id = '" + jira.InstanceId + "'");
			Assert.Contains("Unable to read the Jira issues of the connect.", jira.Send("GET", "/api/viewintegration/projectmapping/" + jira.ProjectId +
				"/details?ConnectId=" + connect, null).Body);
		}
	}
}
