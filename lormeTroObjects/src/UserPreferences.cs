using System;

namespace lormeTro
{
	/// <summary>A user's own preferences: rows of the user in the session's department under the AppCode, of no project.</summary>
	public partial class Preferences
	{
		/// <summary>Sets the user's value of the preference (a new row, or the one the user has of that code).</summary>
		public void AddUserPref(object Session, string Code, string Value, int UserId)
		{
			var appCode = SessionValues.AppCode(Session);
			if (Db.Execute(appCode, "UPDATE dbo.preferences SET value = @p3, updateuserid = @p1, dateupdated = dbo.getdate() WHERE appcode = @p0 AND userid = @p1 AND " +
				"projid = 0 AND code = @p2", appCode, UserId, Code ?? "", Value) == 0)
				Db.Execute(appCode, "INSERT INTO dbo.preferences (appcode, userid, projid, deptid, code, value, updateuserid, datecreated, dateupdated) " +
					"VALUES (@p0, @p1, 0, @p2, @p3, @p4, @p1, dbo.getdate(), dbo.getdate())", appCode, UserId, SessionValues.Int(Session, "DeptId"), Code ?? "", Value);
		}

		/// <summary>The session user's value of the preference, else the default.</summary>
		public string GetUserPref(object Session, string Code, string DefaultValue = "")
		{
			var value = Db.Scalar(SessionValues.AppCode(Session), "SELECT value FROM dbo.preferences WHERE appcode = @p0 AND userid = @p1 AND projid = 0 AND code = @p2 " +
				"ORDER BY preferenceid DESC LIMIT 1", SessionValues.AppCode(Session), SessionValues.Int(Session, "UserId"), Code ?? "");
			return value == null || value == DBNull.Value ? DefaultValue : Convert.ToString(value);
		}

		public void DeleteUserPref(object Session, string Code)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.preferences WHERE appcode = @p0 AND userid = @p1 AND projid = 0 AND code = @p2",
				SessionValues.AppCode(Session), SessionValues.Int(Session, "UserId"), Code ?? "");
		}
	}
}
