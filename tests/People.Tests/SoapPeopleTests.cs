/*
 * Calls the SOAP service's user operations for a new trial account, wrapping each call in a SOAP
 * 1.2 envelope and reading replies as XML by local element name. The REST service supplies the
 * account and the project id. A login call then yields the codes that every later call sends as
 * authentication data.
 */
using System.Linq;
using System.Xml.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace People.Tests
{
	/// <summary>Users of the SOAP API (http://127.0.0.1:51640/, SOAP 1.2 at /zenrivia.asmx) on a new trial account.</summary>
	[Collection("People")]
	public class SoapPeopleTests
	{
		/// <summary>
		/// This is the XML namespace given to every operation element sent to the service.
		/// </summary>
		private const string Alvora = "http://www.alvora.com/";
		private readonly PeoplePrograms _programs;

		public SoapPeopleTests(PeoplePrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// Posts the body inside a SOAP 1.2 envelope with the SOAP content type, then parses the
		/// reply whatever its status, so faults come back as documents too.
		/// </summary>
		private static XDocument Call(RunningProgram soap, string body)
		{
			var reply = soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"" +
				"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>" + body + "</soap12:Body></soap12:Envelope>", null,
				"application/soap+xml; charset=utf-8");
			return XDocument.Parse(reply.Body);
		}

		/// <summary>
		/// Collects the text of every leaf element with the given local name at any depth, skipping
		/// empty ones. Because namespaces are ignored, the same helper reads both results and login
		/// values.
		/// </summary>
		private static string[] Values(XContainer parent, string name)
		{
			return parent.Descendants().Where(e => e.Name.LocalName == name && !e.HasElements && e.Value != "").Select(e => e.Value).ToArray();
		}

		/// <summary>
		/// Returns the Text attribute of the first Description element, which is where the
		/// service's fault message is read from. It returns null if there is no such element.
		/// </summary>
		private static string Text(XDocument fault)
		{
			return fault.Descendants().Where(e => e.Name.LocalName == "Description").Select(e => (string)e.Attribute("Text")).FirstOrDefault();
		}

		/// <summary>Users: two added and listed with the account's own user in the project, one loaded by id and by e-mail; an
		/// empty e-mail gets the validator's error; the Standard edition's five users are the limit, the next one is refused.</summary>
		[Fact]
		public void UsersAreAddedListedAndLoadedWithinTheEditionLimit()
		{
			var account = TrialAccount.Create(_programs.RestApi, _programs.InternalApi);
			var projectId = (int)_programs.Get(account, "/api/v1/projects")["results"].Single(p => (string)p["proj_name"] == "Sample Project")["id"];
			// The SOAP host is started for this test only and is disposed at the end of the using
			// block.
			using (var soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "", "http://127.0.0.1:51640/", "/zenrivia.asmx"))
			{
				var login = Call(soap, "<GetLoginInfo xmlns=\"" + Alvora + "\"><Email>" + account.Email + "</Email><Password>" + account.Password +
					"</Password></GetLoginInfo>");
				// AppCode, DeptId and UserId come from the login reply. ProjId is the sample
				// project's id, and PassCode is the account password.
				var auth = "<AppCode>" + Values(login, "AppCode")[0] + "</AppCode><DeptId>" + Values(login, "DeptId")[0] + "</DeptId><ProjId>" +
					projectId + "</ProjId><UserId>" + Values(login, "UserId")[0] + "</UserId><PassCode>" + account.Password + "</PassCode>";
				System.Func<string, string, XDocument> add = (name, email) => Call(soap, "<User_Add xmlns=\"" + Alvora + "\"><AuthenticationData>" +
					auth + "</AuthenticationData><User><FirstName>" + name + "</FirstName><LastName>Soap</LastName><Email>" + email +
					"</Email><TimeZone>" + TrialAccount.TimeZone + "</TimeZone></User></User_Add>");
				var names = new[] { "Ada", "Bo" };
				var emails = names.Select(n => n.ToLower() + "-" + account.Email).ToArray();
				// User_Add returns the new user's id as User_AddResult, which is parsed to an int.
				// The ids line up with names and emails by index.
				var ids = names.Select((n, i) => int.Parse(Values(add(n, emails[i]), "User_AddResult")[0])).ToArray();

				var list = Call(soap, "<User_GetByProject xmlns=\"" + Alvora + "\"><authData>" + auth + "</authData></User_GetByProject>");
				// The project's list must hold exactly the account's own e-mail and the two added
				// ones. Both sides are compared sorted, so the order of the reply does not matter.
				Assert.Equal(new[] { account.Email }.Concat(emails).OrderBy(e => e), Values(list, "Email").OrderBy(e => e));
				Assert.Equal(emails[1], Values(Call(soap, "<User_GetEmailById xmlns=\"" + Alvora + "\"><AuthenticationData>" + auth +
					"</AuthenticationData><UserId>" + ids[1] + "</UserId></User_GetEmailById>"), "User_GetEmailByIdResult")[0]);
				Assert.Equal(ids[0].ToString(), Values(Call(soap, "<User_GetIdByEmail xmlns=\"" + Alvora + "\"><AuthenticationData>" + auth +
					"</AuthenticationData><Email>" + emails[0] + "</Email></User_GetIdByEmail>"), "User_GetIdByEmailResult")[0]);

				// An empty e-mail is refused with the validator's message and adds nobody, so the
				// next two adds bring the total to five.
				Assert.Equal("'Email' is required but was missing, please try again.", Text(add("Cy", "")));
				Assert.Single(Values(add("Cy", "cy-" + account.Email), "User_AddResult"));
				Assert.Single(Values(add("Di", "di-" + account.Email), "User_AddResult"));
				// The account's user, Ada, Bo, Cy and Di make five, the edition's limit, so this
				// sixth add is refused with the limit message.
				Assert.Equal("You have reached the maximum number of users allowed for this edition.", Text(add("Ed", "ed-" + account.Email)));
			}
		}
	}
}
