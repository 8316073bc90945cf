/*
 * Holds the data objects for tests, test steps, configurations, test set items, test cases and
 * test sets, each built on ItemObject with its table, key column and extra fields. Load,
 * GetForUpdate and Update come from TableObject. Each Add maps its arguments to columns and passes
 * them to Insert, which fills in the session's project and user and the creation and update times.
 * Several Adds then pass the new id and RecentNote to Notes.AddRecent. Steps and set items
 * override Restriction to filter on a ProjId field; the other four keep the base Restriction, so
 * their Load reads every row that meets the criteria.
 */
using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>Tests (table Tests).</summary>
	public class Tests : ItemObject
	{
		/// <summary>
		/// NbrSteps counts the test's rows in teststeps each time it is read. Like the person names
		/// and NbrNotes, it is an expression, so it never enters the rename map that links names to
		/// columns.
		/// </summary>
		public Tests() : base("Tests", "tests", "testid", ItemNames.Person("assigneeuserid", "AssignedToName") + ", " + ItemNames.Person("owneruserid", "OwnerName") +
			", (SELECT count(*) FROM dbo.teststeps s WHERE s.testid = t.testid) AS NbrSteps, " + ItemNames.Count("notes", "Tests", "testid", "NbrNotes"))
		{
		}

		/// <summary>
		/// Id 0 returns a new empty record (AddNew) for the caller to fill. The base Update writes
		/// only the changed fields and keeps DateCreated, CreateUserId, and a project sent as null
		/// or 0.
		/// </summary>
		public Recordset GetForUpdate(object Session, int TestId)
		{
			return ForUpdate(Session, TestId);
		}

		public int Add(object Session, object Title, object Version, object StatusCode, object ExecutionType, object TestType, object Priority, object Description,
			object IsActive, object FolderId, object AssigneeUserId, object OwnerUserId, object OriginalId, object ImportId, object ScriptSourceId, object RecentNote,
			object Customs)
		{
			// No ProjId is passed here, so Insert gives the row the session's project. It also
			// stamps the session's user and the current time on the row.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "Title", Title }, { "Version", Version }, { "StatusCode", StatusCode }, { "ExecutionType", ExecutionType }, { "TestType", TestType },
				{ "Priority", Priority }, { "Description", Description }, { "IsActive", IsActive }, { "FolderId", FolderId }, { "AssigneeUserId", AssigneeUserId },
				{ "OwnerUserId", OwnerUserId }, { "OriginalId", OriginalId }, { "ImportId", ImportId }, { "ScriptSourceId", ScriptSourceId }
			});
			// Convert.ToString turns a null RecentNote into an empty string before it reaches
			// Notes with the new test's id.
			Notes.AddRecent(Session, "Tests", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>Steps of tests (table TestSteps).</summary>
	public class TestSteps : ItemObject
	{
		/// <summary>
		/// The table keeps its project in projectid. Naming it ProjId lets Restriction filter on
		/// it, and Changes maps a changed ProjId back to projectid on Update.
		/// </summary>
		public TestSteps() : base("TestSteps", "teststeps", "teststepid", "t.projectid AS ProjId")
		{
		}

		/// <summary>
		/// With session ProjId 12 this adds "ProjId = 12" after the caller's bracketed criteria, so
		/// steps of other projects are not loaded.
		/// </summary>
		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		public Recordset GetForUpdate(object Session, int TestStepId)
		{
			return ForUpdate(Session, TestStepId);
		}

		/// <summary>Adds a step to a test of the session's project; returns its id.</summary>
		public int Add(object Session, object TestId, object Seq, object IsStoppedOnFail, object Step, object ExpectedResult, object ScriptSourceId)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "TestId", TestId }, { "Seq", Seq }, { "IsStoppedOnFail", IsStoppedOnFail }, { "Step", Step }, { "ExpectedResult", ExpectedResult },
				{ "ScriptSourceId", ScriptSourceId }
			});
		}
	}

	/// <summary>Test configurations (table TestConfigurations, key ConfigId).</summary>
	public class TestConfigurations : ItemObject
	{
		public TestConfigurations() : base("TestConfigurations", "testconfigurations", "configid", ItemNames.Person("owneruserid", "OwnerName"))
		{
		}

		public Recordset GetForUpdate(object Session, int ConfigId)
		{
			return ForUpdate(Session, ConfigId);
		}

		public int Add(object Session, object ConfigurationName, object FolderId, object IsActive, object Description, object OriginalId, object OwnerUserId,
			object Customs, object RecentNote)
		{
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "ConfigurationName", ConfigurationName }, { "FolderId", FolderId }, { "IsActive", IsActive }, { "Description", Description },
				{ "OriginalId", OriginalId }, { "OwnerUserId", OwnerUserId }
			});
			Notes.AddRecent(Session, "TestConfigurations", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>The tests of test sets (table TestSetItems); an item belongs to the project of its test set.</summary>
	public class TestSetItems : ItemObject
	{
		/// <summary>
		/// ProjId and TestSetName come from the item's test set and TestName from its test, each by
		/// a subquery. They are expressions, so none of them maps back to a column.
		/// </summary>
		public TestSetItems() : base("TestSetItems", "testsetitems", "testsetitemid", "(SELECT ts.projid FROM dbo.testsets ts WHERE ts.testsetid = t.testsetid) AS ProjId, " +
			"(SELECT x.title FROM dbo.tests x WHERE x.testid = t.testid) AS TestName, (SELECT ts.title FROM dbo.testsets ts WHERE ts.testsetid = t.testsetid) AS TestSetName")
		{
		}

		/// <summary>
		/// An item's project is its test set's, so items of other projects' sets are left out of
		/// Load.
		/// </summary>
		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		public Recordset GetForUpdate(object Session, int TestSetItemId)
		{
			return ForUpdate(Session, TestSetItemId);
		}

		public int Add(object Session, object TestSetId, object TestId, object Seq, object IsActive, object IsStoppedOnFail)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "TestSetId", TestSetId }, { "TestId", TestId }, { "Seq", Seq }, { "IsActive", IsActive }, { "IsStoppedOnFail", IsStoppedOnFail }
			});
		}
	}

	/// <summary>Test cases (table TestCases).</summary>
	public class TestCases : ItemObject
	{
		/// <summary>
		/// The cast matches the t.column AS Name form. The raw pctcomplete column is dropped from
		/// the select, PctComplete is read as an integer, and a changed PctComplete is written back
		/// to pctcomplete.
		/// </summary>
		public TestCases() : base("TestCases", "testcases", "testcaseid", "t.pctcomplete::integer AS PctComplete, " + ItemNames.Person("assigneeuserid", "AssignedToName") +
			", " + ItemNames.Person("owneruserid", "OwnerName") + ", " + ItemNames.Count("notes", "TestCases", "testcaseid", "NbrNotes"))
		{
		}

		public Recordset GetForUpdate(object Session, int TestCaseId)
		{
			return ForUpdate(Session, TestCaseId);
		}

		public int Add(object Session, object Title, object StatusCode, object FunctSpecId, object Grouping, object SubGrouping, object Keywords, object Steps,
			object ExpectedResults, object FolderId, object Customs, object OwnerUserId, object AssigneeUserId, object RecentNote, object EstHrs, object EstStart,
			object EstFinish, object PctComplete, object ActHrs, object ActStart, object ActFinish, object EstHrsRemaining, object AutomationScriptUNC,
			object ActualResults, object OriginalId)
		{
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "Title", Title }, { "StatusCode", StatusCode }, { "FunctSpecId", FunctSpecId }, { "Grouping", Grouping }, { "SubGrouping", SubGrouping },
				{ "Keywords", Keywords }, { "Steps", Steps }, { "ExpectedResults", ExpectedResults }, { "FolderId", FolderId }, { "OwnerUserId", OwnerUserId },
				{ "AssigneeUserId", AssigneeUserId }, { "EstHrs", EstHrs }, { "EstStart", EstStart }, { "EstFinish", EstFinish }, { "PctComplete", PctComplete },
				{ "ActHrs", ActHrs }, { "ActStart", ActStart }, { "ActFinish", ActFinish }, { "EstHrsRemaining", EstHrsRemaining },
				{ "AutomationScriptUNC", AutomationScriptUNC }, { "ActualResults", ActualResults }, { "OriginalId", OriginalId }
			});
			Notes.AddRecent(Session, "TestCases", id, Convert.ToString(RecentNote));
			return id;
		}
	}

	/// <summary>Test sets (table TestSets).</summary>
	public class TestSets : ItemObject
	{
		/// <summary>
		/// NbrTests counts the set's rows in testsetitems at read time, next to the person names
		/// and the note count.
		/// </summary>
		public TestSets() : base("TestSets", "testsets", "testsetid", "t.pctcomplete::integer AS PctComplete, " + ItemNames.Person("assigneeuserid", "AssignedToName") +
			", " + ItemNames.Person("owneruserid", "OwnerName") + ", (SELECT count(*) FROM dbo.testsetitems i WHERE i.testsetid = t.testsetid) AS NbrTests, " +
			ItemNames.Count("notes", "TestSets", "testsetid", "NbrNotes"))
		{
		}

		public Recordset GetForUpdate(object Session, int TestSetId)
		{
			return ForUpdate(Session, TestSetId);
		}

		/// <summary>
		/// Removes only the set's own row, through the base delete by testsetid.
		/// </summary>
		public void Delete(object Session, int TestSetId)
		{
			base.Delete(Session, TestSetId);
		}

		/// <summary>Adds a test set of the project (the session's when none is given); returns its id.</summary>
		public int Add(object Session, object ProjId, object Title, object StatusCode, object PriorityCode, object IsActive, object IsSequential, object ExecutionType,
			object Description, object OriginalId, object AssigneeUserId, object OwnerUserId, object FolderId, object Customs, object RecentNote, object EstHrs,
			object EstStart, object EstFinish, object PctComplete, object ActHrs, object ActStart, object ActFinish, object EstHrsRemaining)
		{
			// A ProjId of null or 0 is replaced by the session's project in Insert. For example, 0
			// with session project 12 stores 12, while 7 stays 7.
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "ProjId", ProjId }, { "Title", Title }, { "StatusCode", StatusCode }, { "PriorityCode", PriorityCode }, { "IsActive", IsActive },
				{ "IsSequential", IsSequential }, { "ExecutionType", ExecutionType }, { "Description", Description }, { "OriginalId", OriginalId },
				{ "AssigneeUserId", AssigneeUserId }, { "OwnerUserId", OwnerUserId }, { "FolderId", FolderId }, { "EstHrs", EstHrs }, { "EstStart", EstStart },
				{ "EstFinish", EstFinish }, { "PctComplete", PctComplete }, { "ActHrs", ActHrs }, { "ActStart", ActStart }, { "ActFinish", ActFinish },
				{ "EstHrsRemaining", EstHrsRemaining }
			});
			Notes.AddRecent(Session, "TestSets", id, Convert.ToString(RecentNote));
			return id;
		}
	}
}
