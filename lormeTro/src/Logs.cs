using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>The changes of items' fields (table Audits), with the name of the person who made them.</summary>
	public class Audits : ItemObject
	{
		public Audits() : base("Audits", "audits", "auditid", ItemNames.Person("updateuserid", "UserName"))
		{
		}

		/// <summary>Writes a field's change of an item of the session's project, made by the session's user now.</summary>
		public void Add(object Session, int FKId, string EntityCode, string Title, string OldValue, string NewValue)
		{
			Insert(Session, new Dictionary<string, object>
			{
				{ "FKId", FKId }, { "EntityCode", EntityCode }, { "Title", Title }, { "OldValue", OldValue }, { "NewValue", NewValue }
			});
		}
	}

	/// <summary>The error log (sp_Add_DbLogs).</summary>
	public class DbLogs
	{
		public void WriteError(object Session, string ErrSource, int ErrNumber, string ErrDescription, string SeverityCode)
		{
			Db.Execute(SessionValues.AppCode(Session), "SELECT dbo.sp_Add_DbLogs(@p0, @p1, @p2, @p3, @p4, @p5, @p6)", SessionValues.Int(Session, "UserId"),
				SessionValues.AppCode(Session), SessionValues.Int(Session, "ProjId"), SeverityCode, ErrSource, ErrNumber, ErrDescription);
		}
	}

	/// <summary>The timings of tasks (sp_Add_PerfLogs).</summary>
	public class PerfLogs
	{
		public void Add(object Session, DateTime BeginDateTime, DateTime EndDateTime, string Task)
		{
			Db.Execute(SessionValues.AppCode(Session), "SELECT dbo.sp_Add_PerfLogs(@p0, @p1, @p2, @p3, @p4)", SessionValues.Int(Session, "UserId"),
				SessionValues.AppCode(Session), SessionValues.Int(Session, "ProjId"), Task, (decimal)(EndDateTime - BeginDateTime).TotalSeconds);
		}
	}
}
