using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Testing.Tests
{
	/// <summary>Tests, test sets and runs of the SOAP API (/zenrivia.asmx, SOAP 1.2), in the trial's project. The Tests_
	/// operations are in the namespace http://www.alvora.com/; the test step, test set and run operations in the service's
	/// own namespace (its WSDL namespace), with the AuthenticationData fields still in the first.</summary>
	[Collection("Testing")]
	public class SoapTestingTests
	{
		private const string Alvora = "http://www.alvora.com/";
		private const string Service = "http://www.vendor.example/";
		private readonly TestingPrograms _programs;
		private readonly string _auth;

		public SoapTestingTests(TestingPrograms programs)
		{
			_programs = programs;
			var login = Call(Alvora, "GetLoginInfo", "<Email>" + _programs.Account.Email + "</Email><Password>" + _programs.Account.Password + "</Password>", false);
			_auth = "<AuthenticationData xmlns:a=\"" + Alvora + "\"><a:AppCode>" + Value(login, "AppCode") + "</a:AppCode><a:DeptId>" + Value(login, "DeptId") +
				"</a:DeptId><a:ProjId>" + _programs.ProjectId + "</a:ProjId><a:UserId>" + Value(login, "UserId") + "</a:UserId><a:PassCode>" + _programs.Account.Password +
				"</a:PassCode></AuthenticationData>";
		}

		private XDocument Call(string ns, string operation, string parameters, bool authenticated = true)
		{
			var reply = _programs.Soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"" +
				"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body><" + operation + " xmlns=\"" + ns + "\">" + (authenticated ? _auth : "") +
				parameters + "</" + operation + "></soap12:Body></soap12:Envelope>", null, "application/soap+xml; charset=utf-8");
			return XDocument.Parse(reply.Body);
		}

		private static string Value(XContainer parent, string name)
		{
			return parent.Descendants().Where(e => e.Name.LocalName == name && !e.HasElements && e.Value != "").Select(e => e.Value).FirstOrDefault();
		}

		/// <summary>Adds a test with two steps and a test set holding it; returns the ids of the test and the set.</summary>
		private int[] TestInASet(string title)
		{
			var p = _programs.ProjectId;
			var testId = int.Parse(Value(Call(Alvora, "Tests_Add", "<Test><ProjId>" + p + "</ProjId><Title>" + title + "</Title><StatusCode>New</StatusCode>" +
				"<IsActive>Y</IsActive></Test>"), "Tests_AddResult"));
			foreach (var step in new[] { "<Seq>1</Seq><Step>Open the login page</Step><ExpectedResult>The form shows</ExpectedResult>",
				"<Seq>2</Seq><Step>Sign in</Step><ExpectedResult>Home shows</ExpectedResult>" })
				Assert.NotNull(Value(Call(Service, "TestSteps_Add", "<TestStep><TestId>" + testId + "</TestId>" + step + "</TestStep>"), "TestSteps_AddResult"));
			var setId = int.Parse(Value(Call(Service, "TestSets_Add", "<TestSet><ProjId>" + p + "</ProjId><Title>" + title + " set</Title><StatusCode>New</StatusCode>" +
				"<IsActive>Y</IsActive></TestSet>"), "TestSets_AddResult"));
			Assert.NotNull(Value(Call(Service, "TestSetItems_Add", "<TestSetItem><TestSetId>" + setId + "</TestSetId><TestId>" + testId + "</TestId><Seq>1</Seq>" +
				"<IsActive>Y</IsActive></TestSetItem>"), "TestSetItems_AddResult"));
			return new[] { testId, setId };
		}

		/// <summary>The steps of a test that the project's step list holds.</summary>
		private XElement[] StepsOf(int testId)
		{
			return Call(Service, "TestSteps_LoadByCriteria", "<Condition></Condition><Sorting>Seq</Sorting><PageSize>200</PageSize><PageNumber>1</PageNumber>")
				.Descendants().Where(e => e.Name.LocalName == "TestStep" && Value(e, "TestId") == testId.ToString()).ToArray();
		}

		/// <summary>A test with steps is added and put in a new test set; a step's text is changed and the step stays
		/// listed in its project; the test and the set read back with their counts; an unknown test gets the manager's
		/// not-found fault.</summary>
		[Fact]
		public void TestsWithStepsGoIntoATestSet()
		{
			var ids = TestInASet("Soap sign in");
			var stepId = Value(StepsOf(ids[0])[1], "TestStepId");
			Call(Service, "TestSteps_Update", "<TestStep><TestStepId>" + stepId + "</TestStepId><TestId>" + ids[0] + "</TestId><Seq>2</Seq>" +
				"<Step>Sign in with a key</Step><ExpectedResult>Home shows</ExpectedResult><IsStoppedOnFail>N</IsStoppedOnFail></TestStep>");
			Assert.Equal("Sign in with a key", Value(StepsOf(ids[0]).Single(e => Value(e, "TestStepId") == stepId), "Step"));
			var test = Call(Alvora, "Tests_Load", "<TestId>" + ids[0] + "</TestId>");
			Assert.Equal("Soap sign in", Value(test, "Title"));
			Assert.Equal("2", Value(test, "NbrSteps"));
			var set = Call(Service, "TestSets_Load", "<TestSetId>" + ids[1] + "</TestSetId>");
			Assert.Equal("Soap sign in set", Value(set, "Title"));
			Assert.Equal("1", Value(set, "NbrTests"));
			Assert.Contains("The entity Test with the ID 999999 was not found.", Call(Alvora, "Tests_Load", "<TestId>999999</TestId>").ToString());
		}

		/// <summary>The set is run: the run gets an item with a result per step, a step result and the item are
		/// updated, the run ends passed and reads back its counts; an unknown run gets the manager's not-found fault.</summary>
		[Fact]
		public void TestSetIsRunWithResults()
		{
			var ids = TestInASet("Soap sign out");
			var p = _programs.ProjectId;
			var runId = Value(Call(Service, "TestRuns_Add", "<TestRun><TestSetId>" + ids[1] + "</TestSetId><ProjId>" + p + "</ProjId></TestRun>"), "TestRuns_AddResult");
			Assert.Equal("Awaiting Run", Value(Call(Service, "TestRuns_Load", "<TestRunId>" + runId + "</TestRunId>"), "StatusCode"));

			var items = Call(Service, "TestRunItems_LoadByCriteria", "<Condition></Condition><Sorting>TestRunItemId</Sorting><PageSize>200</PageSize><PageNumber>1</PageNumber>");
			var item = items.Descendants().First(e => e.Name.LocalName == "TestRunItem" && Value(e, "TestRunId") == runId);
			var itemId = Value(item, "TestRunItemId");
			var results = Call(Service, "TestRunResults_LoadByCriteria", "<Condition></Condition><Sorting>Seq</Sorting><PageSize>200</PageSize><PageNumber>1</PageNumber>")
				.Descendants().Where(e => e.Name.LocalName == "TestRunResult" && Value(e, "TestRunItemId") == itemId).ToArray();
			Assert.Equal(2, results.Length);

			Call(Service, "TestRunResults_Update", "<TestRunResult><TestRunResultId>" + Value(results[0], "TestRunResultId") + "</TestRunResultId><TestRunItemId>" + itemId +
				"</TestRunItemId><Seq>1</Seq><Step>Open the login page</Step><StatusCode>Passed</StatusCode><ActualResult>Form shown</ActualResult><ProjId>" + p +
				"</ProjId></TestRunResult>");
			Call(Service, "TestRunItems_Update", "<TestRunItem><TestRunItemId>" + itemId + "</TestRunItemId><TestRunId>" + runId + "</TestRunId><TestId>" + ids[0] +
				"</TestId><ProjId>" + p + "</ProjId><StatusCode>Passed</StatusCode><RunTime>25</RunTime></TestRunItem>");
			Call(Service, "TestRuns_Update", "<TestRun><TestRunId>" + runId + "</TestRunId><TestSetId>" + ids[1] + "</TestSetId><ProjId>" + p +
				"</ProjId><StatusCode>Passed</StatusCode></TestRun>");

			var run = Call(Service, "TestRuns_Load", "<TestRunId>" + runId + "</TestRunId>");
			Assert.Equal("Passed", Value(run, "StatusCode"));
			Assert.Equal("1", Value(run, "NbrPassed"));
			Assert.Equal("25", Value(run, "RunTime"));
			Assert.Contains("Form shown", Call(Service, "TestRunResults_Load", "<TestRunResultId>" + Value(results[0], "TestRunResultId") + "</TestRunResultId>").ToString());
			Assert.Contains("The entity TestRun with the ID 999999 was not found.", Call(Service, "TestRuns_Load", "<TestRunId>999999</TestRunId>").ToString());
		}
	}
}
