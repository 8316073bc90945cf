using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using ADODB;

namespace lormeTro
{
	/// <summary>Project plans of a project (table ProjectPlans).</summary>
	public class ProjectPlans : ItemObject
	{
		public ProjectPlans() : base("ProjectPlans", "projectplans", "projplanid", ItemNames.Person("owneruserid", "OwnerUserName") + ", " +
			ItemNames.Person("assigneeuserid", "AssignedToName"))
		{
		}

		public Recordset GetForUpdate(object Session, int ProjPlanId)
		{
			return ForUpdate(Session, ProjPlanId);
		}

		/// <summary>Adds an active plan of the session's project and department; returns its ProjPlanId.</summary>
		public int Add(object Session, object ProjPlanName, object OwnerUserId, object AssigneeUserId, object StatusCode, object ActPctComplete, object ImportId)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "ProjPlanName", ProjPlanName }, { "OwnerUserId", OwnerUserId }, { "AssigneeUserId", AssigneeUserId }, { "StatusCode", StatusCode },
				{ "ActPctComplete", ActPctComplete }, { "ImportId", ImportId }, { "IsActive", "Y" }, { "DeptId", SessionValues.Int(Session, "DeptId") }
			});
		}

		/// <summary>Deletes the plan with its tasks.</summary>
		public new void Delete(object Session, int ProjPlanId)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.projectplantasks WHERE projplanid = @p0", ProjPlanId);
			base.Delete(Session, ProjPlanId);
		}

		public string GetProjPlanNameById(int ProjPlanId, string AppCode)
		{
			return GetFieldValue(ProjPlanId, "ProjPlanName", AppCode);
		}
	}

	/// <summary>Tasks of project plans (table ProjectPlanTasks); their project is their plan's.</summary>
	public class ProjectPlanTasks : ItemObject
	{
		public ProjectPlanTasks() : base("ProjectPlanTasks", "projectplantasks", "taskid", "(SELECT p.projid FROM dbo.projectplans p WHERE p.projplanid = t.projplanid) AS ProjId, " +
			"(SELECT p.projplanname FROM dbo.projectplans p WHERE p.projplanid = t.projplanid) AS ProjPlanName, " +
			"(SELECT p.owneruserid FROM dbo.projectplans p WHERE p.projplanid = t.projplanid) AS OwnerUserId, " + ItemNames.Person("assigneeuserid", "AssignedToName") + ", " +
			ItemNames.Person("updateuserid", "UserName") + ", " + ItemNames.Count("notes", "ProjectPlanTasks", "taskid", "NbrNotes"))
		{
		}

		/// <summary>Load as COM reaches it under any case of its name.</summary>
		public Recordset load(object Session, string Where = "", string OrderBy = "", bool CheckSize = false, int BeginRange = 0, int EndRange = 0, string PKName = "",
			string Fields = "*")
		{
			return Load(Session, Where, OrderBy, CheckSize, BeginRange, EndRange, PKName, Fields);
		}

		public Recordset GetForUpdate(object Session, int TaskId)
		{
			return ForUpdate(Session, TaskId);
		}

		public new void Delete(object Session, int TaskId)
		{
			base.Delete(Session, TaskId);
		}

		private static object Date(object value)
		{
			return value is DateTime && (DateTime)value == DateTime.MinValue ? null : ItemNames.Date(value);
		}

		public int Add(object Session, object TaskName, object ProjPlanId, object Indent, object IsParent, object IsExpanded, object SeqNum, object PredNum, object EstStart,
			object EstFinish, object EstHrs, object EstCostInt, object EstCostExt, object ActStart, object ActFinish, object ActHrs, object ActCostInt, object ActCostExt,
			object RequestedBy, object AssigneeUserId, object PriorityCode, object PctComplete, object Description, object OriginalId, object ImportId, object Customs,
			object IsBillable, object EstHrsRemaining, object LinkedItemCode, object LinkedItemId, object IsEstFinishOverriden)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "TaskName", TaskName }, { "ProjPlanId", ProjPlanId }, { "Indent", Indent }, { "IsParent", IsParent }, { "IsExpanded", IsExpanded }, { "SeqNum", SeqNum },
				{ "PredNum", PredNum }, { "EstStart", Date(EstStart) }, { "EstFinish", Date(EstFinish) }, { "EstHrs", EstHrs }, { "EstCostInt", EstCostInt },
				{ "EstCostExt", EstCostExt }, { "ActStart", Date(ActStart) }, { "ActFinish", Date(ActFinish) }, { "ActHrs", ActHrs }, { "ActCostInt", ActCostInt },
				{ "ActCostExt", ActCostExt }, { "RequestedBy", RequestedBy }, { "AssigneeUserId", AssigneeUserId }, { "PriorityCode", PriorityCode },
				{ "PctComplete", PctComplete }, { "Description", Description }, { "OriginalId", OriginalId }, { "ImportId", ImportId }, { "IsBillable", IsBillable },
				{ "EstHrsRemaining", EstHrsRemaining }, { "LinkedItemCode", LinkedItemCode }, { "LinkedItemId", LinkedItemId },
				{ "IsEstFinishOverriden", IsEstFinishOverriden }
			});
		}

		/// <summary>Adds a task of an MS Project plan as the next of the plan (Sequence, counted on); its work in minutes becomes its
		/// estimated hours; returns its TaskId.</summary>
		public int AddTaskFromMSProjectWrap(object Session, object Id, object Name, object Notes, object PredNums, object Start, object Finish, object Indent,
			object IsParent, object ProjectPlanId, ref int Sequence, object OwnerId, object AssigneeId, object Work, object SpecName)
		{
			var id = Add(Session, Name, ProjectPlanId, Indent, string.IsNullOrEmpty(Convert.ToString(IsParent)) ? "N" : IsParent, "Y", Sequence, PredNums, Start,
				Finish, Convert.ToDecimal(Work ?? 0, CultureInfo.InvariantCulture) / 60m, 0, 0, null, null, 0, 0, 0, null, AssigneeId, null, 0, Notes, Id, 0, null,
				"N", null, null, 0, "N");
			Sequence++;
			return id;
		}
	}

	/// <summary>Options of the system: the numbers of imports.</summary>
	public class SystemOptions
	{
		/// <summary>The number of the next import of an entity: one past the highest that its rows hold.</summary>
		public int GetImportId(object Session, string EntityCode)
		{
			return Convert.ToInt32(Db.Scalar(SessionValues.AppCode(Session), "SELECT COALESCE(max(importid), 0) + 1 FROM dbo." + Regex.Replace(EntityCode, @"\W", "")));
		}
	}

	/// <summary>Rates of people for plans; the database keeps none, so a person's rates are zero.</summary>
	public class PersonCalendars
	{
		public void GetRatesByUser(object Session, int UserId, out double StdRate, out double OvtRate)
		{
			StdRate = 0;
			OvtRate = 0;
		}
	}
}
