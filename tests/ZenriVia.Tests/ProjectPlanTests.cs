/*
 * Imports a project plan in the MS Project shape, then reads it back through the plan list, the
 * export and a single task, and changes one task. The id of the task that is loaded and updated is
 * taken from the export, not from the TaskId values in the imported XML.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class ProjectPlanTests
	{
		private readonly ZenriViaPrograms _programs;

		public ProjectPlanTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>An MS Project plan of a summary task and two tasks (the last after the second, assigned to the user) imported; listed,
		/// exported in sequence with its work as hours and its one resource; a task changed; an unknown task refused.</summary>
		[Fact]
		public void ImportedPlanExportedAndChanged()
		{
			var auth = _programs.AuthenticationData();
			var user = Value(_programs.LoginInfo, "UserId");
			// Task 1 is a summary task at indent 1; tasks 2 and 3 sit under it at indent 2, and
			// task 3 follows task 2 through PredNum and is assigned to the logged-in user.
			var tasks = "<PPTask><TaskId>1</TaskId><TaskName>Release 1</TaskName><IsParent>Y</IsParent><Indent>1</Indent><EstStart>2026-01-05T08:00:00</EstStart>" +
				"<EstFinish>2026-01-09T17:00:00</EstFinish></PPTask>" +
				"<PPTask><TaskId>2</TaskId><TaskName>Design</TaskName><IsParent>N</IsParent><Indent>2</Indent><EstStart>2026-01-05T08:00:00</EstStart>" +
				"<EstFinish>2026-01-06T17:00:00</EstFinish><Work>960</Work></PPTask>" +
				"<PPTask><TaskId>3</TaskId><TaskName>Build</TaskName><IsParent>N</IsParent><Indent>2</Indent><PredNum>2</PredNum><AssigneeUserId>" + user +
				"</AssigneeUserId><EstStart>2026-01-07T08:00:00</EstStart><EstFinish>2026-01-09T17:00:00</EstFinish><Work>1440</Work><Description>Compile</Description></PPTask>";
			var plan = Value(_programs.Call("ProjectPlans_ImportMSProject", auth + "<ProjectPlan><Name>Release plan</Name><OwnerUserId>" + user + "</OwnerUserId>" +
				"<StatusCode>Active</StatusCode><Tasks>" + tasks + "</Tasks></ProjectPlan>"), "ProjectPlans_ImportMSProjectResult");

			var list = _programs.Call("ProjectPlans_GetListOfProjectPlans", auth + "<IncludeInactive>false</IncludeInactive>");
			// Value reads the first plan in the list, so the new plan must come first among active
			// plans.
			Assert.Equal(new[] { plan, "Release plan" }, new[] { Value(list, "ProjPlanId"), Value(list, "Name") });

			var exported = _programs.Call("ProjectPlans_ExportMSProject", auth + "<ProjPlanId>" + plan + "</ProjPlanId>");
			Assert.Equal(new[] { "Release 1", "Design", "Build" }, Values(exported, "TaskName"));
			// Sequence numbers follow the import order, starting at 1.
			Assert.Equal(new[] { "1", "2", "3" }, Values(exported, "SeqNum"));
			var build = exported.Descendants().Last(e => e.Name.LocalName == "PPTask");
			// Work of 1440 must come back as 24 estimated hours, 60 per hour; parsing and
			// formatting with "0" lets both 24 and 24.00 pass.
			Assert.Equal(new[] { "24", "2", "Compile" }, new[] { decimal.Parse(Value(build, "EstHrs")).ToString("0"), Value(build, "PredNum"), Value(build, "Description") });
			// Only Build has an assignee, so the export lists exactly one resource, that user.
			Assert.Equal(new[] { user }, exported.Descendants().Where(e => e.Name.LocalName == "PPResource").Select(r => Value(r, "UserId")).ToArray());

			var taskId = Value(build, "TaskId");
			var task = _programs.Call("ProjectPlanTasks_Load", auth + "<TaskId>" + taskId + "</TaskId>");
			Assert.Equal(new[] { "Release plan", "Build" }, new[] { Value(task, "ProjPlanName"), Value(task, "TaskName") });
			// The update resends the plan id and sequence number along with the new name and 50
			// percent complete.
			_programs.Call("ProjectPlanTasks_Update", auth + "<ProjectPlanTask><TaskId>" + taskId + "</TaskId><TaskName>Build and test</TaskName><ProjPlanId>" + plan +
				"</ProjPlanId><SeqNum>3</SeqNum><PctComplete>50</PctComplete></ProjectPlanTask><SendEmailAlert>false</SendEmailAlert>");
			task = _programs.Call("ProjectPlanTasks_Load", auth + "<TaskId>" + taskId + "</TaskId>");
			Assert.Equal(new[] { "Build and test", "50" }, new[] { Value(task, "TaskName"), Value(task, "PctComplete") });

			Assert.Equal("LoadException: The project plan task was not found.", Fault(_programs.Call("ProjectPlanTasks_Load", auth + "<TaskId>999999</TaskId>")));
		}
	}
}
