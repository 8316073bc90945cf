/*
 * Runs the same add, load, search, update and delete sequence over four kinds of testing items,
 * then adds steps to a test and tests to a set. Each InlineData row gives the call prefix, the XML
 * element, the key used in searches and updates, and the parameter name used by load and delete.
 * It also gives the field holding the name, the extra fields the form needs, the noun in the
 * not-found message and the first page number of that kind's search.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class TestingTests
	{
		private readonly ZenriViaPrograms _programs;

		public TestingTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Tests, test cases, test sets and configurations: two of each added, loaded, found by criteria (on the page
		/// numbering of each manager), one changed, one deleted; a change without the status that the form requires is refused.</summary>
		[Theory]
		[InlineData("Tests", "Test", "TestId", "TestId", "Title", "<StatusCode>Active</StatusCode>", "Test", 1)]
		[InlineData("TestCases", "TestCase", "TestCaseId", "TestCaseId", "Title", "<StatusCode>Active</StatusCode>", "test case", 1)]
		[InlineData("TestSets", "TestSet", "TestSetId", "TestSetId", "Title", "<StatusCode>Active</StatusCode>", "TestSet", 1)]
		[InlineData("TestConfigurations", "TestConfiguration", "ConfigId", "TestConfigurationId", "ConfigurationName", "", "TestConfiguration", 0)]
		public void Items(string entity, string element, string key, string idParameter, string name, string fields, string what, int firstPage)
		{
			var auth = _programs.AuthenticationData();
			// Test cases also need CreateDefectUponFailedTestCase, sent after SendEmailAlert on
			// both add and update.
			var extra = entity == "TestCases" ? "<CreateDefectUponFailedTestCase>false</CreateDefectUponFailedTestCase>" : "";
			// Names come out like "Second TestSet", which the load below checks.
			var ids = new[] { "First", "Second" }.Select(n => Value(_programs.Call(entity + "_Add", auth + "<" + element + "><" + name + ">" + n + " " + element +
				"</" + name + ">" + fields + "</" + element + "><SendEmailAlert>false</SendEmailAlert>" + extra), entity + "_AddResult")).ToArray();
			Assert.Equal("Second " + element, Value(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[1] + "</" + idParameter + ">"), name));
			// Test configurations number their pages from 0 and the others from 1, so firstPage is
			// the first page for each kind.
			var found = _programs.Call(entity + "_LoadByCriteria", auth + "<Condition></Condition><Sorting>" + key + "</Sorting><PageSize>10</PageSize><PageNumber>" +
				firstPage + "</PageNumber>");
			// Only the two new ids are kept, and they must appear in the order they were added.
			Assert.Equal(ids, Values(found, key).Where(ids.Contains).ToArray());

			_programs.Call(entity + "_Update", auth + "<" + element + "><" + key + ">" + ids[0] + "</" + key + "><" + name + ">Renamed</" + name + ">" + fields +
				"</" + element + "><SendEmailAlert>false</SendEmailAlert>" + extra);
			Assert.Equal("Renamed", Value(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[0] + "</" + idParameter + ">"), name));
			// Only tests and test sets are checked for refusing an update without a status; test
			// configurations send no status at all.
			if (entity == "Tests" || entity == "TestSets")
				Assert.Equal("UpdateException: Status is required.", Fault(_programs.Call(entity + "_Update", auth + "<" + element + "><" + key + ">" + ids[0] +
					"</" + key + "><" + name + ">No status</" + name + "></" + element + "><SendEmailAlert>false</SendEmailAlert>")));

			_programs.Call(entity + "_Delete", auth + "<" + idParameter + ">" + ids[0] + "</" + idParameter + ">");
			Assert.Equal("LoadException: The " + what + " was not found.", Fault(_programs.Call(entity + "_Load", auth + "<" + idParameter + ">" + ids[0] +
				"</" + idParameter + ">")));
		}

		/// <summary>Steps of a test and tests of a set: two of each added to their test and set, found, one changed, one deleted.</summary>
		[Fact]
		public void StepsAndSetItems()
		{
			var auth = _programs.AuthenticationData();
			var test = Value(_programs.Call("Tests_Add", auth + "<Test><Title>Sign in</Title><StatusCode>Active</StatusCode></Test><SendEmailAlert>false</SendEmailAlert>"),
				"Tests_AddResult");
			// Each step's Seq comes from its index plus one, so 1 and 2.
			var steps = new[] { "Open the page", "Sign in" }.Select((s, i) => Value(_programs.Call("TestSteps_Add", auth + "<TestStep><TestId>" + test + "</TestId><Seq>" +
				(i + 1) + "</Seq><Step>" + s + "</Step><ExpectedResult>Done</ExpectedResult></TestStep><SendEmailAlert>false</SendEmailAlert>"), "TestSteps_AddResult")).ToArray();
			// The test's step count must reflect the two added steps.
			Assert.Equal("2", Value(_programs.Call("Tests_Load", auth + "<TestId>" + test + "</TestId>"), "NbrSteps"));
			Assert.Equal(steps, Values(_programs.Call("TestSteps_LoadByCriteria", auth + "<Condition></Condition><Sorting>TestStepId</Sorting><PageSize>10</PageSize>" +
				"<PageNumber>1</PageNumber>"), "TestStepId").Where(steps.Contains).ToArray());
			_programs.Call("TestSteps_Update", auth + "<TestStep><TestStepId>" + steps[1] + "</TestStepId><TestId>" + test + "</TestId><Seq>2</Seq><Step>Sign in again" +
				"</Step></TestStep><SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("Sign in again", Value(_programs.Call("TestSteps_Load", auth + "<TestStepId>" + steps[1] + "</TestStepId>"), "Step"));
			_programs.Call("TestSteps_Delete", auth + "<TestStepId>" + steps[0] + "</TestStepId>");
			Assert.Equal("LoadException: The TestStep was not found.", Fault(_programs.Call("TestSteps_Load", auth + "<TestStepId>" + steps[0] + "</TestStepId>")));

			var set = Value(_programs.Call("TestSets_Add", auth + "<TestSet><Title>Smoke</Title><StatusCode>Active</StatusCode></TestSet><SendEmailAlert>false</SendEmailAlert>"),
				"TestSets_AddResult");
			// The same test is added to the set twice, with Seq 1 and 2, and each add yields its
			// own item id.
			var items = new[] { 1, 2 }.Select(i => Value(_programs.Call("TestSetItems_Add", auth + "<TestSetItem><TestSetId>" + set + "</TestSetId><TestId>" + test +
				"</TestId><Seq>" + i + "</Seq></TestSetItem><SendEmailAlert>false</SendEmailAlert>"), "TestSetItems_AddResult")).ToArray();
			Assert.Equal("2", Value(_programs.Call("TestSets_Load", auth + "<TestSetId>" + set + "</TestSetId>"), "NbrTests"));
			// Test set items are searched from page 0.
			Assert.Equal(items, Values(_programs.Call("TestSetItems_LoadByCriteria", auth + "<Condition></Condition><Sorting>TestSetItemId</Sorting><PageSize>10</PageSize>" +
				"<PageNumber>0</PageNumber>"), "TestSetItemId").Where(items.Contains).ToArray());
			// Only Seq changes, to 5, which the load then reads back.
			_programs.Call("TestSetItems_Update", auth + "<TestSetItem><TestSetItemId>" + items[1] + "</TestSetItemId><TestSetId>" + set + "</TestSetId><TestId>" + test +
				"</TestId><Seq>5</Seq></TestSetItem><SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("5", Value(_programs.Call("TestSetItems_Load", auth + "<TestSetItemId>" + items[1] + "</TestSetItemId>"), "Seq"));
			_programs.Call("TestSetItems_Delete", auth + "<TestSetItemId>" + items[0] + "</TestSetItemId>");
			Assert.Equal("LoadException: The TestSetItem was not found.", Fault(_programs.Call("TestSetItems_Load", auth + "<TestSetItemId>" + items[0] +
				"</TestSetItemId>")));
		}
	}
}
