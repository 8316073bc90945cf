/*
 * Holds one project plan task as a flat set of settable values, and lets a second class edit that
 * same task through forwarding properties. ProjectPlanTask keeps each value in its own private
 * field, and its getters and setters only read and write that field, so no property affects
 * another. ProjectPlanTaskForUpdate stores one ProjectPlanTask reference. For each property of
 * that class it has a same-named property that reads or writes the wrapped object at call time.
 * That reference is the only shared state, so the public constructor must be given a task before
 * any property is used.
 */
using System;



namespace zenriVia.Application.DataObjects
{
        /// <summary>
        /// This class is a plain data record for one task in a project plan. Every property reads
        /// and writes its own backing field with no checks. Nothing enforces ranges, such as
        /// PctComplete staying within 0 to 100, or EstHrsRemaining not going below zero. The caller
        /// must apply those rules before saving.
        /// </summary>
        public class ProjectPlanTask : Custom
        {
            // member variables
            private int _TaskId;
            /// <summary>
            /// Null on a new object. The setter accepts null, empty text or text of any length, so
            /// any length limit is left to code outside this class.
            /// </summary>
            private string _TaskName;
            /// <summary>
            /// Moving a task to another plan by setting this leaves _ProjId and _ProjPlanName
            /// unchanged; each of the three is assigned on its own.
            /// </summary>
            private int _ProjPlanId;
            /// <summary>
            /// Plain int with no lower bound and no tie to neighbouring tasks, so a negative
            /// indent, or a jump from 0 to 3 between consecutive tasks, is kept as given.
            /// </summary>
            private int _Indent;
            /// <summary>
            /// The yes/no flags in this class are strings, not bool. A new object leaves them null,
            /// which is neither of the stored values.
            /// </summary>
            private string _IsParent;
            /// <summary>
            /// Set independently of _IsParent. Nothing here stops a task from being marked expanded
            /// while its parent flag is null or holds some other value.
            /// </summary>
            private string _IsExpanded;
            /// <summary>
            /// No uniqueness check, so two tasks in the same plan can share a SeqNum. Every new
            /// object starts at 0, the same as any other unset task.
            /// </summary>
            private int _SeqNum;
            /// <summary>
            /// Held as a string rather than an int and never parsed or checked here, so it can hold
            /// text that matches no SeqNum in the plan.
            /// </summary>
            private string _PredNum;
            /// <summary>
            /// Unlike ProjectTask, the dates here are non-nullable DateTime. An unset date reads
            /// back as DateTime.MinValue, not null. Code that shows or saves these dates must treat
            /// MinValue as "no date".
            /// </summary>
            private DateTime _EstStart;
            /// <summary>
            /// Nothing keeps the finish on or after _EstStart, and neither date is derived from
            /// _EstHrs; a finish earlier than the start is stored as given.
            /// </summary>
            private DateTime _EstFinish;
            /// <summary>
            /// The hours and cost fields are decimal and default to 0. An unset estimate cannot be
            /// told apart from a real estimate of zero.
            /// </summary>
            private decimal _EstHrs;
            /// <summary>
            /// Internal and external costs are kept apart and never summed here. With 100 in
            /// _EstCostInt and 50 in _EstCostExt, no field holds the total of 150, so a caller that
            /// needs it must add them.
            /// </summary>
            private decimal _EstCostInt;
            private decimal _EstCostExt;
            /// <summary>
            /// The actual dates are independent of the estimated ones. Setting _ActStart or
            /// _ActFinish leaves _EstStart, _EstFinish and _PctComplete unchanged.
            /// </summary>
            private DateTime _ActStart;
            /// <summary>
            /// A finish earlier than _ActStart is accepted, as with the estimated pair.
            /// </summary>
            private DateTime _ActFinish;
            /// <summary>
            /// Hours are not cross-updated. With _EstHrs at 10 and _ActHrs at 4, _EstHrsRemaining
            /// still reads whatever was last assigned to it, or 0 if nothing was, rather than 6.
            /// </summary>
            private decimal _ActHrs;
            private decimal _ActCostInt;
            private decimal _ActCostExt;
            /// <summary>
            /// Free text, unlike the int user ids below, so it is not linked to any user id field
            /// in this class.
            /// </summary>
            private string _RequestedBy;
            /// <summary>
            /// All the id fields default to 0 on a new object. Code that reads them must treat 0 as
            /// "not set".
            /// </summary>
            private int _AssigneeUserId;
            /// <summary>
            /// Any string is accepted. No list of allowed priority codes is checked here, and a new
            /// object holds null.
            /// </summary>
            private string _PriorityCode;
            private int _PctComplete;
            /// <summary>
            /// Null on a new object and with no length limit; the same holds for _NotesDescription
            /// further down.
            /// </summary>
            private string _Description;
            private int _FunctSpecId;
            /// <summary>
            /// Uses the same string flag form as _IsParent, so the values that stand for yes and no
            /// are chosen by callers, not by this class.
            /// </summary>
            private string _IsBillable;
            /// <summary>
            /// Can be set above _EstHrs without complaint. No setter in this class recomputes it
            /// when _EstHrs or _ActHrs change.
            /// </summary>
            private decimal _EstHrsRemaining;
            /// <summary>
            /// The linked item is spread over four fields, _LinkedItemCode, _LinkedItemId,
            /// _LinkedItem and _LinkedItemTitle, that are set separately. Changing the id does not
            /// refresh the code, name or title.
            /// </summary>
            private string _LinkedItemCode;
            private int _LinkedItemId;
            /// <summary>
            /// Stored apart from _AssigneeUserId. Assigning a new assignee id leaves this name as
            /// it was, so the two can disagree until both are set.
            /// </summary>
            private string _AssignedToName;
            /// <summary>
            /// Neither audit date is stamped automatically. They change only when a caller assigns
            /// them, and a new object holds the unset default in both.
            /// </summary>
            private DateTime _DateCreated;
            private DateTime _DateUpdated;
            private int _ImportId;
            private string _IsActive;
            /// <summary>
            /// Flag kept separately from _EstFinish. Setting EstFinish does not set this flag, and
            /// setting the flag does not change the date.
            /// </summary>
            private string _IsEstFinishOverriden;
            private string _LinkedItem;
            private string _LinkedItemTitle;
            /// <summary>
            /// The counters are plain ints that start at 0 and change only on assignment. No
            /// collection in this class backs them, so they do not follow actual events, files or
            /// notes and can be set negative.
            /// </summary>
            private int _NbrEvents;
            private int _NbrFiles;
            private int _NbrNotes;
            private string _NotesDescription;
            private int _OriginalId;
            /// <summary>
            /// Same pattern as the assignee: _OwnerName and _OwnerUserId are independent, so one
            /// can be updated without the other.
            /// </summary>
            private string _OwnerName;
            private int _OwnerUserId;
            /// <summary>
            /// Stored apart from _ProjPlanId. Nothing checks that the plan named by _ProjPlanId
            /// belongs to this project id.
            /// </summary>
            private int _ProjId;
            private string _ProjPlanName;
            /// <summary>
            /// _UpdateUserId and _UserName are another id and name pair set separately, and nothing
            /// here fills either one from the current user.
            /// </summary>
            private int _UpdateUserId;
            private string _UserName;
            // constructor

            public ProjectPlanTask()
            {
            }

            #region "Properties"

            /// <summary>
            /// Unlike ProjectTask.TaskId, this key carries no NotUpdatableField marker and has a
            /// public setter, so it can be reassigned after the object is loaded.
            /// </summary>
            public int TaskId
            {
				get { return _TaskId; }
                set { _TaskId = value; }
            }

            public string TaskName
            {
				get { return _TaskName; }
                set { _TaskName = value; }
            }

            public int ProjPlanId
            {
				get { return _ProjPlanId; }
                set { _ProjPlanId = value; }
            }

            public int Indent
            {
				get { return _Indent; }
                set { _Indent = value; }
            }

            public string IsParent
            {
				get { return _IsParent; }
                set { _IsParent = value; }
            }

            public string IsExpanded
            {
				get { return _IsExpanded; }
                set { _IsExpanded = value; }
            }

            public int SeqNum
            {
				get { return _SeqNum; }
                set { _SeqNum = value; }
            }

            public string PredNum
            {
				get { return _PredNum; }
                set { _PredNum = value; }
            }

            /// <summary>
            /// Reading this before it is set returns DateTime.MinValue.
            /// </summary>
            public DateTime EstStart
            {
				get { return _EstStart; }
                set { _EstStart = value; }
            }

            public DateTime EstFinish
            {
				get { return _EstFinish; }
                set { _EstFinish = value; }
            }

            public decimal EstHrs
            {
				get { return _EstHrs; }
                set { _EstHrs = value; }
            }

            public decimal EstCostInt
            {
				get { return _EstCostInt; }
                set { _EstCostInt = value; }
            }

            public decimal EstCostExt
            {
				get { return _EstCostExt; }
                set { _EstCostExt = value; }
            }

            public DateTime ActStart
            {
				get { return _ActStart; }
                set { _ActStart = value; }
            }

            public DateTime ActFinish
            {
				get { return _ActFinish; }
                set { _ActFinish = value; }
            }

            public decimal ActHrs
            {
				get { return _ActHrs; }
                set { _ActHrs = value; }
            }

            public decimal ActCostInt
            {
				get { return _ActCostInt; }
                set { _ActCostInt = value; }
            }

            public decimal ActCostExt
            {
				get { return _ActCostExt; }
                set { _ActCostExt = value; }
            }

            public string RequestedBy
            {
				get { return _RequestedBy; }
                set { _RequestedBy = value; }
            }

            public int AssigneeUserId
            {
				get { return _AssigneeUserId; }
                set { _AssigneeUserId = value; }
            }

            public string PriorityCode
            {
				get { return _PriorityCode; }
                set { _PriorityCode = value; }
            }

            public int PctComplete
            {
				get { return _PctComplete; }
                set { _PctComplete = value; }
            }

            public string Description
            {
				get { return _Description; }
                set { _Description = value; }
            }

            public int FunctSpecId
            {
				get { return _FunctSpecId; }
                set { _FunctSpecId = value; }
            }

            public string IsBillable
            {
				get { return _IsBillable; }
                set { _IsBillable = value; }
            }

            public decimal EstHrsRemaining
            {
				get { return _EstHrsRemaining; }
                set { _EstHrsRemaining = value; }
            }

            public string LinkedItemCode
            {
				get { return _LinkedItemCode; }
                set { _LinkedItemCode = value; }
            }

            public int LinkedItemId
            {
				get { return _LinkedItemId; }
                set { _LinkedItemId = value; }
            }

            public string AssignedToName
            {
				get { return _AssignedToName; }
                set { _AssignedToName = value; }
            }

            public DateTime DateCreated
            {
				get { return _DateCreated; }
                set { _DateCreated = value; }
            }

            public DateTime DateUpdated
            {
				get { return _DateUpdated; }
                set { _DateUpdated = value; }
            }

            public int ImportId
            {
				get { return _ImportId; }
                set { _ImportId = value; }
            }

            public string IsActive
            {
				get { return _IsActive; }
                set { _IsActive = value; }
            }

            public string IsEstFinishOverriden
            {
				get { return _IsEstFinishOverriden; }
                set { _IsEstFinishOverriden = value; }
            }

            public string LinkedItem
            {
				get { return _LinkedItem; }
                set { _LinkedItem = value; }
            }

            public string LinkedItemTitle
            {
				get { return _LinkedItemTitle; }
                set { _LinkedItemTitle = value; }
            }

            public int NbrEvents
            {
				get { return _NbrEvents; }
                set { _NbrEvents = value; }
            }

            public int NbrFiles
            {
				get { return _NbrFiles; }
                set { _NbrFiles = value; }
            }

            public int NbrNotes
            {
				get { return _NbrNotes; }
                set { _NbrNotes = value; }
            }

            public string NotesDescription
            {
				get { return _NotesDescription; }
                set { _NotesDescription = value; }
            }

            public int OriginalId
            {
				get { return _OriginalId; }
                set { _OriginalId = value; }
            }

            public string OwnerName
            {
				get { return _OwnerName; }
                set { _OwnerName = value; }
            }

            public int OwnerUserId
            {
				get { return _OwnerUserId; }
                set { _OwnerUserId = value; }
            }

            public int ProjId
            {
				get { return _ProjId; }
                set { _ProjId = value; }
            }

            public string ProjPlanName
            {
				get { return _ProjPlanName; }
                set { _ProjPlanName = value; }
            }

            public int UpdateUserId
            {
				get { return _UpdateUserId; }
                set { _UpdateUserId = value; }
            }

            public string UserName
            {
				get { return _UserName; }
                set { _UserName = value; }
            }


            #endregion "Properties"

        }
}

namespace zenriVia.Application.DataObjects
{
        /// <summary>
        /// This class is a pass-through view over one ProjectPlanTask. It has no fields of its own,
        /// so it carries no defaults and does no checks. Any property added to ProjectPlanTask must
        /// also be added here, or it cannot be reached through this wrapper.
        /// </summary>
        public class ProjectPlanTaskForUpdate
        {
			//update object -- persist
			private ProjectPlanTask _objProjectPlanTask; //all "normal" data

            #region "Properties"

            /// <summary>
            /// Each forwarding property reads _objProjectPlanTask at call time. A get here
            /// therefore also sees changes made directly on the wrapped task after the wrapper was
            /// built.
            /// </summary>
            public int TaskId
            {
				get { return _objProjectPlanTask.TaskId; }
                // Writing here changes the key of the wrapped ProjectPlanTask itself, since the
                // wrapper holds no separate value to fall back on.
                set { _objProjectPlanTask.TaskId = value; }
            }

            public string TaskName
            {
				get { return _objProjectPlanTask.TaskName; }
                set { _objProjectPlanTask.TaskName = value; }
            }

            public int ProjPlanId
            {
				// Changing the plan through the wrapper changes only ProjPlanId. ProjId and
				// ProjPlanName keep their old values until they are set as well.
				get { return _objProjectPlanTask.ProjPlanId; }
                set { _objProjectPlanTask.ProjPlanId = value; }
            }

            public int Indent
            {
				get { return _objProjectPlanTask.Indent; }
                set { _objProjectPlanTask.Indent = value; }
            }

            /// <summary>
            /// The string flag passes through unchanged; the wrapper adds no conversion to or from
            /// bool.
            /// </summary>
            public string IsParent
            {
				get { return _objProjectPlanTask.IsParent; }
                set { _objProjectPlanTask.IsParent = value; }
            }

            public string IsExpanded
            {
				get { return _objProjectPlanTask.IsExpanded; }
                set { _objProjectPlanTask.IsExpanded = value; }
            }

            public int SeqNum
            {
				get { return _objProjectPlanTask.SeqNum; }
                set { _objProjectPlanTask.SeqNum = value; }
            }

            public string PredNum
            {
				get { return _objProjectPlanTask.PredNum; }
                set { _objProjectPlanTask.PredNum = value; }
            }

            /// <summary>
            /// A read of an unset date returns DateTime.MinValue from the wrapped task.
            /// </summary>
            public DateTime EstStart
            {
				get { return _objProjectPlanTask.EstStart; }
                set { _objProjectPlanTask.EstStart = value; }
            }

            /// <summary>
            /// No ordering check is added on the way through, so the wrapper accepts the same
            /// out-of-order dates as the wrapped task.
            /// </summary>
            public DateTime EstFinish
            {
				get { return _objProjectPlanTask.EstFinish; }
                set { _objProjectPlanTask.EstFinish = value; }
            }

            public decimal EstHrs
            {
				get { return _objProjectPlanTask.EstHrs; }
                set { _objProjectPlanTask.EstHrs = value; }
            }

            public decimal EstCostInt
            {
				get { return _objProjectPlanTask.EstCostInt; }
                set { _objProjectPlanTask.EstCostInt = value; }
            }

            public decimal EstCostExt
            {
				get { return _objProjectPlanTask.EstCostExt; }
                set { _objProjectPlanTask.EstCostExt = value; }
            }

            public DateTime ActStart
            {
				get { return _objProjectPlanTask.ActStart; }
                set { _objProjectPlanTask.ActStart = value; }
            }

            public DateTime ActFinish
            {
				get { return _objProjectPlanTask.ActFinish; }
                set { _objProjectPlanTask.ActFinish = value; }
            }

            public decimal ActHrs
            {
				get { return _objProjectPlanTask.ActHrs; }
                set { _objProjectPlanTask.ActHrs = value; }
            }

            public decimal ActCostInt
            {
				get { return _objProjectPlanTask.ActCostInt; }
                set { _objProjectPlanTask.ActCostInt = value; }
            }

            public decimal ActCostExt
            {
				get { return _objProjectPlanTask.ActCostExt; }
                set { _objProjectPlanTask.ActCostExt = value; }
            }

            public string RequestedBy
            {
				get { return _objProjectPlanTask.RequestedBy; }
                set { _objProjectPlanTask.RequestedBy = value; }
            }

            public int AssigneeUserId
            {
				get { return _objProjectPlanTask.AssigneeUserId; }
                set { _objProjectPlanTask.AssigneeUserId = value; }
            }

            public string PriorityCode
            {
				get { return _objProjectPlanTask.PriorityCode; }
                set { _objProjectPlanTask.PriorityCode = value; }
            }

            /// <summary>
            /// Forwarded without a range check, so a value such as 150 set here lands in the
            /// wrapped task as 150.
            /// </summary>
            public int PctComplete
            {
				get { return _objProjectPlanTask.PctComplete; }
                set { _objProjectPlanTask.PctComplete = value; }
            }

            public string Description
            {
				get { return _objProjectPlanTask.Description; }
                set { _objProjectPlanTask.Description = value; }
            }

            public int FunctSpecId
            {
				get { return _objProjectPlanTask.FunctSpecId; }
                set { _objProjectPlanTask.FunctSpecId = value; }
            }

            public string IsBillable
            {
				get { return _objProjectPlanTask.IsBillable; }
                set { _objProjectPlanTask.IsBillable = value; }
            }

            public decimal EstHrsRemaining
            {
				get { return _objProjectPlanTask.EstHrsRemaining; }
                set { _objProjectPlanTask.EstHrsRemaining = value; }
            }

            public string LinkedItemCode
            {
				get { return _objProjectPlanTask.LinkedItemCode; }
                set { _objProjectPlanTask.LinkedItemCode = value; }
            }

            public int LinkedItemId
            {
				get { return _objProjectPlanTask.LinkedItemId; }
                set { _objProjectPlanTask.LinkedItemId = value; }
            }

            /// <summary>
            /// Setting AssigneeUserId through the wrapper does not refresh this name either,
            /// because each property forwards to its own field.
            /// </summary>
            public string AssignedToName
            {
				get { return _objProjectPlanTask.AssignedToName; }
                set { _objProjectPlanTask.AssignedToName = value; }
            }

            public DateTime DateCreated
            {
				get { return _objProjectPlanTask.DateCreated; }
                set { _objProjectPlanTask.DateCreated = value; }
            }

            public DateTime DateUpdated
            {
				get { return _objProjectPlanTask.DateUpdated; }
                set { _objProjectPlanTask.DateUpdated = value; }
            }

            public int ImportId
            {
				get { return _objProjectPlanTask.ImportId; }
                set { _objProjectPlanTask.ImportId = value; }
            }

            public string IsActive
            {
				get { return _objProjectPlanTask.IsActive; }
                set { _objProjectPlanTask.IsActive = value; }
            }

            public string IsEstFinishOverriden
            {
				get { return _objProjectPlanTask.IsEstFinishOverriden; }
                set { _objProjectPlanTask.IsEstFinishOverriden = value; }
            }

            public string LinkedItem
            {
				get { return _objProjectPlanTask.LinkedItem; }
                set { _objProjectPlanTask.LinkedItem = value; }
            }

            public string LinkedItemTitle
            {
				get { return _objProjectPlanTask.LinkedItemTitle; }
                set { _objProjectPlanTask.LinkedItemTitle = value; }
            }

            /// <summary>
            /// Counters pass straight through, so a set here overwrites the wrapped task's count
            /// rather than adding to it.
            /// </summary>
            public int NbrEvents
            {
				get { return _objProjectPlanTask.NbrEvents; }
                set { _objProjectPlanTask.NbrEvents = value; }
            }

            public int NbrFiles
            {
				get { return _objProjectPlanTask.NbrFiles; }
                set { _objProjectPlanTask.NbrFiles = value; }
            }

            public int NbrNotes
            {
				get { return _objProjectPlanTask.NbrNotes; }
                set { _objProjectPlanTask.NbrNotes = value; }
            }

            public string NotesDescription
            {
				get { return _objProjectPlanTask.NotesDescription; }
                set { _objProjectPlanTask.NotesDescription = value; }
            }

            public int OriginalId
            {
				get { return _objProjectPlanTask.OriginalId; }
                set { _objProjectPlanTask.OriginalId = value; }
            }

            public string OwnerName
            {
				get { return _objProjectPlanTask.OwnerName; }
                set { _objProjectPlanTask.OwnerName = value; }
            }

            public int OwnerUserId
            {
				get { return _objProjectPlanTask.OwnerUserId; }
                set { _objProjectPlanTask.OwnerUserId = value; }
            }

            public int ProjId
            {
				get { return _objProjectPlanTask.ProjId; }
                set { _objProjectPlanTask.ProjId = value; }
            }

            public string ProjPlanName
            {
				get { return _objProjectPlanTask.ProjPlanName; }
                set { _objProjectPlanTask.ProjPlanName = value; }
            }

            /// <summary>
            /// The audit ids and names can be written through the wrapper too; no property in this
            /// class is read-only.
            /// </summary>
            public int UpdateUserId
            {
				get { return _objProjectPlanTask.UpdateUserId; }
                set { _objProjectPlanTask.UpdateUserId = value; }
            }

            public string UserName
            {
				get { return _objProjectPlanTask.UserName; }
                set { _objProjectPlanTask.UserName = value; }
            }


            /// <summary>
            /// This constructor is private, so callers must go through the constructor that takes a
            /// ProjectPlanTask. Without it, the wrapped field would stay null and every property
            /// would throw.
            /// </summary>
            private ProjectPlanTaskForUpdate()
            {
            }

		    /// <summary>
		    /// The wrapper holds the same ProjectPlanTask instance the caller passed in, not a
		    /// copy. Every setter below writes straight into that object, so the caller sees each
		    /// change at once. Passing null is not checked here. The constructor itself succeeds,
		    /// but the first property get or set then throws NullReferenceException.
		    /// </summary>
		    public ProjectPlanTaskForUpdate(ProjectPlanTask ProjectPlanTask)
		    {
				// Two wrappers built on the same task share every value. A set through one is read
				// back through the other, and also through the task itself.
				_objProjectPlanTask = ProjectPlanTask;
		    }

            #endregion "Properties"

        }
}
