/*
 * Calls the SOAP operations for requirements, releases and project tasks through
 * ItemsPrograms.CallSoap and gets each reply as XML. Call wraps an operation in the authentication
 * data and rewrites that data when the operation is in the Testsuite namespace. Where builds a
 * one-comparison Conditions tree sent as text, Page adds sorting and asks for page one, and Fault
 * reads a fault's description. Each test adds three items, loads and updates one, deletes one and
 * expects the not-found fault for it, then deletes the rest.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Requirements, releases and project tasks of the SOAP API, in the trial's sample project. Some of their
	/// operations are declared in the namespace http://www.testsuite.example/: there the AuthenticationData members
	/// stay in the Alvora namespace of their type.</summary>
	[Collection("Items")]
	public class SoapItemsMoreTests
	{
		/// <summary>
		/// Namespace passed as ns to Call for the operations declared outside the Alvora namespace.
		/// </summary>
		private const string Testsuite = "http://www.testsuite.example/";
		private readonly ItemsPrograms _programs;

		public SoapItemsMoreTests(ItemsPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>
		/// ns defaults to the Alvora namespace, in which the authentication data is sent unchanged.
		/// </summary>
		private XDocument Call(string operation, string parameters, string ns = ItemsPrograms.Alvora)
		{
			var auth = _programs.SoapAuthenticationData;
			// Under another default namespace, the five AuthenticationData children would take
			// that namespace. Prefixing them with a: and declaring a: as Alvora keeps them in
			// Alvora. For example, <DeptId>3</DeptId> becomes <a:DeptId>3</a:DeptId>; the (/?)
			// group keeps closing tags as closing tags.
			if (ns != ItemsPrograms.Alvora)
				auth = System.Text.RegularExpressions.Regex.Replace(auth, "<(/?)(AppCode|DeptId|ProjId|UserId|PassCode)>", "<$1a:$2>")
					.Replace("<AuthenticationData>", "<AuthenticationData xmlns:a=\"" + ItemsPrograms.Alvora + "\">");
			return _programs.CallSoap("<" + operation + " xmlns=\"" + ns + "\">" + auth + parameters + "</" + operation + ">");
		}

		/// <summary>
		/// Returns the Text attribute of the first element named Description in any namespace, or
		/// null if the reply has no such element.
		/// </summary>
		private static string Fault(XDocument reply)
		{
			return reply.Descendants().Where(e => e.Name.LocalName == "Description").Select(e => (string)e.Attribute("Text")).FirstOrDefault();
		}

		/// <summary>A Condition parameter (the XML of a Conditions tree, sent as text): field = value (a string, or an int).</summary>
		private static string Where(string field, object value)
		{
			// The Conditions XML is the string content of an XElement, so ToString escapes its
			// angle brackets and the tree travels as text. An int value becomes a tConst of
			// xsd:int and anything else a tString of xsd:string. For example, Where("ParentId", 7)
			// compares the field ParentId with tConst 7 using opEQU.
			return new XElement("Condition", "<Conditions Operation=\"opEQU\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"" +
				"http://www.w3.org/2001/XMLSchema\"><Items Type=\"tField\"><Value xsi:type=\"xsd:string\">" + field + "</Value></Items><Items " +
				"Type=\"" + (value is int ? "tConst\"><Value xsi:type=\"xsd:int\">" : "tString\"><Value xsi:type=\"xsd:string\">") + value + "</Value></Items></Conditions>").ToString();
		}

		private static string Page(string sorting, int size)
		{
			// Always asks for page 1. Sorting is a field name, optionally followed by DESC.
			return "<Sorting>" + sorting + "</Sorting><PageSize>" + size + "</PageSize><PageNumber>1</PageNumber>";
		}

		/// <summary>Requirements: three added; one loaded after its update; a condition on the status; one loaded, updated and deleted; an unknown id gets
		/// the manager's not-found fault.</summary>
		[Fact]
		public void RequirementsAreAddedFoundUpdatedAndDeleted()
		{
			// Each add returns the new id in FunctionalSpecs_AddResult, parsed to an int.
			var ids = new[] { "Soap req: login", "Soap req: export", "Soap req: totals" }
				.Select(t => int.Parse(ItemsPrograms.Value(Call("FunctionalSpecs_Add", "<FunctionalSpec><ProjId>" + _programs.ProjectId + "</ProjId><Title>" + t +
					"</Title><StatusCode>Active</StatusCode><IsActive>Y</IsActive></FunctionalSpec>", Testsuite), "FunctionalSpecs_AddResult")))
				.ToArray();

			// The update sends the id along with the full record, and the load after it checks
			// both the new title and the new status.
			Call("FunctionalSpecs_Update", "<FunctionalSpec><FunctSpecId>" + ids[1] + "</FunctSpecId><ProjId>" + _programs.ProjectId +
				"</ProjId><Title>Soap req: export to PDF</Title><StatusCode>On Hold</StatusCode><IsActive>Y</IsActive></FunctionalSpec>", Testsuite);
			var loaded = Call("FunctionalSpecs_Load", "<FunctionalSpecId>" + ids[1] + "</FunctionalSpecId>", Testsuite);
			Assert.Equal("Soap req: export to PDF", ItemsPrograms.Value(loaded, "Title"));
			Assert.Equal("On Hold", ItemsPrograms.Value(loaded, "StatusCode"));
			// ids[1] is now On Hold, so the Active condition returns the other two. Keeping only
			// the "Soap req:" prefix drops the project's other requirements from the 50-row page.
			Assert.Equal(new[] { "Soap req: login", "Soap req: totals" }, ItemsPrograms.Values(Call("FunctionalSpecs_LoadByCriteria", Where("StatusCode", "Active") +
				Page("Title", 50), Testsuite), "Title").Where(t => t.StartsWith("Soap req:")).ToArray());

			// A delete returns no value, so success is checked only by the presence of the
			// response element.
			Assert.NotNull(Call("FunctionalSpecs_Delete", "<FunctionalSpecId>" + ids[2] + "</FunctionalSpecId>", Testsuite).Descendants().SingleOrDefault(e => e.Name.LocalName == "FunctionalSpecs_DeleteResponse"));
			// Loading the deleted id returns a fault whose Description text names the entity and
			// the id.
			Assert.Equal("The entity FunctionalSpec with the ID " + ids[2] + " was not found.", Fault(Call("FunctionalSpecs_Load", "<FunctionalSpecId>" + ids[2] + "</FunctionalSpecId>", Testsuite)));
			// Take(2) deletes the other two; the third is already gone.
			foreach (var id in ids.Take(2)) Call("FunctionalSpecs_Delete", "<FunctionalSpecId>" + id + "</FunctionalSpecId>", Testsuite);
		}

		/// <summary>Releases: two releases and an iteration of the first (whose count of iterations follows); a page
		/// sorted by title; one updated and deleted; an unknown id gets the not-found fault.</summary>
		[Fact]
		public void ReleasesAreAddedFoundUpdatedAndDeleted()
		{
			// Status, active flag and estimated dates, appended to every release the add helper
			// sends.
			const string rest = "<StatusCode>Active</StatusCode><IsActive>Y</IsActive><EstStartDate>2027-01-04T00:00:00</EstStartDate><EstFinishDate>2027-03-31T00:00:00</EstFinishDate>";
			// Adds one release and returns its id. The parent is 0 for the two releases and the
			// first release's id for the iteration.
			System.Func<string, string, int, int> add = (title, type, parent) => int.Parse(ItemsPrograms.Value(Call("Releases_Add", "<Release><ProjId>" +
				_programs.ProjectId + "</ProjId><Title>" + title + "</Title><ReleaseType>" + type + "</ReleaseType><ParentId>" + parent + "</ParentId>" + rest +
				"</Release>", Testsuite), "Releases_AddResult"));
			var first = add("Soap release 1", "Release", 0);
			var second = add("Soap release 2", "Release", 0);
			var sprint = add("Soap sprint 1", "Iteration", first);

			var loaded = Call("Releases_Load", "<ReleaseId>" + first + "</ReleaseId>", Testsuite);
			// After the iteration is added, the first release reports one iteration, and the
			// iteration's ParentName is the first release's title.
			Assert.Equal("1", ItemsPrograms.Value(loaded, "NbrIterations"));
			Assert.Equal("Soap release 1", ItemsPrograms.Value(Call("Releases_Load", "<ReleaseId>" + sprint + "</ReleaseId>", Testsuite), "ParentName"));
			// The int condition on ParentId finds only the iteration under the first release.
			Assert.Equal(new[] { "Soap sprint 1" }, ItemsPrograms.Values(Call("Releases_LoadByCriteria", Where("ParentId", first) + Page("Title", 5), Testsuite), "Title"));

			// The update sends the id as both Id and ReleaseId.
			Call("Releases_Update", "<Release><Id>" + second + "</Id><ReleaseId>" + second + "</ReleaseId><ProjId>" + _programs.ProjectId +
				"</ProjId><Title>Soap release 2 GA</Title><ReleaseType>Release</ReleaseType>" + rest.Replace("Active", "Closed") + "</Release>", Testsuite);
			loaded = Call("Releases_Load", "<ReleaseId>" + second + "</ReleaseId>", Testsuite);
			Assert.Equal("Soap release 2 GA", ItemsPrograms.Value(loaded, "Title"));
			Assert.Equal("Closed", ItemsPrograms.Value(loaded, "StatusCode"));

			Call("Releases_Delete", "<ReleaseId>" + second + "</ReleaseId>", Testsuite);
			Assert.Equal("The entity Release with the ID " + second + " was not found.", Fault(Call("Releases_Load", "<ReleaseId>" + second + "</ReleaseId>", Testsuite)));
			// Deletes the iteration, then its parent release.
			foreach (var id in new[] { sprint, first }) Call("Releases_Delete", "<ReleaseId>" + id + "</ReleaseId>", Testsuite);
		}

		/// <summary>Project tasks: three added; a page sorted by title descending; one loaded, updated and deleted; an
		/// unknown id gets the not-found fault.</summary>
		[Fact]
		public void ProjectTasksAreAddedFoundUpdatedAndDeleted()
		{
			var ids = new[] { "Soap task: alpha", "Soap task: beta", "Soap task: gamma" }
				.Select(t => int.Parse(ItemsPrograms.Value(Call("ProjectTasks_Add", "<ProjectTask><ProjId>" + _programs.ProjectId + "</ProjId><Title>" + t +
					"</Title><StatusCode>Active</StatusCode><PriorityCode>1-High</PriorityCode><EstHrs>2</EstHrs></ProjectTask>", Testsuite), "ProjectTasks_AddResult")))
				.ToArray();

			// This LoadByCriteria, like Load and Update below, uses the default Alvora namespace,
			// while Add and Delete use Testsuite. The Condition element is empty, and Title DESC
			// returns gamma, beta, alpha.
			var titles = ItemsPrograms.Values(Call("ProjectTasks_LoadByCriteria", "<Condition></Condition>" + Page("Title DESC", 50)), "Title");
			Assert.Equal(new[] { "Soap task: gamma", "Soap task: beta", "Soap task: alpha" }, titles.Where(t => t.StartsWith("Soap task:")).ToArray());

			// EstHrs comes back as the text "2".
			Assert.Equal("2", ItemsPrograms.Value(Call("ProjectTasks_Load", "<TaskId>" + ids[1] + "</TaskId>"), "EstHrs"));
			// The update sends neither priority nor estimate.
			Call("ProjectTasks_Update", "<ProjectTask><TaskId>" + ids[1] + "</TaskId><ProjId>" + _programs.ProjectId +
				"</ProjId><Title>Soap task: beta again</Title><StatusCode>On Hold</StatusCode></ProjectTask>");
			var loaded = Call("ProjectTasks_Load", "<TaskId>" + ids[1] + "</TaskId>");
			Assert.Equal("Soap task: beta again", ItemsPrograms.Value(loaded, "Title"));
			Assert.Equal("On Hold", ItemsPrograms.Value(loaded, "StatusCode"));

			Call("ProjectTasks_Delete", "<TaskId>" + ids[0] + "</TaskId>", Testsuite);
			Assert.Equal("The entity ProjectTask with the ID " + ids[0] + " was not found.", Fault(Call("ProjectTasks_Load", "<TaskId>" + ids[0] + "</TaskId>")));
			// Skip(1) deletes the other two tasks; the first is already gone.
			foreach (var id in ids.Skip(1)) Call("ProjectTasks_Delete", "<TaskId>" + id + "</TaskId>", Testsuite);
		}
	}
}
