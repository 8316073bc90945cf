/*
 * Reads, adds and updates project tasks by driving a late-bound business object made through
 * Interaction.CreateObject, using a session that PersonManager.GetSession builds from the caller's
 * authentication data. Each operation first stamps the session with the entity code and then asks
 * the business object for a recordset. It copies values between a ProjectTask and that recordset
 * through Utilities, then calls the object's Update, Add or Load with named arguments. Late-bound
 * calls can write ByRef arguments back, so each call passes an argument array and a parallel
 * copy-back flag array, and the code reads changed values out of the array afterwards. Reads are
 * limited to the session's ProjId, and Update rejects a task whose ProjId differs from it.
 */
namespace zenriVia.Application.ManagementObjects
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using zenriVia.Application.DataObjects;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Entity manager for ProjectTask. It is built on CustomBaseManager with the entity code
    /// "ProjectTasks", key field "TaskId" and the label "Quick task".
    /// </summary>
    public class ProjectTaskManager : CustomBaseManager<ProjectTask>
    {
        /// <summary>
        /// Written into the session's EntityCode, NotesEntityCode and FormName keys, and passed to
        /// Add as TaskTypeCode and to UpdateFields as the entity code.
        /// </summary>
        public const string MyEntityCode = "ProjectTasks";

        /// <summary>
        /// Used as the named key argument for GetForUpdate and as PKName for the paged Load.
        /// </summary>
        private const string PkFieldName = "TaskId";

        /// <summary>
        /// Lets the caller choose the factory that LoadByCriteria uses, through
        /// EntityFactory.Create, to make each loaded task.
        /// </summary>
        public ProjectTaskManager(zenriVia.Application.EntityFactory.IEntityFactory<ProjectTask> entityFactory) : 
                base("ProjectTasks", "TaskId", "Quick task", entityFactory)
        {
        }

        /// <summary>
        /// Uses whatever factory the base class supplies when none is given.
        /// </summary>
        public ProjectTaskManager() : 
                base("ProjectTasks", "TaskId", "Quick task")
        {
        }

        /// <summary>
        /// Returns a new instance on every call, and Update, Add and LoadByCriteria each call it
        /// once. The empty server argument makes CreateObject create the object on the local
        /// machine.
        /// </summary>
        protected override object GetBusinessObject()
        {
            return Interaction.CreateObject("lormeTro.Tasks", "");
        }

        /// <summary>
        /// Does nothing when the task's TaskId is 0. It throws InvalidProjTaskId when no row
        /// matches or the row belongs to another project, and otherwise copies the task into the
        /// fetched row and saves it.
        /// </summary>
        public void Update(AuthenticationData AuthenticationData, ProjectTask ProjectTask, bool SendEmailAlert)
        {
            object session;
            int taskId = ProjectTask.TaskId;
            // Every later call on the business object receives this session, so the three keys are
            // set on it first.
            session = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(session, new object[] {"EntityCode", MyEntityCode}, null);
            NewLateBinding.LateIndexSet(session, new object[] {"NotesEntityCode", MyEntityCode}, null);
            NewLateBinding.LateIndexSet(session, new object[] {"FormName", MyEntityCode}, null);
            if ((taskId != 0))
            {
                object bo;
                bo = GetBusinessObject();
                object[] @do;
                bool[] hh;
                // Both copy-back flags are true, so after the call @do[0] and @do[1] hold whatever
                // the callee left in the Session and TaskId arguments.
                object ho = NewLateBinding.LateGet(bo, null, "GetForUpdate", @do = new object[] {session, taskId}, new string[] {"Session", PkFieldName}, null, hh = new bool[] {true, 
                            true});
                if (hh[0])
                {
                    session = @do[0];
                }
                if (hh[1])
                {
                    // ChangeType turns the written-back key into an int. It throws if the value
                    // cannot be converted.
                    taskId = ((int)(Conversions.ChangeType(@do[1], typeof(int))));
                }
                object editable;
                editable = ho;
                // EOF false means GetForUpdate returned a row for this key. An empty result falls
                // through to the throw in the else branch.
                if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(editable, null, "EOF", new object[0], null, null, null))))
                {
                    // Compares the row's ProjId field value with the session's ProjId. A task from
                    // another project is refused with the same error as a missing task.
                    if ((Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(editable, new object[] {"ProjId"}, null), null, "Value", new object[0], null, null, null), NewLateBinding.LateIndexGet(session, new object[] {"ProjId"}, null), false) == true))
                    {
                        throw new zenriVia.Application.Exceptions.zenriViaException(zenriVia.Application.My.Resources.MessageStrings.InvalidProjTaskId);
                    }
                    // The recordset is filled from the object first and then validated.
                    // ValidateRecordset takes it by reference, so the validated recordset may be a
                    // different object from the one filled.
                    Utilities.FillRSFromObject(editable, ProjectTask);
                    Utilities.ValidateRecordset(session, ref editable);
                    // The final true discards any return value. All three arguments are marked for
                    // copy-back.
                    NewLateBinding.LateCall(bo, null, "Update", @do = new object[] {session, editable, SendEmailAlert}, new string[] {"Session", "rs", "blnSendAlert"}, null, hh = new bool[] {true, 
                                true, true}, true);
                    if (hh[0])
                    {
                        session = @do[0];
                    }
                    if (hh[1])
                    {
                        editable = @do[1];
                    }
                    if (hh[2])
                    {
                        // All three flags were set to true, so this branch always runs and the
                        // method ends here after the save.
                        SendEmailAlert = ((bool)(Conversions.ChangeType(@do[2], typeof(bool))));
                        return;
                    }
                }
                else
                {
                    throw new zenriVia.Application.Exceptions.zenriViaException(zenriVia.Application.My.Resources.MessageStrings.InvalidProjTaskId);
                }
            }
        }

        /// <summary>
        /// Returns the new task's id, which is the business object's Add result converted to int.
        /// NewNotes is sent as RecentNote and may be null.
        /// </summary>
        public int Add(AuthenticationData AuthenticationData, ProjectTask ProjectTask, bool SendEmailAlert, string NewNotes = null)
        {
            object session;
            object bo;
            // The default DateTime, 0001-01-01, marks ActStart, ActFinish, EstStart and EstFinish
            // as unset. Those values are sent as DBNull instead.
            DateTime zeroDate = new DateTime();
            session = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(session, new object[] {"EntityCode", MyEntityCode}, null);
            NewLateBinding.LateIndexSet(session, new object[] {"NotesEntityCode", MyEntityCode}, null);
            NewLateBinding.LateIndexSet(session, new object[] {"FormName", MyEntityCode}, null);
            // With alerts off, the session's Email key is cleared before any business-object call.
            // Update instead passes the flag straight to the business object.
            if ((SendEmailAlert == false))
            {
                NewLateBinding.LateIndexSet(session, new object[] {"Email", null}, null);
            }
            bo = GetBusinessObject();
            object add;
            object[] @do;
            bool[] hh;
            // Key 0 is passed with no copy-back, since it is a literal. Only the session is read
            // back.
            object hj = NewLateBinding.LateGet(bo, null, "GetForUpdate", @do = new object[] {session, 0}, new string[] {"Session", PkFieldName}, null, hh = new bool[] {true, false});
            if (hh[0])
            {
                session = @do[0];
            }
            add = hj;
            // Fills and validates the recordset in the same order Update uses before the object's
            // Add is called.
            Utilities.FillRSFromObject(add, ProjectTask);
            Utilities.ValidateRecordset(session, ref add);
            // Fields go to Add one by one in named order. Index 1 (TaskTypeCode), 23 (Customs) and
            // 34 to 37 (the four DBNull-mapped dates) are flagged false because they are computed
            // values, so nothing is written back for them.
            hj = NewLateBinding.LateGet(bo, null, "Add", @do = new object[] {session, MyEntityCode, ProjectTask.Title, ProjectTask.DateBegin, ProjectTask.DateEnd, ProjectTask.DateDue, 
                            ProjectTask.PctComplete, ProjectTask.EstHrs, ProjectTask.ActualHrs, ProjectTask.EstCost, ProjectTask.ActualCost, ProjectTask.RequestedBy, ProjectTask.OwnerUserId, ProjectTask.AssigneeUserId, ProjectTask.PriorityCode, 
                            ProjectTask.StatusCode, ProjectTask.Grouping, ProjectTask.SubGrouping, ProjectTask.Keywords, ProjectTask.SortOrder, ProjectTask.OtherReminderEmails, ProjectTask.DateOtherReminder, ProjectTask.Description, Utilities.ShiftCustomFields(ProjectTask.CustomFields), ProjectTask.IsOnActivityRpt, 
                            ProjectTask.MLSId, ProjectTask.TaskUnits, ProjectTask.TaskDuration, ProjectTask.ShowTimeAs, ProjectTask.IsRecurring, ProjectTask.FirstRecurTaskId, NewNotes, ProjectTask.FolderId, ProjectTask.ActHrs, Interaction.IIf((DateTime.Compare(ProjectTask.ActStart, zeroDate) == 0), DBNull.Value, ProjectTask.ActStart), Interaction.IIf((DateTime.Compare(ProjectTask.ActFinish, zeroDate) == 0), DBNull.Value, ProjectTask.ActFinish), Interaction.IIf((DateTime.Compare(ProjectTask.EstStart, zeroDate) == 0), DBNull.Value, ProjectTask.EstStart), Interaction.IIf((DateTime.Compare(ProjectTask.EstFinish, zeroDate) == 0), DBNull.Value, ProjectTask.EstFinish), ProjectTask.EstHrsRemaining, ProjectTask.OriginalId}, new string[] {"Session", "TaskTypeCode", "Title", "DateBegin", "DateEnd", "DateDue", "PctComplete", "EstHrs", "ActualHrs", "EstCost", "ActualCost", "RequestedBy", "OwnerUserId", "AssigneeUserId", "PriorityCode", "StatusCode", "Grouping", "Subgrouping", "Keywords", "SortOrder", "OtherReminderEmails", "DateOtherReminder", "Description", "Customs", "IsOnActivityRpt", "MLSId", "TaskUnits", "TaskDuration", "ShowTimeAs", "IsRecurring", "FirstRecurTaskId", 
                                "RecentNote", "FolderId", "ActHrs", "ActStart", "ActFinish", "EstStart", "EstFinish", "EstHrsRemaining", "OriginalId"}, null, hh = new bool[] {true, false, true, true, true, true, true, 
                            true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, true, 
                            true, true, true, true, true, true, true, true, true, false, false, false, false, true, true});
            // Each copy-back index matches the argument position in the Add call. For example,
            // @do[2] is Title and @do[24] is IsOnActivityRpt. Indices whose flag was false have no
            // branch here.
            if (hh[0])
            {
                session = @do[0];
            }
            if (hh[2])
            {
                ProjectTask.Title = ((string)(Conversions.ChangeType(@do[2], typeof(string))));
            }
            if (hh[3])
            {
                // ChangeType to DateTime? keeps a written-back date nullable. The same holds for
                // DateEnd, DateDue and DateOtherReminder below.
                ProjectTask.DateBegin = ((DateTime?)(Conversions.ChangeType(@do[3], typeof(DateTime?))));
            }
            if (hh[4])
            {
                ProjectTask.DateEnd = ((DateTime?)(Conversions.ChangeType(@do[4], typeof(DateTime?))));
            }
            if (hh[5])
            {
                ProjectTask.DateDue = ((DateTime?)(Conversions.ChangeType(@do[5], typeof(DateTime?))));
            }
            if (hh[6])
            {
                ProjectTask.PctComplete = ((int)(Conversions.ChangeType(@do[6], typeof(int))));
            }
            if (hh[7])
            {
                ProjectTask.EstHrs = ((decimal)(Conversions.ChangeType(@do[7], typeof(decimal))));
            }
            if (hh[8])
            {
                ProjectTask.ActualHrs = ((decimal)(Conversions.ChangeType(@do[8], typeof(decimal))));
            }
            if (hh[9])
            {
                ProjectTask.EstCost = ((decimal)(Conversions.ChangeType(@do[9], typeof(decimal))));
            }
            if (hh[10])
            {
                ProjectTask.ActualCost = ((decimal)(Conversions.ChangeType(@do[10], typeof(decimal))));
            }
            if (hh[11])
            {
                ProjectTask.RequestedBy = ((string)(Conversions.ChangeType(@do[11], typeof(string))));
            }
            if (hh[12])
            {
                ProjectTask.OwnerUserId = ((int)(Conversions.ChangeType(@do[12], typeof(int))));
            }
            if (hh[13])
            {
                ProjectTask.AssigneeUserId = ((int)(Conversions.ChangeType(@do[13], typeof(int))));
            }
            if (hh[14])
            {
                ProjectTask.PriorityCode = ((string)(Conversions.ChangeType(@do[14], typeof(string))));
            }
            if (hh[15])
            {
                ProjectTask.StatusCode = ((string)(Conversions.ChangeType(@do[15], typeof(string))));
            }
            if (hh[16])
            {
                ProjectTask.Grouping = ((string)(Conversions.ChangeType(@do[16], typeof(string))));
            }
            if (hh[17])
            {
                ProjectTask.SubGrouping = ((string)(Conversions.ChangeType(@do[17], typeof(string))));
            }
            if (hh[18])
            {
                ProjectTask.Keywords = ((string)(Conversions.ChangeType(@do[18], typeof(string))));
            }
            if (hh[19])
            {
                ProjectTask.SortOrder = ((int)(Conversions.ChangeType(@do[19], typeof(int))));
            }
            if (hh[20])
            {
                ProjectTask.OtherReminderEmails = ((string)(Conversions.ChangeType(@do[20], typeof(string))));
            }
            if (hh[21])
            {
                ProjectTask.DateOtherReminder = ((DateTime?)(Conversions.ChangeType(@do[21], typeof(DateTime?))));
            }
            if (hh[22])
            {
                ProjectTask.Description = ((string)(Conversions.ChangeType(@do[22], typeof(string))));
            }
            if (hh[24])
            {
                ProjectTask.IsOnActivityRpt = ((string)(Conversions.ChangeType(@do[24], typeof(string))));
            }
            if (hh[25])
            {
                ProjectTask.MLSId = ((int)(Conversions.ChangeType(@do[25], typeof(int))));
            }
            if (hh[26])
            {
                ProjectTask.TaskUnits = ((int)(Conversions.ChangeType(@do[26], typeof(int))));
            }
            if (hh[27])
            {
                ProjectTask.TaskDuration = ((string)(Conversions.ChangeType(@do[27], typeof(string))));
            }
            if (hh[28])
            {
                ProjectTask.ShowTimeAs = ((string)(Conversions.ChangeType(@do[28], typeof(string))));
            }
            if (hh[29])
            {
                ProjectTask.IsRecurring = ((string)(Conversions.ChangeType(@do[29], typeof(string))));
            }
            if (hh[30])
            {
                ProjectTask.FirstRecurTaskId = ((int)(Conversions.ChangeType(@do[30], typeof(int))));
            }
            if (hh[31])
            {
                // NewNotes is a by-value parameter, so this write-back changes only the local copy
                // and is not seen by the caller.
                NewNotes = ((string)(Conversions.ChangeType(@do[31], typeof(string))));
            }
            if (hh[32])
            {
                ProjectTask.FolderId = ((int)(Conversions.ChangeType(@do[32], typeof(int))));
            }
            if (hh[33])
            {
                ProjectTask.ActHrs = ((decimal)(Conversions.ChangeType(@do[33], typeof(decimal))));
            }
            // Index 38 follows the four date arguments at 34 to 37, which have no write-back.
            if (hh[38])
            {
                ProjectTask.EstHrsRemaining = ((decimal)(Conversions.ChangeType(@do[38], typeof(decimal))));
            }
            if (hh[39])
            {
                ProjectTask.OriginalId = ((int)(Conversions.ChangeType(@do[39], typeof(int))));
            }
            // Convert.ToInteger-style conversion of the Add result. It throws if the result is not
            // numeric.
            return Conversions.ToInteger(hj);
        }

        /// <summary>
        /// Static and sessionless. It passes the entity code, key field name and the task's TaskId
        /// to Utilities.UpdateEntityFields, which updates only the named fields for the given
        /// AppCode.
        /// </summary>
        public static void UpdateFields(string AppCode, ProjectTaskForUpdate ProjectTask, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, ProjectTask, FieldsNames, MyEntityCode, PkFieldName, ProjectTask.TaskId);
        }

        /// <summary>
        /// Runs two Loads: one counts all matching rows, and one fetches the requested page. It
        /// returns the total count together with the page's tasks.
        /// </summary>
        public override CollectionOfEntities<ProjectTask> LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int? Limit, int? Offset)
        {
            object session;
            object businessObject;
            object recordSet;
            int itemsCount = default;
            int index = 0;
            ProjectTask[] items;
            // Starting with an empty array means a query with no rows returns zero items instead
            // of null.
            items = new ProjectTask[0];
            session = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(session, new object[] {"EntityCode", MyEntityCode}, null);
            ProjectTask projectTask;
            object p;
            string where;
            // A missing Limit or Offset becomes 0 for condition parsing. A new ProjectTask is
            // passed in along with the XML and sorting.
            string whereFull = Utilities.TryToParseCondition(strXML, Sorting, (Limit ?? 0), (Offset ?? 0), new ProjectTask());
            p = this.GetBusinessObject();
            where = string.Format("({0}) AND ProjId={1}", new object[] {whereFull, NewLateBinding.LateIndexGet(session, new object[] {"ProjId"}, null)});
            object hj;
            object[] @do;
            bool[] hh;
            // The first Load asks only for a count(*) column aliased as count. Its Fields argument
            // is a literal, so it is not copied back.
            hj = NewLateBinding.LateGet(p, null, "Load", @do = new object[] {session, where, "count(*) as 'count'"}, new string[] {
                        "Session", 
                        "Where", 
                        "Fields"}, null, hh = new bool[] {
                        true, 
                        true, 
                        false});
            if (hh[0])
            {
                session = @do[0];
            }
            if (hh[1])
            {
                where = ((string)(Conversions.ChangeType(@do[1], typeof(string))));
            }
            // Reads the total number of matching rows across all pages. This total, not the page
            // size, is what the returned collection carries.
            itemsCount = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(hj, new object[] {"count"}, null), null, "value", new object[0], null, null, null));
            int startRow;
            int endRow;
            // Builds a 1-based inclusive row range. With Offset 20 and Limit 10 the range is 21 to
            // 30. With no Limit the end becomes Offset plus the total count, and checked
            // arithmetic throws OverflowException if the sum overflows.
            startRow = checked(((Offset ?? 0) + 1));
            endRow = checked(((Offset ?? 0) + (Limit ?? itemsCount)));
            // CheckSize and PKName are literals, so they are not copied back. Where, OrderBy and
            // the range bounds may come back changed.
            hj = NewLateBinding.LateGet(p, null, "Load", @do = new object[] {session, where, Sorting, false, startRow, endRow, PkFieldName}, new string[] {"Session", "Where", "OrderBy", "CheckSize", "BeginRange", "EndRange", "PKName"}, null, hh = new bool[] {true, true, true, false, true, true, false});
            if (hh[0])
            {
                session = @do[0];
            }
            if (hh[1])
            {
                where = ((string)(Conversions.ChangeType(@do[1], typeof(string))));
            }
            if (hh[2])
            {
                Sorting = ((string)(Conversions.ChangeType(@do[2], typeof(string))));
            }
            if (hh[4])
            {
                startRow = ((int)(Conversions.ChangeType(@do[4], typeof(int))));
            }
            if (hh[5])
            {
                endRow = ((int)(Conversions.ChangeType(@do[5], typeof(int))));
            }
            recordSet = hj;
            // The items array is sized to the page's RecordCount, written as RecordCount minus 1,
            // plus 1. A count of 0 leaves the empty array.
            if ((Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(recordSet, null, "RecordCount", new object[0], null, null, null), 0, false) == true))
            {
                items = new ProjectTask[(Conversions.ToInteger(Operators.SubtractObject(NewLateBinding.LateGet(recordSet, null, "RecordCount", new object[0], null, null, null), 1)) + 1)];
            }
            // Each row gets a fresh task from EntityFactory, filled by reference through an object
            // variable and cast back. The index then advances before MoveNext.
            while ((Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(recordSet, null, "EOF", new object[0], null, null, null))) == true))
            {
                projectTask = this.EntityFactory.Create();
                object ch;
                ch = projectTask;
                Utilities.FillObjectFromRS(ref ch, ref recordSet);
                projectTask = ((ProjectTask)(ch));
                items[index] = projectTask;
                index = checked((index + 1));
                NewLateBinding.LateCall(recordSet, null, "MoveNext", new object[0], null, null, null, true);
            }
            // Pairs the full match count from the first Load with only the current page of tasks.
            return new CollectionOfEntities<ProjectTask>(itemsCount, items);
        }
    }
}
