/*
 * Builds a test set from two new tests, starts a run of it and follows how the run's items, step
 * results and counters respond to updates. Items and results are searched across all runs and then
 * kept only when they belong to this run and to its first item, so rows from other tests don't
 * disturb the checks.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class RunTests
	{
		private readonly ZenriViaPrograms _programs;

		public RunTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>A test set of two tests (one of two steps) run; an item per test and a result per step; an item and a
		/// step passed count in the run; a run of an unknown test refused.</summary>
		[Fact]
		public void RunOfTestSet()
		{
			var auth = _programs.AuthenticationData();
			var tests = new[] { "Open", "Close" }.Select(t => Value(_programs.Call("Tests_Add", auth + "<Test><Title>" + t + "</Title><StatusCode>Active</StatusCode></Test>" +
				"<SendEmailAlert>false</SendEmailAlert>"), "Tests_AddResult")).ToArray();
			// Both steps go to the first test with the same Seq of 1; the results below must still
			// come back in the order the steps were added.
			foreach (var step in new[] { "Start", "Look" })
				_programs.Call("TestSteps_Add", auth + "<TestStep><TestId>" + tests[0] + "</TestId><Seq>1</Seq><Step>" + step + "</Step></TestStep><SendEmailAlert>false</SendEmailAlert>");
			var set = Value(_programs.Call("TestSets_Add", auth + "<TestSet><Title>Nightly</Title><StatusCode>Active</StatusCode></TestSet><SendEmailAlert>false</SendEmailAlert>"),
				"TestSets_AddResult");
			foreach (var test in tests)
				_programs.Call("TestSetItems_Add", auth + "<TestSetItem><TestSetId>" + set + "</TestSetId><TestId>" + test + "</TestId></TestSetItem><SendEmailAlert>false</SendEmailAlert>");

			// Adding a run for the set creates one item per test in the set and one result per
			// step of each test.
			var run = Value(_programs.Call("TestRuns_Add", auth + "<TestRun><TestSetId>" + set + "</TestSetId></TestRun><SendEmailAlert>false</SendEmailAlert>"), "TestRuns_AddResult");
			var loaded = _programs.Call("TestRuns_Load", auth + "<TestRunId>" + run + "</TestRunId>");
			// A new run counts both tests as awaiting a run.
			Assert.Equal(new[] { "2", "2", "Awaiting Run" }, new[] { Value(loaded, "NbrTests"), Value(loaded, "NbrAwaitingRun"), Value(loaded, "StatusCode") });

			var items = _programs.Call("TestRunItems_LoadByCriteria", auth + "<Condition></Condition><Sorting>TestRunItemId</Sorting><PageSize>50</PageSize><PageNumber>1</PageNumber>")
				.Descendants().Where(e => e.Name.LocalName == "TestRunItem" && Value(e, "TestRunId") == run).ToList();
			Assert.Equal(tests, items.Select(i => Value(i, "TestId")).ToArray());
			var item = Value(items[0], "TestRunItemId");
			var results = _programs.Call("TestRunResults_LoadByCriteria", auth + "<Condition></Condition><Sorting>TestRunResultId</Sorting><PageSize>50</PageSize><PageNumber>1</PageNumber>")
				.Descendants().Where(e => e.Name.LocalName == "TestRunResult" && Value(e, "TestRunItemId") == item).ToList();
			// The second test has no steps, so only the first item is checked for results.
			Assert.Equal(new[] { "Start", "Look" }, results.Select(r => Value(r, "Step")).ToArray());

			var result = Value(results[0], "TestRunResultId");
			_programs.Call("TestRunResults_Update", auth + "<TestRunResult><TestRunResultId>" + result + "</TestRunResultId><TestRunItemId>" + item + "</TestRunItemId>" +
				"<StatusCode>Passed</StatusCode><ActualResult>Started</ActualResult></TestRunResult><SendEmailAlert>false</SendEmailAlert>");
			Assert.Equal("Started", Value(_programs.Call("TestRunResults_Load", auth + "<TestRunResultId>" + result + "</TestRunResultId>"), "ActualResult"));
			_programs.Call("TestRunItems_Update", auth + "<TestRunItem><TestRunItemId>" + item + "</TestRunItemId><TestRunId>" + run + "</TestRunId><TestId>" + tests[0] +
				"</TestId><StatusCode>Passed</StatusCode></TestRunItem><SendEmailAlert>false</SendEmailAlert>");
			loaded = _programs.Call("TestRuns_Load", auth + "<TestRunId>" + run + "</TestRunId>");
			// After the item is set to Passed, one of the two tests counts as passed and one still
			// awaits a run.
			Assert.Equal(new[] { "1", "1" }, new[] { Value(loaded, "NbrPassed"), Value(loaded, "NbrAwaitingRun") });

			// With no set (0) and an unknown test id, the add is refused with the id quoted in the
			// message.
			Assert.Equal("PragmaticFramework: Invalid test ID ('999999'), please try again.", Fault(_programs.Call("TestRuns_Add", auth + "<TestRun><TestSetId>0</TestSetId>" +
				"<TestId>999999</TestId></TestRun><SendEmailAlert>false</SendEmailAlert>")));
		}
	}
}
