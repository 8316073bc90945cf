/*
 * Exercises contacts and traceability links over the SOAP API through the shared SoapPrograms
 * fixture. The fixture holds the trial account's authentication data, project and user ids, and
 * the call helpers. Call builds each operation element with its namespace and puts the
 * authentication data ahead of the parameters; Add parses the numeric result of an _Add operation.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SoapApi.Tests
{
	/// <summary>Contacts and traceability links of the SOAP API, with the account of the trial signup.</summary>
	[Collection("SOAP API")]
	public class SoapContactsAndLinksTests
	{
		/// <summary>
		/// This second operation namespace is used only for the functional spec call; every other
		/// call uses SoapPrograms.Alvora.
		/// </summary>
		private const string TestSuite = "http://www.testsuite.example/";
		private readonly SoapPrograms _programs;

		public SoapContactsAndLinksTests(SoapPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// The authentication data is built with the same namespace as the operation element that
		/// wraps it.
		/// </summary>
		private XDocument Call(string operation, string parameters, string ns = SoapPrograms.Alvora)
		{
			return _programs.Call12("<" + operation + " xmlns=\"" + ns + "\">" + _programs.AuthenticationData(elementNamespace: ns) + parameters +
				"</" + operation + ">");
		}

		/// <summary>
		/// Reads the element named after the operation plus "Result", such as "Contacts_AddResult",
		/// and parses it as the new id.
		/// </summary>
		private int Add(string operation, string item, string ns = SoapPrograms.Alvora)
		{
			return int.Parse(SoapPrograms.Value(Call(operation, item, ns), operation + "Result"));
		}

		/// <summary>Two contacts added (the trial's project and its user as owner), one loaded, updated and read back,
		/// the other deleted; loading the deleted one gets the manager's not-found fault.</summary>
		[Fact]
		public void ContactsAreAddedLoadedUpdatedAndDeleted()
		{
			// Neither contact sends a project or an owner. The load below shows both are filled in
			// from the caller's authentication data.
			var ann = Add("Contacts_Add", "<Contact><ContactPerson>Ann Buyer</ContactPerson><Email>ann@example.test</Email><ContactType>Customer</ContactType>" +
				"<Status>Active</Status></Contact>");
			var bob = Add("Contacts_Add", "<Contact><ContactPerson>Bob Seller</ContactPerson><Email>bob@example.test</Email><Status>Active</Status></Contact>");

			var loaded = Call("Contacts_Load", "<ContactId>" + ann + "</ContactId>");
			Assert.Equal("Ann Buyer", SoapPrograms.Value(loaded, "ContactPerson"));
			Assert.Equal(_programs.ProjId, SoapPrograms.Value(loaded, "ProjId"));
			Assert.Equal(_programs.UserId, SoapPrograms.Value(loaded, "OwnerUserId"));

			// The update sends the whole contact again, with a new title and status.
			Call("Contacts_Update", "<Contact><ContactId>" + ann + "</ContactId><ContactPerson>Ann Buyer</ContactPerson><Email>ann@example.test</Email>" +
				"<Title>Purchasing</Title><Status>Inactive</Status></Contact>");
			loaded = Call("Contacts_Load", "<ContactId>" + ann + "</ContactId>");
			Assert.Equal("Purchasing", SoapPrograms.Value(loaded, "Title"));
			Assert.Equal("Inactive", SoapPrograms.Value(loaded, "Status"));

			Call("Contacts_Delete", "<ContactId>" + bob + "</ContactId>");
			// After the delete, loading the same id returns a fault whose text names the entity
			// and the id.
			Assert.Equal("The entity Contact with the ID " + bob + " was not found.", SoapPrograms.FaultText(Call("Contacts_Load", "<ContactId>" + bob + "</ContactId>")));
		}

		/// <summary>A defect linked to a test and to a requirement: the defect's links list both, the test's the defect;
		/// one deleted leaves the other; a link to an unknown test gets the manager's fault.</summary>
		[Fact]
		public void TraceabilityLinksAreAddedLoadedAndDeleted()
		{
			var p = _programs.ProjId;
			// A defect, a test and a requirement are created in the trial's project to serve as
			// the ends of links.
			var bug = Add("Bugs_Add", "<Bug><ProjId>" + p + "</ProjId><Title>Linked defect</Title><StatusCode>New</StatusCode></Bug>");
			var test = Add("Tests_Add", "<Test><ProjId>" + p + "</ProjId><Title>Linked test</Title><StatusCode>New</StatusCode><IsActive>Y</IsActive></Test>");
			var requirement = Add("FunctionalSpecs_Add", "<FunctionalSpec><ProjId>" + p + "</ProjId><Title>Linked requirement</Title><StatusCode>Active</StatusCode>" +
				"<IsActive>Y</IsActive></FunctionalSpec>", TestSuite);
			// Builds the XML of a link from the defect to the entity with the given code and id.
			System.Func<string, int, string> link = (code, id) => "<TraceabilityLink><ProjId>" + p + "</ProjId><EntityCode>Bugs</EntityCode><FKId>" + bug +
				"</FKId><LinkedEntityCode>" + code + "</LinkedEntityCode><LinkedFKId>" + id + "</LinkedFKId></TraceabilityLink>";
			var toTest = Add("TraceabilityLinks_Add", link("Tests", test));
			Add("TraceabilityLinks_Add", link("FunctionalSpecs", requirement));

			// Loads an entity's links and turns each into "LinkedEntityCode:Title", sorted so the
			// order of the reply does not matter.
			System.Func<string, int, string[]> linked = (code, id) => Call("TraceabilityLinks_Load", "<EntityCode>" + code + "</EntityCode><FKId>" + id + "</FKId>")
				.Descendants().Where(e => e.Name.LocalName == "TraceabilityLink")
				.Select(l => SoapPrograms.Value(l, "LinkedEntityCode") + ":" + SoapPrograms.Value(l, "Title")).OrderBy(x => x).ToArray();
			Assert.Equal(new[] { "FunctionalSpecs:Linked requirement", "Tests:Linked test" }, linked("Bugs", bug));
			// Loading from the test's side lists the defect, so a link is visible from both of its
			// ends.
			Assert.Equal(new[] { "Bugs:Linked defect" }, linked("Tests", test));

			// Deleting a link needs only its id, here the one returned when the defect-to-test
			// link was added.
			Call("TraceabilityLinks_Delete", "<TraceabilityLink><LinkId>" + toTest + "</LinkId></TraceabilityLink>");
			Assert.Equal(new[] { "FunctionalSpecs:Linked requirement" }, linked("Bugs", bug));

			// Linking to a test id that has no test gives a fault naming the entity code and that
			// id.
			Assert.Equal("No entity with EntityCode Tests and ID 999999.", SoapPrograms.FaultText(Call("TraceabilityLinks_Add", link("Tests", 999999))));
		}
	}
}
