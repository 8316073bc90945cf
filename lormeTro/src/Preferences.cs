using System;
using System.Collections.Generic;

namespace lormeTro
{
	/// <summary>Settings of a project (UserId 0, the session's ProjId and DeptId) and of a user (the UserId, project 0), by code, in table
	/// Preferences as the other APIs keep them.</summary>
	public partial class Preferences
	{
		private const string OfProject = "appcode = @p0 AND userid = 0 AND projid = @p1 AND code = @p2";
		private const string OfUser = "appcode = @p0 AND userid = @p1 AND projid = 0 AND code = @p2";

		private static string Value(object session, string where, int id, string code)
		{
			return Convert.ToString(Db.Scalar(SessionValues.AppCode(session), "SELECT value FROM dbo.preferences WHERE " + where + " ORDER BY preferenceid DESC LIMIT 1",
				SessionValues.AppCode(session), id, code ?? ""));
		}

		/// <summary>Sets the value of the code (the row of the code, else a new one); returns its PreferenceId.</summary>
		private static int Set(object session, string where, int userId, int projId, object deptId, string code, string value)
		{
			var appCode = SessionValues.AppCode(session);
			var id = Db.Scalar(appCode, "SELECT preferenceid FROM dbo.preferences WHERE " + where + " ORDER BY preferenceid DESC LIMIT 1", appCode,
				userId == 0 ? projId : userId, code ?? "");
			var values = new Dictionary<string, object>
			{
				{ "AppCode", appCode }, { "UserId", userId }, { "ProjId", projId }, { "DeptId", deptId }, { "Code", code }, { "Value", value },
				{ "UpdateUserId", SessionValues.Int(session, "UserId") }, { "DateUpdated", DateTime.Now }
			};
			if (id == null)
				return Db.Insert(appCode, "preferences", "preferenceid", values);
			Db.Update(appCode, "preferences", "preferenceid", Convert.ToInt32(id), values);
			return Convert.ToInt32(id);
		}

		/// <summary>The session's project's value of the code ("" when it has none).</summary>
		public string GetProjPref(object Session, string Code)
		{
			return Value(Session, OfProject, SessionValues.Int(Session, "ProjId"), Code);
		}

		public int AddProjPref(object Session, string Code, string Value)
		{
			return Set(Session, OfProject, 0, SessionValues.Int(Session, "ProjId"), SessionValues.Int(Session, "DeptId"), Code, Value);
		}

		public void DeleteProjPref(object Session, string Code)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.preferences WHERE " + OfProject, SessionValues.AppCode(Session), SessionValues.Int(Session, "ProjId"), Code ?? "");
		}

		/// <summary>The session user's value of the code, else the default.</summary>
		public string GetUserPref(object Session, string Code, string DefaultValue = "")
		{
			var value = Value(Session, OfUser, SessionValues.Int(Session, "UserId"), Code);
			return string.IsNullOrEmpty(value) ? DefaultValue : value;
		}

		public void AddUserPref(object Session, string Code, string Value, int UserId)
		{
			Set(Session, OfUser, UserId, 0, null, Code, Value);
		}

		public void DeleteUserPref(object Session, string Code)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.preferences WHERE " + OfUser, SessionValues.AppCode(Session), SessionValues.Int(Session, "UserId"), Code ?? "");
		}

		/// <summary>Whether the department's settings or edition list the entity ("[Name]") among the restricted ones.</summary>
		public bool IsEntityRestricted(object Session, string EntityName)
		{
			var restricted = GetDeptPref(Session, "RestrictEntities") + GetDeptPref(Session, "Edition-RestrictEntities");
			return restricted.IndexOf("[" + EntityName + "]", StringComparison.OrdinalIgnoreCase) >= 0;
		}
	}
}
