using System;
using System.Collections.Generic;
using System.Globalization;
using ADODB;
using ZALNETIA.Core.Repository.Mapping.Utils;

namespace lormeTro
{
	public class Persons : ListObject
	{
		public Persons() : base("Persons", "persons", "userid")
		{
		}

		public string GetEmailFromUserId(int UserId, string AppCode)
		{
			return Convert.ToString(Db.Scalar(AppCode, "SELECT email FROM dbo.persons WHERE userid = @p0", UserId)) ?? "";
		}

		public int GetUserIdFromEmail(string Email, string AppCode = "")
		{
			return Convert.ToInt32(Db.Scalar(AppCode, "SELECT userid FROM dbo.persons WHERE lower(email) = lower(@p0) ORDER BY userid LIMIT 1", Email ?? "") ?? 0);
		}

		public bool IsSecurityAdmin(int UserId, string AppCode)
		{
			return "Y".Equals(Db.Scalar(AppCode, "SELECT issecurityadmin FROM dbo.persons WHERE userid = @p0", UserId));
		}

		public string GetUserPassword(object Session, int UserId)
		{
			return Convert.ToString(Db.Scalar(SessionValues.AppCode(Session), "SELECT password FROM dbo.persons WHERE userid = @p0", UserId)) ?? "";
		}

		/// <summary>The people of the session's department who have rights in its project.</summary>
		public Recordset LoadByProject(object Session)
		{
			return Db.Query(SessionValues.AppCode(Session), "SELECT p.userid, p.email, p.firstname, p.lastname FROM dbo.persons p WHERE p.isactive = 'Y' AND " +
				"EXISTS (SELECT 1 FROM dbo.personprivs pp WHERE pp.userid = p.userid AND pp.projid = @p0) ORDER BY p.lastname, p.firstname",
				SessionValues.Int(Session, "ProjId"));
		}

		/// <summary>Adds a person to the session's department with the rights of the security group of that name in the
		/// session's project; a missing name or e-mail, or an e-mail already taken, comes back in OutError.</summary>
		public int ImportPerson(object Session, string FirstName, string LastName, string Email, string SecurityGroup, ref string OutError, string Password = "", string TimeZone = "")
		{
			var appCode = SessionValues.AppCode(Session);
			if (string.IsNullOrEmpty(Email) || string.IsNullOrEmpty(FirstName) || string.IsNullOrEmpty(LastName))
			{
				OutError = "First name, last name and e-mail are required.";
				return 0;
			}
			if (GetUserIdFromEmail(Email, appCode) != 0)
			{
				OutError = "A user with the e-mail " + Email + " already exists.";
				return 0;
			}
			int deptId = SessionValues.Int(Session, "DeptId"), projId = SessionValues.Int(Session, "ProjId"), updateUserId = SessionValues.Int(Session, "UserId");
			var userId = Db.Insert(appCode, "persons", "userid", new Dictionary<string, object>
			{
				{ "FirstName", FirstName }, { "LastName", LastName }, { "Email", Email }, { "Password", Password ?? "" }, { "IsActive", "Y" },
				{ "IsSecurityAdmin", "N" }, { "TimeZoneCode", TimeZone }, { "PrimaryDeptId", deptId }, { "UpdateUserId", updateUserId },
				{ "DateCreated", DateTime.Now }, { "DateUpdated", DateTime.Now }
			});
			Db.Execute(appCode, "INSERT INTO dbo.persondepts (userid, deptid, updateuserid, datecreated, dateupdated) VALUES (@p0, @p1, @p2, dbo.getdate(), dbo.getdate())",
				userId, deptId, updateUserId);
			var group = Db.Scalar(appCode, "SELECT securitygroupid FROM dbo.securitygroups WHERE deptid = @p0 AND groupname = @p1 LIMIT 1", deptId, SecurityGroup ?? "");
			if (group != null && projId != 0)
			{
				Db.Execute(appCode, "INSERT INTO dbo.personsecuritygroups (userid, projid, securitygroupid, updateuserid, datecreated, dateupdated) " +
					"VALUES (@p0, @p1, @p2, @p3, dbo.getdate(), dbo.getdate())", userId, projId, group, updateUserId);
				Db.Execute(appCode, "SELECT dbo.sp_UpdatePersonPrivsCurrProject(@p0, @p1, @p2, @p3)", projId, userId, group, updateUserId);
			}
			return userId;
		}

		/// <summary>The evaluation licence (POC_Eval row) and the department's trial must not have run out.</summary>
		public void CheckTrialAndLicense(string AppCode, int DeptId)
		{
			var validation = Db.Scalar(AppCode, "SELECT description FROM dbo.validations WHERE appcode = @p0 AND COALESCE(projid, 0) = 0 AND " +
				"validationtype = 'POC_Eval' AND isactive = 'Y' ORDER BY sortorder, code LIMIT 1", AppCode);
			DateTime expires;
			if (validation != null && DateTime.TryParse(Convert.ToString(validation), out expires) && expires <= DateTime.Now)
				throw new UnauthorizedAccessException("[EnterpriseLicenseExpired]Your license has expired.");
			if (DeptId > 0)
			{
				var rs = Db.Query(AppCode, "SELECT ccnbr, ccexpiredate, isbillingexempt FROM dbo.deptapps WHERE deptid = @p0 ORDER BY deptappid LIMIT 1", DeptId);
				if (!rs.EOF)
				{
					var expireDate = CCExpireDateMapping.GetDateValue(Convert.ToString(rs["CCExpireDate"].Value));
					var message = "[TrialExpired]Your trial has expired";
					if ("Trial".Equals(rs["CCNbr"].Value) && !"Y".Equals(rs["IsBillingExempt"].Value))
						message = string.Format("[TrialExpiredOn]Your trial expired on {0}.", expireDate.ToString("ddd MM/dd/yy", CultureInfo.InvariantCulture));
					if (expireDate <= DateTime.Now)
						throw new UnauthorizedAccessException(message);
				}
			}
		}
	}

	public class PersonDepts : ListObject
	{
		public PersonDepts() : base("PersonDepts", "persondepts", "userid")
		{
		}
	}

	public class DeptApps : ListObject
	{
		public DeptApps() : base("DeptApps", "deptapps", "deptappid")
		{
		}
	}

	public class Depts : ListObject
	{
		public Depts() : base("Depts", "depts", "deptid")
		{
		}
	}

	public class PersonPrivs : ListObject
	{
		public PersonPrivs() : base("PersonPrivs", "personprivs", "personprivid")
		{
		}

		/// <summary>The people (UserId, PersonName) whose rights meet the criteria, by name; IsActive is the person's.</summary>
		public Recordset LoadPersonsWithName(object Session, string Where)
		{
			return Db.Query(SessionValues.AppCode(Session), Db.Sql("SELECT DISTINCT UserId, PersonName FROM (SELECT t.*, p.isactive AS IsActive, btrim(COALESCE(p.firstname, '') || " +
				"' ' || COALESCE(p.lastname, '')) AS PersonName FROM dbo.personprivs t JOIN dbo.persons p ON p.userid = t.userid) AS PersonPrivs WHERE (" + Where + ") ORDER BY PersonName"));
		}

		/// <summary>The user's rights on the session's project become again those of the user's security group there; the entities
		/// the user may read there are kept in the session ("Bugs-Read" = "Y").</summary>
		public void UpdatePersonPrivsCurrProject(object Session)
		{
			var appCode = SessionValues.AppCode(Session);
			int userId = SessionValues.Int(Session, "UserId"), projId = SessionValues.Int(Session, "ProjId");
			var group = Db.Scalar(appCode, "SELECT securitygroupid FROM dbo.personsecuritygroups WHERE userid = @p0 AND projid = @p1 LIMIT 1", userId, projId);
			if (group != null)
				Db.Execute(appCode, "SELECT dbo.sp_UpdatePersonPrivsCurrProject(@p0, @p1, @p2, @p3)", projId, userId, group, userId);
			var session = Session as Scripting.Dictionary;
			for (var rs = Db.Query(appCode, "SELECT entitycode FROM dbo.personprivs WHERE userid = @p0 AND projid = @p1 AND canread = 'Y'", userId, projId); session != null && !rs.EOF; rs.MoveNext())
				session[rs[0].Value + "-Read"] = "Y";
		}
	}

	public class Projects : ListObject
	{
		private const string ByPrivs = "SELECT DISTINCT p.projid, p.projname, p.deptid FROM dbo.projects p JOIN dbo.persondepts pd ON pd.deptid = p.deptid " +
			"JOIN dbo.deptapps da ON da.deptid = p.deptid AND da.appcode = @p1 JOIN dbo.personprivs pp ON pp.projid = p.projid AND pp.userid = pd.userid " +
			"WHERE pd.userid = @p0 AND p.isactive = 'Y' AND pp.canread = 'Y'";

		public Projects() : base("Projects", "projects", "projid")
		{
		}

		/// <summary>The active projects of the user's departments under the AppCode where the user may read something.</summary>
		public Recordset GetProjectNamesByPrivs(object Session)
		{
			return Db.Query(SessionValues.AppCode(Session), ByPrivs + " ORDER BY p.deptid, p.projname", SessionValues.Int(Session, "UserId"), SessionValues.AppCode(Session));
		}

		/// <summary>The same, where the user may read items of the entity.</summary>
		public Recordset GetProjectNamesByPrivsOnEntity(object Session, string EntityCode)
		{
			return Db.Query(SessionValues.AppCode(Session), ByPrivs + " AND pp.entitycode = @p2 ORDER BY p.deptid, p.projname", SessionValues.Int(Session, "UserId"),
				SessionValues.AppCode(Session), EntityCode ?? "");
		}

		/// <summary>The projects of the session's department where the user has rights.</summary>
		public Recordset LoadByAccessTo(object Session, string Fields = "*")
		{
			return Load(Session, Fields, "DeptId = " + SessionValues.Int(Session, "DeptId") + " AND ProjId IN (SELECT ProjId FROM PersonPrivs WHERE UserId = " +
				SessionValues.Int(Session, "UserId") + ")");
		}
	}

	public partial class Preferences : ListObject
	{
		public Preferences() : base("Preferences", "preferences", "preferenceid")
		{
		}

		/// <summary>The department's value of a preference ("" when it has none).</summary>
		public string GetDeptPref(object Session, string Code)
		{
			return Convert.ToString(Db.Scalar(SessionValues.AppCode(Session), "SELECT value FROM dbo.preferences WHERE deptid = @p0 AND code = @p1 " +
				"ORDER BY COALESCE(userid, 0), COALESCE(projid, 0) LIMIT 1", SessionValues.Int(Session, "DeptId"), Code ?? "")) ?? "";
		}

		/// <summary>Whether the department's edition or settings list the extension ("[Name]") among the restricted ones.</summary>
		public bool IsExtensionRestricted(object Session, string ExtensionName)
		{
			var restricted = GetDeptPref(Session, "RestrictExtensions") + GetDeptPref(Session, "Edition-RestrictExtensions");
			return restricted.IndexOf("[" + ExtensionName + "]", StringComparison.Ordinal) >= 0;
		}
	}

	public class Login
	{
		/// <summary>The person of the e-mail in a department that subscribes to the AppCode (the primary one first), with
		/// the first project where the person may read.</summary>
		public Recordset GetLoginInfo(object Session, string AppCode, string UserName, string Password, string Email)
		{
			return Db.Query(AppCode, "SELECT p.userid, p.email, p.password, p.isactive, p.isadaccount, p.adsearchvalue, pd.deptid, " +
				"COALESCE((SELECT min(pp.projid) FROM dbo.personprivs pp JOIN dbo.projects pr ON pr.projid = pp.projid WHERE pp.userid = p.userid " +
				"AND pr.deptid = pd.deptid AND pp.canread = 'Y'), 0) AS projid FROM dbo.persons p JOIN dbo.persondepts pd ON pd.userid = p.userid " +
				"JOIN dbo.deptapps da ON da.deptid = pd.deptid AND da.appcode = @p0 WHERE lower(p.email) = lower(@p1) " +
				"ORDER BY (pd.deptid = p.primarydeptid) DESC, pd.deptid LIMIT 1", AppCode ?? "", Email ?? "");
		}
	}
}
