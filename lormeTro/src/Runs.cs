using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>Runs of test sets and tests (table TestRuns).</summary>
	public class TestRuns : ItemObject
	{
		public TestRuns() : base("TestRuns", "testruns", "testrunid", ItemNames.Person("runbyuserid", "RunByUserName") +
			", (SELECT ts.title FROM dbo.testsets ts WHERE ts.testsetid = t.testsetid) AS TestSetTitle")
		{
		}

		public Recordset GetForUpdate(object Session, int TestRunId)
		{
			return ForUpdate(Session, TestRunId);
		}

		/// <summary>A new run, by the session's user in its project, of a test (TestId) or of a test set's active tests, with an
		/// item per test and a result per step (dbo.sp_Add_TestRuns); returns its TestRunId.</summary>
		public int Add(object Session, object TestSetId, object TestConfigId, object ReleaseId, object TestId, object HostId)
		{
			try
			{
				return Convert.ToInt32(Db.Scalar(SessionValues.AppCode(Session), "SELECT p_retval FROM dbo.sp_Add_TestRuns(p_TestSetId => @p0, p_TestConfigId => @p1, " +
				"p_ReleaseId => @p2, p_ProjId => @p3, p_RunByUserId => @p4, p_TestId => @p5, p_RunByHostId => @p6, p_ScheduleId => NULL, p_RunningSince => NULL)",
				Convert.ToInt32(TestSetId ?? 0), Convert.ToInt32(TestConfigId ?? 0), Convert.ToInt32(ReleaseId ?? 0), SessionValues.Int(Session, "ProjId"),
				SessionValues.Int(Session, "UserId"), Convert.ToInt32(TestId ?? 0), Convert.ToInt32(HostId ?? 0)));
			}
			catch (Npgsql.PostgresException e) when (e.SqlState == "P0001")
			{
				// The procedure's own refusal, raised to the caller as the COM object's error.
				throw new System.Runtime.InteropServices.COMException(e.MessageText);
			}
		}

		public override void Update(object Session, Recordset rs, bool blnSendAlert = true)
		{
			Db.Update(SessionValues.AppCode(Session), Table, KeyColumn, Convert.ToInt32(rs[KeyColumn].Value), Changes(rs));
		}
	}

	/// <summary>The tests of a run (table TestRunItems); an item belongs to the project of its run. A change of an item
	/// counts its run's results again (dbo.sp_UpdateTestRunsByTestRunItem).</summary>
	public class TestRunItems : ItemObject
	{
		public TestRunItems() : base("TestRunItems", "testrunitems", "testrunitemid", "(SELECT r.projid FROM dbo.testruns r WHERE r.testrunid = t.testrunid) AS ProjId, " +
			"(SELECT x.title FROM dbo.tests x WHERE x.testid = t.testid) AS TestName")
		{
		}

		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		public Recordset GetForUpdate(object Session, int TestRunItemId)
		{
			return ForUpdate(Session, TestRunItemId);
		}

		public override void Update(object Session, Recordset rs, bool blnSendAlert = true)
		{
			var id = Convert.ToInt32(rs[KeyColumn].Value);
			Db.Update(SessionValues.AppCode(Session), Table, KeyColumn, id, Changes(rs));
			Db.Execute(SessionValues.AppCode(Session), "SELECT dbo.sp_UpdateTestRunsByTestRunItem(@p0)", id);
		}
	}

	/// <summary>The steps of a run's tests (table TestRunResults); a result belongs to the project of its run.</summary>
	public class TestRunResults : ItemObject
	{
		public TestRunResults() : base("TestRunResults", "testrunresults", "testrunresultid", "(SELECT r.projid FROM dbo.testrunitems i JOIN dbo.testruns r " +
			"ON r.testrunid = i.testrunid WHERE i.testrunitemid = t.testrunitemid) AS ProjId")
		{
		}

		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		public Recordset GetForUpdate(object Session, int TestRunResultId)
		{
			return ForUpdate(Session, TestRunResultId);
		}

		public override void Update(object Session, Recordset rs, bool blnSendAlert = true)
		{
			Db.Update(SessionValues.AppCode(Session), Table, KeyColumn, Convert.ToInt32(rs[KeyColumn].Value), Changes(rs));
		}
	}
}
