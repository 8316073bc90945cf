/*
 * Maps the automation tables (hosts, test items, schedules and runs) onto ItemObject. Each base
 * constructor receives a name, a table and its key column; three of the classes also pass extra
 * select expressions that pull related values through correlated subqueries on the row alias t.
 * Host names arrive as text and are turned into ids by AutomationNames.HostId, which adds the host
 * when the session's department has none of that name. As a result, adding a test item or a run
 * may create a host first. The session's DeptId scopes host lookups, host rows and the schedule
 * time-span search.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ADODB;

namespace lormeTro
{
	internal static class AutomationNames
	{
		/// <summary>
		/// A correlated subquery that reads the host name of the row aliased t. It is spliced in
		/// twice to expose the same value as both AutomationHostName and HostName.
		/// </summary>
		public const string HostName = "(SELECT h.hostname FROM dbo.automationhosts h WHERE h.automationhostid = t.automationhostid)";

		/// <summary>The host of the name in the session's department; a name not seen before is a new host of the department.</summary>
		public static int HostId(object session, object hostName)
		{
			// A null host name becomes empty text, so it matches or creates a host with an empty
			// name.
			var name = Convert.ToString(hostName, CultureInfo.InvariantCulture) ?? "";
			// Both sides are lowered, so Build01 and build01 count as the same host. If several
			// rows still match, ordering by id with LIMIT 1 picks the lowest id.
			var id = Db.Scalar(SessionValues.AppCode(session), "SELECT automationhostid FROM dbo.automationhosts WHERE lower(hostname) = lower(@p0) AND deptid = @p1 " +
				"ORDER BY automationhostid LIMIT 1", name, SessionValues.Int(session, "DeptId"));
			// No row means the name has not been seen before: the host is inserted with an empty
			// description, and its new id is returned.
			return id == null ? new AutomationHosts().Add(session, name, "") : Convert.ToInt32(id);
		}

		/// <summary>
		/// Returns a DateTime read with the current culture, or null when the value is null or
		/// empty, so blank times are stored as null. Text that does not parse throws
		/// FormatException, and the order of day and month depends on the running culture.
		/// </summary>
		public static object Time(object value)
		{
			var text = Convert.ToString(value, CultureInfo.CurrentCulture);
			return string.IsNullOrEmpty(text) ? null : (object)Convert.ToDateTime(text, CultureInfo.CurrentCulture);
		}
	}

	/// <summary>Machines that run automated tests, of a department (table AutomationHosts).</summary>
	public class AutomationHosts : ItemObject
	{
		public AutomationHosts() : base("AutomationHosts", "automationhosts", "automationhostid")
		{
		}

		/// <summary>
		/// Limits this class's rows to the session's department. The other classes here do not
		/// override this.
		/// </summary>
		protected override string Restriction(object session)
		{
			return "DeptId = " + SessionValues.Int(session, "DeptId");
		}

		public Recordset GetForUpdate(object Session, int AutomationHostId)
		{
			return ForUpdate(Session, AutomationHostId);
		}

		public int Add(object Session, object HostName, object Description)
		{
			return Insert(Session, new Dictionary<string, object> { { "HostName", HostName }, { "Description", Description }, { "DeptId", SessionValues.Int(Session, "DeptId") } });
		}

		/// <summary>
		/// Hides the base Delete with a typed id. A call made through an ItemObject reference runs
		/// the base method instead.
		/// </summary>
		public new void Delete(object Session, int AutomationHostId)
		{
			base.Delete(Session, AutomationHostId);
		}
	}

	/// <summary>Automated tests and suites found on a host (table AutomationTestItems).</summary>
	public class AutomationTestItems : ItemObject
	{
		/// <summary>
		/// Adds the host name twice and, as ParentFilePath, the full path of the parent item found
		/// through automationtestparentid. An item with no parent gets null there.
		/// </summary>
		public AutomationTestItems() : base("AutomationTestItems", "automationtestitems", "automationtestitemid", AutomationNames.HostName + " AS AutomationHostName, " +
			AutomationNames.HostName + " AS HostName, (SELECT p.fullpath FROM dbo.automationtestitems p WHERE p.automationtestitemid = t.automationtestparentid) AS ParentFilePath")
		{
		}

		public Recordset GetForUpdate(object Session, int AutomationTestItemId)
		{
			return ForUpdate(Session, AutomationTestItemId);
		}

		/// <summary>
		/// HostName is resolved to a department host id first, and the host is created when none
		/// matches.
		/// </summary>
		public int Add(object Session, object HostName, object TestName, object FullPath, object TestType, object AutomationTestParentId, object Description,
			object AutomationType)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "AutomationHostId", AutomationNames.HostId(Session, HostName) }, { "TestName", TestName }, { "FullPath", FullPath }, { "TestType", TestType },
				{ "AutomationTestParentId", AutomationTestParentId }, { "Description", Description }, { "AutomationType", AutomationType }
			});
		}

		public new void Delete(object Session, int AutomationTestItemId)
		{
			base.Delete(Session, AutomationTestItemId);
		}
	}

	/// <summary>When automated test items run (table AutomationSchedules).</summary>
	public class AutomationSchedules : ItemObject
	{
		/// <summary>
		/// Each subquery copies one field of the schedule's test item; the item's full path appears
		/// as SuitePath.
		/// </summary>
		public AutomationSchedules() : base("AutomationSchedules", "automationschedules", "automationscheduleid",
			"(SELECT i.testname FROM dbo.automationtestitems i WHERE i.automationtestitemid = t.automationtestitemid) AS TestName, " +
			"(SELECT i.testtype FROM dbo.automationtestitems i WHERE i.automationtestitemid = t.automationtestitemid) AS TestType, " +
			"(SELECT i.automationtype FROM dbo.automationtestitems i WHERE i.automationtestitemid = t.automationtestitemid) AS AutomationType, " +
			"(SELECT i.fullpath FROM dbo.automationtestitems i WHERE i.automationtestitemid = t.automationtestitemid) AS SuitePath")
		{
		}

		public Recordset GetForUpdate(object Session, int AutomationScheduleId)
		{
			return ForUpdate(Session, AutomationScheduleId);
		}

		public int Add(object Session, object AutomationTestItemId, object DateBegin, object DateEnd, object DaysRun, object TimeRun, object Status)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "AutomationTestItemId", AutomationTestItemId }, { "DateBegin", ItemNames.Date(DateBegin) }, { "DateEnd", ItemNames.Date(DateEnd) },
				{ "DaysRun", DaysRun }, { "TimeRun", TimeRun }, { "Status", Status }
			});
		}

		public new void Delete(object Session, int AutomationScheduleId)
		{
			base.Delete(Session, AutomationScheduleId);
		}

		/// <summary>The schedules of the department's host of the name, of test items of the automation type, in force at some time
		/// from StartDate to EndDate.</summary>
		public Recordset LoadTestsByTimeSpan(object Session, DateTime StartDate, DateTime EndDate, string AutomationType, string AutomationHostName)
		{
			// A schedule qualifies when it begins no later than EndDate and either has no end or
			// ends no earlier than StartDate. With a one-week span, an open-ended schedule that
			// began a month earlier is included, but one beginning the day after the span is not.
			// Values are written into the SQL text with single quotes doubled. A null type or host
			// name is read as empty, and COALESCE lets an empty type match items whose type is
			// null.
			return Select(Session, "*", string.Format("AutomationTestItemId IN (SELECT i.automationtestitemid FROM dbo.automationtestitems i JOIN dbo.automationhosts h " +
				"ON h.automationhostid = i.automationhostid WHERE lower(h.hostname) = lower('{0}') AND h.deptid = {1} AND COALESCE(i.automationtype, '') = '{2}') " +
				"AND DateBegin <= '{4:yyyy-MM-dd HH:mm:ss}' AND (DateEnd IS NULL OR DateEnd >= '{3:yyyy-MM-dd HH:mm:ss}')", (AutomationHostName ?? "").Replace("'", "''"),
				SessionValues.Int(Session, "DeptId"), (AutomationType ?? "").Replace("'", "''"), StartDate, EndDate), "", 0, 0, "AutomationScheduleId");
		}
	}

	/// <summary>Runs of automated tests on a host, with their counts (table AutomationRuns).</summary>
	public class AutomationRuns : ItemObject
	{
		public AutomationRuns() : base("AutomationRuns", "automationruns", "automationrunid", AutomationNames.HostName + " AS AutomationHostName, " +
			AutomationNames.HostName + " AS HostName")
		{
		}

		public Recordset GetForUpdate(object Session, int AutomationRunId)
		{
			return ForUpdate(Session, AutomationRunId);
		}

		/// <summary>Adds a run on the host of the name; a run without a test item is of the host's item at ChildFullPath (under the
		/// item at ParentFullPath when given).</summary>
		public int Add(object Session, object AutomationTestItemId, object HostName, object Status, object FullTestName, object NbrTests, object NbrPassed,
			object NbrFailed, object StartTime, object EndTime, object DurationInSecs, object FileId, object ChildFullPath, object ParentFullPath, object AutomationType)
		{
			// The host is resolved, or created, before anything else, so every run carries a host
			// id.
			var hostId = AutomationNames.HostId(Session, HostName);
			var itemId = Convert.ToInt32(AutomationTestItemId ?? 0);
			// Only a missing or zero item id triggers the lookup by path. An empty ParentFullPath
			// turns the parent filter off, and a path with no match leaves the item id at 0. For
			// example, a null item id, ChildFullPath suite/login and no parent path select the
			// host's lowest-id item with that path.
			if (itemId == 0 && !string.IsNullOrEmpty(Convert.ToString(ChildFullPath)))
				itemId = Convert.ToInt32(Db.Scalar(SessionValues.AppCode(Session), "SELECT i.automationtestitemid FROM dbo.automationtestitems i WHERE i.automationhostid = @p0 " +
					"AND i.fullpath = @p1 AND (@p2 = '' OR i.automationtestparentid IN (SELECT p.automationtestitemid FROM dbo.automationtestitems p WHERE p.fullpath = @p2)) " +
					"ORDER BY i.automationtestitemid LIMIT 1", hostId, Convert.ToString(ChildFullPath), Convert.ToString(ParentFullPath) ?? "") ?? 0);
			// Start and end times pass through AutomationNames.Time, so blank values are stored as
			// null.
			return Insert(Session, new Dictionary<string, object>
			{
				{ "AutomationTestItemId", itemId }, { "AutomationHostId", hostId }, { "Status", Status }, { "FullTestName", FullTestName }, { "NbrTests", NbrTests },
				{ "NbrPassed", NbrPassed }, { "NbrFailed", NbrFailed }, { "StartTime", AutomationNames.Time(StartTime) }, { "EndTime", AutomationNames.Time(EndTime) },
				{ "DurationInSecs", DurationInSecs }, { "FileId", FileId }, { "AutomationType", AutomationType }
			});
		}

		public new void Delete(object Session, int AutomationRunId)
		{
			base.Delete(Session, AutomationRunId);
		}
	}
}
