/*
 * Walks the ZenriVia automation calls in the order they depend on each other: hosts first, then a
 * suite and a test item on one host, then a schedule for the test item, and finally a run that
 * must be matched back to it. Ids from each Add reply are spliced into later requests. Dates are
 * sent in the "s" sortable format, counted from today, so the time-span queries line up with the
 * schedule on whatever day the test runs.
 */
using System;
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class AutomationTests
	{
		private readonly ZenriViaPrograms _programs;

		public AutomationTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Two hosts of the department; a suite and its test on one of them, read by the host's name; a schedule to run the
		/// test now found in the time span (run as soon as possible, its mark taken off); a run of the test by its path, with its counts;
		/// an unknown host refused.</summary>
		[Fact]
		public void HostsItemsSchedulesRuns()
		{
			var auth = _programs.AuthenticationData();
			foreach (var host in new[] { "LAB-1", "LAB-2" })
				_programs.Call("AutomationHosts_Add", auth + "<AutomationHost><HostName>" + host + "</HostName><Description>Lab</Description></AutomationHost>");
			// The list is sorted by HostName and limited to the first page of 50; the exact match
			// expects just these two hosts in the department.
			var hosts = _programs.Call("AutomationHosts_LoadByCriteria", auth + "<Condition></Condition><Sorting>HostName</Sorting><PageSize>50</PageSize><PageNumber>1</PageNumber>");
			Assert.Equal(new[] { "LAB-1", "LAB-2" }, Values(hosts, "HostName"));

			var suite = Value(_programs.Call("AutomationTestItems_Add", auth + "<AutomationTestItem><AutomationHostName>LAB-1</AutomationHostName><TestName>Smoke</TestName>" +
				"<TestType>Suite</TestType><FullPath>C:\\suites\\smoke.pjs</FullPath><AutomationType>TestComplete</AutomationType></AutomationTestItem>"), "AutomationTestItems_AddResult");
			// The test item names the suite's id as its parent, and its own FullPath is only the
			// test's name.
			var test = Value(_programs.Call("AutomationTestItems_Add", auth + "<AutomationTestItem><AutomationHostName>LAB-1</AutomationHostName><TestName>Login</TestName>" +
				"<TestType>Test</TestType><FullPath>Login</FullPath><AutomationTestParentId>" + suite + "</AutomationTestParentId><AutomationType>TestComplete</AutomationType>" +
				"</AutomationTestItem>"), "AutomationTestItems_AddResult");
			var items = _programs.Call("AutomationTestItems_LoadByHostName", auth + "<HostName>LAB-1</HostName>");
			Assert.Equal(new[] { "Smoke", "Login" }, Values(items, "TestName"));
			// Loading the child item reports the parent suite's path as ParentFilePath.
			Assert.Equal("C:\\suites\\smoke.pjs", Value(_programs.Call("AutomationTestItems_Load", auth + "<AutomationTestItemId>" + test + "</AutomationTestItemId>"), "ParentFilePath"));

			// The schedule runs from yesterday to five days ahead, so today falls inside it. The
			// [RunNow] prefix on TimeRun is what makes the span query report RunASAP as true, and
			// the stored time is read back without the prefix.
			var schedule = Value(_programs.Call("AutomationSchedules_Add", auth + "<AutomationSchedule><AutomationTestItemId>" + test + "</AutomationTestItemId><DateBegin>" +
				DateTime.Today.AddDays(-1).ToString("s") + "</DateBegin><DateEnd>" + DateTime.Today.AddDays(5).ToString("s") + "</DateEnd><DaysRun>127</DaysRun>" +
				"<TimeRun>[RunNow]10:00</TimeRun><Status>Active</Status></AutomationSchedule>"), "AutomationSchedules_AddResult");
			// The span is today to tomorrow on LAB-1; the same span with LAB-2 swapped in must
			// find nothing.
			var span = "<AutomationType>TestComplete</AutomationType><AutomationHostName>LAB-1</AutomationHostName><StartDate>" + DateTime.Today.ToString("s") +
				"</StartDate><EndDate>" + DateTime.Today.AddDays(1).ToString("s") + "</EndDate>";
			var due = _programs.Call("AutomationSchedules_LoadTestsByTimeSpan", auth + span);
			Assert.Equal(new[] { schedule, "true", "Login" }, new[] { Value(due, "AutomationScheduleId"), Value(due, "RunASAP"), Value(due, "TestName") });
			Assert.Equal("10:00", Value(_programs.Call("AutomationSchedules_Load", auth + "<AutomationScheduleId>" + schedule + "</AutomationScheduleId>"), "TimeRun"));
			Assert.Equal("false", Value(_programs.Call("AutomationSchedules_IsTestsByTimeSpanExist", auth + span.Replace("LAB-1", "LAB-2")), "AutomationSchedules_IsTestsByTimeSpanExistResult"));

			// The run gives the suite's path as parent and Login as child. The load below shows
			// the run tied to the test item's id through those paths, with the counts as sent.
			var run = Value(_programs.Call("AutomationRuns_Add", auth + "<AutomationRun><AutomationHostName>LAB-1</AutomationHostName><Status>Failed</Status>" +
				"<FullTestName>Smoke\\Login</FullTestName><NbrTests>3</NbrTests><NbrPassed>2</NbrPassed><NbrFailed>1</NbrFailed><StartTime>" + DateTime.Now.ToString("s") +
				"</StartTime><EndTime>" + DateTime.Now.AddMinutes(2).ToString("s") + "</EndTime><DurationInSecs>120</DurationInSecs><ChildFullPath>Login</ChildFullPath>" +
				"<ParentFullPath>C:\\suites\\smoke.pjs</ParentFullPath><AutomationType>TestComplete</AutomationType></AutomationRun>"), "AutomationRuns_AddResult");
			var loaded = _programs.Call("AutomationRuns_Load", auth + "<AutomationRunId>" + run + "</AutomationRunId>");
			Assert.Equal(new[] { test, "LAB-1", "2", "1" }, new[] { Value(loaded, "AutomationTestItemId"), Value(loaded, "AutomationHostName"), Value(loaded, "NbrPassed"),
				Value(loaded, "NbrFailed") });

			// Id 999999 is taken to match no host, and the call comes back as a LoadException
			// fault.
			Assert.Equal("LoadException: The automation host was not found.", Fault(_programs.Call("AutomationHosts_Load", auth + "<AutomationHostId>999999</AutomationHostId>")));
		}
	}
}
