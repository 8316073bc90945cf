/*
 * Gives project plan tasks and project plans load, search, add, update, delete, import and export
 * operations on top of late-bound components created by ProgID through Interaction.CreateObject.
 * Each public method first gets a session dictionary from PersonManager.GetSession and sets its
 * EntityCode (and sometimes NotesEntityCode, FormName or Email) before any component call, because
 * every component call is handed that same dictionary. Filters are built as SQL-like where
 * strings, and most are limited to the session's ProjId so a caller only reaches its own project's
 * rows. Rows come back as recordsets that are walked with EOF/MoveNext and copied into data
 * objects by Utilities.FillObjectFromRS. The export path uses the two private helpers to gather a
 * plan's tasks and resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
  public class ProjectPlanTaskManager
  {
    /// <summary>
    /// Returns an empty ProjectPlanTask when TaskId is 0, with no database call. Otherwise the task
    /// is read first without any project limit, so a missing task gives the not-found error. A task
    /// in a project the caller may not use gives the rights error, which names that task's ProjId.
    /// </summary>
    public static ProjectPlanTask Load(AuthenticationData AuthenticationData, int TaskId)
    {
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      dctSession["EntityCode"] = "ProjectPlanTasks";
      ProjectPlanTask ProjectPlanTask = new ProjectPlanTask();

      if (TaskId != 0)
      {
        dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlanTasks");

        // The ProjId part matches any non-null ProjId, so at this point the task is found by
        // TaskId alone.
        string strWhereClause = string.Format("TaskId={0} AND (ProjId=0 OR ProjId<>0)", TaskId);
        dynamic rst = objReader.Load(Session: dctSession, Where: strWhereClause);
        if (!rst.EOF)
        {
          long ProjId = Convert.ToInt64(rst["ProjId"].Value);

          // With no ProjIds list the allowed set is just the session project. Otherwise each id
          // adds " OR ProjId=n", and Substring(4) removes the leading " OR ". For example, ids 3
          // and 7 give "ProjId=3 OR ProjId=7". An empty list leaves an empty string, and
          // Substring(4) then throws.
          if (AuthenticationData.ProjIds == null)
            strWhereClause = string.Format("ProjId={0}", dctSession["ProjId"]);
          else
          {
            strWhereClause = "";
            foreach (int id in AuthenticationData.ProjIds)
              strWhereClause += " OR ProjId=" + id;
            strWhereClause = strWhereClause.Substring(4);
          }

          // The filter is applied to the already loaded row, so EOF after it means the task exists
          // but lies outside the allowed projects.
          rst.Filter = strWhereClause;
          if (!rst.EOF)
          {
            object obj = ProjectPlanTask;
            Utilities.FillObjectFromRS(ref obj, ref rst);
            ProjectPlanTask = (ProjectPlanTask)obj;
          }
          else
            throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "project plan task", ProjId));
        }
        else
          throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "project plan task"));

        // The custom field names come from the session ProjId, not from the task's own ProjId.
        Utilities.FillCustomFieldNames(Convert.ToString(dctSession["EntityCode"]), Convert.ToInt32(dctSession["ProjId"]), AuthenticationData.AppCode, ProjectPlanTask);
      }

      return ProjectPlanTask;
    }

    /// <summary>
    /// Returns one page of tasks in the session project that match the parsed XML condition,
    /// ordered by Sorting. The result is an empty array when nothing matches or when PageNumber is
    /// beyond the page count that Utilities.GetPageCount reports.
    /// </summary>
    public static ProjectPlanTask[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
    {
      ProjectPlanTask[] rval;
      // Custom is used only as a holder for the custom field names. They are read once, and each
      // returned task gets the same CustomFieldNames reference.
      Custom custom = new Custom();
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);

      dctSession["EntityCode"] = "ProjectPlanTasks";

      string WhereClause = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new ProjectPlanTask());

      dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlanTasks");

      // The parsed condition is wrapped in parentheses so that any OR inside it cannot escape the
      // ProjId restriction.
      string strWhereClause = string.Format("({0}) AND ProjId={1}", WhereClause, dctSession["ProjId"]);

      Utilities.FillCustomFieldNames(Convert.ToString(dctSession["EntityCode"]), Convert.ToInt32(dctSession["ProjId"]), AuthenticationData.AppCode, custom);

      List<ProjectPlanTask> lst = new List<ProjectPlanTask>();
      dynamic rst = objReader.Load(Session: dctSession, Where: strWhereClause, OrderBy:Sorting);
      if (rst.RecordCount != 0)
      {
        rst.PageSize = PageSize;
        if (PageNumber <= Utilities.GetPageCount(rst))
        {
          rst.AbsolutePage = PageNumber;
          int count = 1;
          // Stops after PageSize rows or at the end of the data, whichever comes first. For
          // example, with PageSize 10 and 25 rows, page 3 yields 5 tasks.
          while (!rst.EOF && (count <= PageSize))
          {
            ProjectPlanTask ProjectPlanTask = new ProjectPlanTask();
            object obj = ProjectPlanTask;
            Utilities.FillObjectFromRS(ref obj, ref rst);
            ProjectPlanTask = (ProjectPlanTask)obj;
            ProjectPlanTask.CustomFieldNames = custom.CustomFieldNames;
            lst.Add(ProjectPlanTask);

            count += 1;

            rst.MoveNext();
          }
        }
      }
      rval = lst.ToArray();

      return rval;
    }

    /// <summary>
    /// Writes every editable field of an existing task back through GetForUpdate. A TaskId of 0
    /// makes this a silent no-op. A task that is missing or belongs to another project throws
    /// zenriViaException before anything is written.
    /// </summary>
    public static void Update(AuthenticationData AuthenticationData, ProjectPlanTask ProjectPlanTask, bool SendEmailAlert)
    {
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      dctSession["EntityCode"] = "ProjectPlanTasks";
      dctSession["NotesEntityCode"] = "ProjectPlanTasks";

      // Clearing Email in the session is how the alert is suppressed, because the component only
      // sees the session.
      if (!SendEmailAlert)
        dctSession["Email"] = null;
      dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlanTasks");
      dynamic rst;

      int TaskId = ProjectPlanTask.TaskId;

      if (TaskId != 0)
      {
        //Verify task belongs to current users communitiy
        rst = objReader.load(Session: dctSession, Fields: "ProjId", Where: "TaskId=" + Convert.ToString(ProjectPlanTask.TaskId));
        if (!rst.EOF)
        {
          if (rst["ProjId"].Value != dctSession["ProjId"])
            throw new zenriViaException(MessageStrings.InvalidProjectPlanTaskId);
        }
        else
          throw new zenriViaException(MessageStrings.InvalidProjectPlanTaskId);

        rst = objReader.GetForUpdate(dctSession, TaskId);
        rst["TaskName"].value = ProjectPlanTask.TaskName;
        rst["ProjPlanId"].value = ProjectPlanTask.ProjPlanId;
        rst["Indent"].value = ProjectPlanTask.Indent;
        rst["IsParent"].value = ProjectPlanTask.IsParent;
        rst["IsExpanded"].value = ProjectPlanTask.IsExpanded;
        rst["SeqNum"].value = ProjectPlanTask.SeqNum;
        rst["PredNum"].value = ProjectPlanTask.PredNum;
        rst["EstStart"].value = ProjectPlanTask.EstStart;
        rst["EstFinish"].value = ProjectPlanTask.EstFinish;
        rst["EstHrs"].value = ProjectPlanTask.EstHrs;
        rst["EstCostInt"].value = ProjectPlanTask.EstCostInt;
        rst["EstCostExt"].value = ProjectPlanTask.EstCostExt;
        rst["ActStart"].value = ProjectPlanTask.ActStart;
        rst["ActFinish"].value = ProjectPlanTask.ActFinish;
        rst["ActHrs"].value = ProjectPlanTask.ActHrs;
        rst["ActCostInt"].value = ProjectPlanTask.ActCostInt;
        rst["ActCostExt"].value = ProjectPlanTask.ActCostExt;
        rst["RequestedBy"].value = ProjectPlanTask.RequestedBy;
        rst["AssigneeUserId"].value = ProjectPlanTask.AssigneeUserId;
        rst["PriorityCode"].value = ProjectPlanTask.PriorityCode;
        rst["PctComplete"].value = ProjectPlanTask.PctComplete;
        rst["Description"].value = ProjectPlanTask.Description;
        rst["FunctSpecId"].value = ProjectPlanTask.FunctSpecId;
        rst["IsBillable"].value = ProjectPlanTask.IsBillable;
        rst["EstHrsRemaining"].value = ProjectPlanTask.EstHrsRemaining;
        rst["LinkedItemCode"].value = ProjectPlanTask.LinkedItemCode;
        rst["LinkedItemId"].value = ProjectPlanTask.LinkedItemId;

        //fill in custom fields
        for (int i = 1; i <= 90; i++)
          rst["Custom" + Convert.ToString(i)].Value = ProjectPlanTask.CustomFields[i - 1];

        // Validation runs on the filled recordset before Update, so a rejected value stops the
        // save.
        Utilities.ValidateRecordset(dctSession, ref rst);
        objReader.Update(Session: dctSession, rs: rst);
      }
    }

    /// <summary>
    /// Creates a task and returns the new id that the component reports. IsParent is always "N" and
    /// IsExpanded always "Y" whatever the object holds. OriginalId and ImportId are always 0.
    /// NewNotes is accepted but never passed on.
    /// </summary>
    public static int Add(AuthenticationData AuthenticationData, ProjectPlanTask ProjectPlanTask, bool SendEmailAlert, string NewNotes = null)
    {
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      dctSession["EntityCode"] = "ProjectPlanTasks";
      dctSession["NotesEntityCode"] = "ProjectPlanTasks";

      if (!SendEmailAlert)
        dctSession["Email"] = null;

      dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlanTasks");
      return Convert.ToInt32(objReader.Add(Session: dctSession, TaskName: ProjectPlanTask.TaskName, ProjPlanId: ProjectPlanTask.ProjPlanId, Indent: ProjectPlanTask.Indent, IsParent: "N", IsExpanded: "Y", SeqNum: ProjectPlanTask.SeqNum, PredNum: Interaction.IIf(Convert.ToDouble(ProjectPlanTask.PredNum) == 0, null, ProjectPlanTask.PredNum), EstStart: ProjectPlanTask.EstStart, EstFinish: ProjectPlanTask.EstFinish, EstHrs: ProjectPlanTask.EstHrs, EstCostInt: ProjectPlanTask.EstCostInt, EstCostExt: ProjectPlanTask.EstCostExt, ActStart: ProjectPlanTask.ActStart, ActFinish: ProjectPlanTask.ActFinish, ActHrs: ProjectPlanTask.ActHrs, ActCostInt: ProjectPlanTask.ActCostInt, ActCostExt: ProjectPlanTask.ActCostExt, RequestedBy: ProjectPlanTask.RequestedBy, AssigneeUserId: ProjectPlanTask.AssigneeUserId, PriorityCode: ProjectPlanTask.PriorityCode, PctComplete: ProjectPlanTask.PctComplete, Description: ProjectPlanTask.Description, OriginalId: 0, ImportId: 0, Customs: Utilities.ShiftCustomFields(ProjectPlanTask.CustomFields), IsBillable: ProjectPlanTask.IsBillable, EstHrsRemaining: ProjectPlanTask.EstHrsRemaining, LinkedItemCode: ProjectPlanTask.LinkedItemCode, LinkedItemId: ProjectPlanTask.LinkedItemId, IsEstFinishOverriden: ProjectPlanTask.IsEstFinishOverriden));
    }

    /// <summary>
    /// Deletes only after a load limited to TaskId and the session ProjId finds the row. Otherwise
    /// it throws. TaskId 0 does nothing.
    /// </summary>
    public static void Delete(AuthenticationData AuthenticationData, int TaskId)
    {
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      dctSession["EntityCode"] = "ProjectPlanTasks";

      ProjectPlanTask ProjectPlanTask = new ProjectPlanTask();
      if (TaskId != 0)
      {
        dynamic objWriter = Interaction.CreateObject("lormeTro.ProjectPlanTasks");
        string strWhereClause = string.Format("TaskId={0} AND ProjId={1}", TaskId, dctSession["ProjId"]);
        dynamic objReader = objWriter.Load(Session: dctSession, Where: strWhereClause);
        if (!Conversions.ToBoolean(objReader.EOF))
          objWriter.Delete(Session: dctSession, TaskId: TaskId);
        else
          throw new zenriViaException(MessageStrings.InvalidProjectPlanTaskId);
      }
    }

    /// <summary>
    /// Lists the session project's plans ordered by name. When IncludeInactive is false, only plans
    /// with IsActive = 'Y' are returned.
    /// </summary>
    public static ProjectPlan[] GetListOfProjectPlans(AuthenticationData AuthenticationData, bool IncludeInactive)
    {
      ProjectPlan[] rval;
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);

      dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlans");

      string strWhereClause = string.Format("ProjId={0}", dctSession["ProjId"]);
      if (!IncludeInactive)
        strWhereClause += " AND IsActive = 'Y'";

      List<ProjectPlan> lst = new List<ProjectPlan>();
      // ProjPlanName is aliased as Name so that the column is named Name when FillObjectFromRS
      // copies it into the ProjectPlan.
      dynamic rst = objReader.Load(Session: dctSession, Fields: "ProjPlanId, ProjPlanName As Name, OwnerUserId, OwnerUserName, AssigneeUserId, AssignedToName, StatusCode, ActPctComplete ", Where: strWhereClause, OrderBy: "ProjPlanName");

      while (!rst.EOF)
      {
        ProjectPlan ProjectPlanTask = new ProjectPlan();
        object obj = ProjectPlanTask;
        Utilities.FillObjectFromRS(ref obj, ref rst);
        ProjectPlanTask = (ProjectPlan)obj;
        lst.Add(ProjectPlanTask);

        rst.MoveNext();
      }
      rval = lst.ToArray();

      return rval;
    }
    /// <summary>
    /// Loads the listed task columns for one plan in SeqNum order. There is no project check here,
    /// so callers must already have verified that the plan belongs to the session project, as
    /// ExportMSProject does.
    /// </summary>
    private static PPTask[] GetProjectPlanTasks(dynamic dctSession, int ProjPlanId)
    {
      PPTask[] rval;
      dynamic objReader = Interaction.CreateObject("lormeTro.ProjectPlanTasks");

      string strWhereClause = string.Format("ProjPlanId={0}", ProjPlanId);
      List<PPTask> lst = new List<PPTask>();

      //Load all tasks for specified project plan
      dynamic rst = objReader.Load(
        Session: dctSession, 
        Fields: "TaskId, TaskName, Description, Indent, EstStart, EstFinish, AssignedToName, EstHrs, EstCostInt, PredNum, SeqNum, IsParent, ActStart, ActHrs", 
        Where: strWhereClause, 
        OrderBy:"SeqNum"
      );
      while (!rst.EOF)
      {
        PPTask PPTask = new PPTask();
        object obj = PPTask;
        Utilities.FillObjectFromRS(ref obj, ref rst);
        PPTask = (PPTask)obj;
        lst.Add(PPTask);

        rst.MoveNext();
      }
      rval = lst.ToArray();

      return rval;
    }
    /// <summary>
    /// Builds one resource per distinct assignee of the plan's tasks, skipping null and 0
    /// assignees. The aliases UserId and PersonName match the resource's fields.
    /// </summary>
    private static PPResource[] GetProjectPlanResources(dynamic dctSession, int ProjPlanId)
    {
      PPResource[] rval;
      dynamic objTask = Interaction.CreateObject("lormeTro.ProjectPlanTasks");
      dynamic objPersCal = Interaction.CreateObject("lormeTro.PersonCalendars");

      //Get all persons assignet to tasks for the specified project plan
      string strWhereClause = string.Format("ProjPlanId={0} AND (AssigneeUserId IS NOT NULL) AND AssigneeUserId <> 0", ProjPlanId);
      List<PPResource> lst = new List<PPResource>();
      dynamic rst = objTask.Load(
        Session: dctSession, 
        Fields: "DISTINCT AssigneeUserId AS UserId, AssignedToName AS PersonName", 
        Where: strWhereClause
      );
      while (! rst.EOF)
      {
        PPResource PPResource = new PPResource();
        object obj = PPResource;
        Utilities.FillObjectFromRS(ref obj, ref rst);
        PPResource = (PPResource)obj;

        //Get std rate for person
        int UserId = Convert.ToInt32(rst["UserId"].Value);
          double StdRate;
        double OvtRate;
          // Rates are looked up one user at a time, and only the standard rate is copied onto the
          // resource.
          objPersCal.GetRatesByUser(dctSession, UserId, out StdRate, out OvtRate);
        PPResource.StandardRate = Convert.ToDecimal(StdRate);

        lst.Add(PPResource);

        rst.MoveNext();
      }
        
    rval = lst.ToArray();

      return rval;
    }
    /// <summary>
    /// Returns a list of people who can be assigned, always starting with an "(Unassigned)" entry
    /// with UserId 0 and rate zero, so the array is never empty.
    /// </summary>
    public static PPResource[] GetListOfResources(AuthenticationData AuthenticationData, string Entity)
    {
      PPResource[] rval;
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);

      //Get persons with priviliges
      dynamic objPerPrivs = Interaction.CreateObject("lormeTro.PersonPrivs");
      string strWhereClause;
      // Only the exact string "ProjectPlanTasks" selects task readers or updaters. Any other
      // Entity value, including null, selects active people who can update ProjectPlans.
      if (Entity == "ProjectPlanTasks")
        strWhereClause = string.Format("ProjId={0} AND (EntityCode='ProjectPlanTasks' AND (CanRead='Y' OR CanUpdate = 'Y'))", dctSession["ProjId"]);
      else
        strWhereClause = string.Format("ProjId={0} AND EntityCode='ProjectPlans' AND CanUpdate='Y' AND IsActive = 'Y'", dctSession["ProjId"]);
      List<PPResource> lst = new List<PPResource>();
      dynamic rst = objPerPrivs.LoadPersonsWithName(Session: dctSession, Where: strWhereClause);
      
      //Add unassigned to the start of list
      PPResource PPResource = new PPResource();
      PPResource.PersonName = "(Unassigned)";
      PPResource.UserId = 0;
      PPResource.StandardRate = decimal.Zero;
      lst.Add(PPResource);
      
      while (! rst.EOF)
      {
        PPResource = new PPResource();
        object obj = PPResource;
        Utilities.FillObjectFromRS(ref obj, ref rst);
        PPResource = (PPResource)obj;

        lst.Add(PPResource);

        rst.MoveNext();
      }
        
    rval = lst.ToArray();

      return rval;
    }
    /// <summary>
    /// Creates a plan tagged with a fresh ImportId, adds each task under it, and returns the new
    /// plan id. The session is switched to the ProjectPlans entity before either component is used.
    /// </summary>
    public static int ImportMSProject(AuthenticationData AuthenticationData, ProjectPlan ProjectPlan)
    {
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      dctSession["FormName"] = "ProjectPlans";
      dctSession["EntityCode"] = "ProjectPlans";
      dctSession["NotesEntityCode"] = "ProjectPlans";

      dynamic objProjectPlan = Interaction.CreateObject("lormeTro.ProjectPlans");
      dynamic objProjectPlanTask = Interaction.CreateObject("lormeTro.ProjectPlanTasks");
      dynamic objSystemOptions = Interaction.CreateObject("lormeTro.SystemOptions");

      int ImportId;

      ImportId = Convert.ToInt32(objSystemOptions.GetImportId(dctSession, "ProjectPlans"));

      // The plan has to exist before its tasks are added, because every task call needs
      // ProjectPlanId.
      int ProjectPlanId = Convert.ToInt32(objProjectPlan.Add(
        Session: dctSession,
        ProjPlanName: ProjectPlan.Name,
        OwnerUserId: ProjectPlan.OwnerUserId,
        AssigneeUserId: ProjectPlan.AssigneeUserId,
        StatusCode: ProjectPlan.StatusCode,
        ActPctComplete: ProjectPlan.ActPctComplete,
        ImportId: ImportId
      ));

      //if project plan import fails, all imported tasks will be cleanedup by project plan delete operation
      try
      {
        // Sequence starts at 1 and is passed by ref. Whatever value one call leaves in it is the
        // value the next task receives.
        int Sequence = 1;
        foreach (PPTask PPTask in ProjectPlan.Tasks)
        {

          int res = Convert.ToInt32(objProjectPlanTask.AddTaskFromMSProjectWrap(
            Session: dctSession, 
            Id: PPTask.TaskId, 
            Name: PPTask.TaskName, 
            Notes: PPTask.Description, 
            PredNums: PPTask.PredNum, 
            Start: PPTask.EstStart, 
            Finish: PPTask.EstFinish, 
            Indent: PPTask.Indent, 
            IsParent: PPTask.IsParent, 
            ProjectPlanId: ProjectPlanId, 
            Sequence: ref Sequence, 
            OwnerId: ProjectPlan.OwnerUserId, 
            AssigneeId: PPTask.AssigneeUserId, 
            Work: PPTask.Work, 
            SpecName: ""
          ));
        }
      }
      catch (Exception)
      {
        //cleanup project pla if failed
        objProjectPlan.Delete(Session: dctSession, ProjPlanId: ProjectPlanId);
        // A bare throw rethrows the original exception with its stack trace after the plan delete
        // has run.
        throw;
      }

      return ProjectPlanId;
    }
    /// <summary>
    /// Assembles a plan with its tasks and resources for export. An unknown id and a plan in
    /// another project both throw the same "Wrong ID passed." exception.
    /// </summary>
    public static ProjectPlan ExportMSProject(AuthenticationData AuthenticationData, int ProjPlanId)
    {
      ProjectPlan rval;
      dynamic dctSession = PersonManager.GetSession(AuthenticationData);
      ProjectPlan ProjectPlan = new ProjectPlan();

      //Get project plan instance
      dynamic objProjectPlan = Interaction.CreateObject("lormeTro.ProjectPlans");
      // The name is looked up by id and AppCode only. The project check is done separately below.
      string ProjPlanName = Convert.ToString(objProjectPlan.GetProjPlanNameById(ProjPlanId, AppCode: dctSession["AppCode"]));

      if (string.IsNullOrEmpty(ProjPlanName))
        throw new Exception("Wrong ID passed.");

      //Verify project plan belongs to current users project
      string strWhereClause = string.Format("ProjPlanId={0} AND ProjId={1}", ProjPlanId, dctSession["ProjId"]);
      dynamic rstPlan = objProjectPlan.Load(Session: dctSession, Fields: "ProjPlanId", Where: strWhereClause);
      if (Conversions.ToBoolean(rstPlan.EOF))
        throw new Exception("Wrong ID passed.");

      ProjectPlan.ProjPlanId = ProjPlanId;
      ProjectPlan.Name = ProjPlanName;

      // The tasks and resources are loaded only after the ownership check has passed, because the
      // helpers do not check the project themselves.
      ProjectPlan.Tasks = GetProjectPlanTasks(dctSession, ProjPlanId);
      ProjectPlan.Resources = GetProjectPlanResources(dctSession, ProjPlanId);

      rval = ProjectPlan;
      return rval;
    }

    /// <summary>
    /// Updates only the named fields of the task whose TaskId matches, through the shared
    /// Utilities.UpdateEntityFields, using AppCode instead of a session.
    /// </summary>
    public static void UpdateFields(string AppCode, ProjectPlanTaskForUpdate ProjectPlanTask, List<string> FieldsNames)
    {
      Utilities.UpdateEntityFields(AppCode, ProjectPlanTask, FieldsNames, "ProjectPlanTasks", "TaskId", ProjectPlanTask.TaskId);
    }

  }
}
