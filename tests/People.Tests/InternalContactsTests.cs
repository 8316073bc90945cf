/*
 * Checks InternalAPI's list of contacts offered for linking, using contacts created through a
 * separately started SOAP service for the same trial account. The test logs the trial in through
 * InternalPeopleTests.LogIn, then logs in over SOAP to get the application code and user id, and
 * builds an authentication block from them. It adds an active and a closed contact and stops the
 * SOAP program. It then queries the linking list unfiltered, without closed contacts and by search
 * text, and finally asks for a project the account cannot reach.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Backend.Tests;
using Xunit;

namespace People.Tests
{
	/// <summary>InternalAPI's contacts (ContactService serves the contacts offered for linking), on contacts that the
	/// SOAP API adds for the same trial account.</summary>
	[Collection("People")]
	public class InternalContactsTests
	{
		private const string Alvora = "http://www.alvora.com/";
		private readonly PeoplePrograms _programs;

		public InternalContactsTests(PeoplePrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Two contacts added through the SOAP API are offered for linking in the trial's project, the closed
		/// one left out on demand, and found by their title; a project out of reach gets the code's refusal.</summary>
		[Fact]
		public void ContactsForLinking()
		{
			var api = _programs.InternalApi;
			var (account, cookies, deptId, projectId) = InternalPeopleTests.LogIn(_programs);
			int ann, cid;
			using (var soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "", "http://127.0.0.1:51640/",
				"/zenrivia.asmx"))
			{
				// Wraps each request body in a SOAP 1.2 envelope and returns the raw reply text,
				// which the callers read with regular expressions.
				System.Func<string, string> call = body => soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope " +
					"xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>" + body + "</soap12:Body></soap12:Envelope>", null,
					"application/soap+xml; charset=utf-8").Body;
				var login = call("<GetLoginInfo xmlns=\"" + Alvora + "\"><Email>" + account.Email + "</Email><Password>" + account.Password +
					"</Password></GetLoginInfo>");
				var auth = "<AuthenticationData><AppCode>" + Regex.Match(login, "<AppCode>([^<]+)</AppCode>").Groups[1].Value + "</AppCode><DeptId>" +
					deptId + "</DeptId><ProjId>" + projectId + "</ProjId><UserId>" + Regex.Match(login, "<UserId>(\\d+)</UserId>").Groups[1].Value +
					"</UserId><PassCode>" + account.Password + "</PassCode></AuthenticationData>";
				// Returns the new contact's id from Contacts_AddResult. If that element is
				// missing, int.Parse of the empty group throws and the test fails.
				System.Func<string, int> add = contact => int.Parse(Regex.Match(call("<Contacts_Add xmlns=\"" + Alvora + "\">" + auth + "<Contact>" + contact +
					"</Contact></Contacts_Add>"), "<Contacts_AddResult>(\\d+)<").Groups[1].Value);
				ann = add("<ContactPerson>Ann Buyer</ContactPerson><Title>Purchasing</Title><Status>Active</Status>");
				cid = add("<ContactPerson>Cid Former</ContactPerson><Title>Sales</Title><Status>Closed</Status>");
			}

			var linking = "/api/ui/projects/" + projectId + "/contacts/comboelementsforlinking";
			// Narrows the list to the two contacts added here, so other contacts in the project do
			// not affect the comparison. The Title:StatusCode pairs are sorted, so the server's
			// order does not matter.
			System.Func<string, string[]> offered = query => InternalPeopleTests.Call(api, cookies, "GET", linking + query)["Results"]
				.Where(c => (int)c["Id"] == ann || (int)c["Id"] == cid).Select(c => (string)c["Title"] + ":" + (string)c["StatusCode"]).OrderBy(x => x).ToArray();
			Assert.Equal(new[] { "Ann Buyer:Active", "Cid Former:Closed" }, offered(""));
			Assert.Equal(new[] { "Ann Buyer:Active" }, offered("?DontShowClosed=true"));
			Assert.Equal(new[] { "Cid Former:Closed" }, offered("?Search=Sales"));

			Assert.Contains("You do not have access to the project '999999'.",
				InternalPeopleTests.Call(api, cookies, "GET", "/api/ui/projects/999999/contacts/comboelementsforlinking", null, 403).ToString());
		}
	}
}
