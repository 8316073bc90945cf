/*
 * Wraps an existing ProjectTask and exposes its fields as read/write properties. Each property
 * forwards its get and set straight to the wrapped task and stores nothing itself. The only state
 * is the single task passed to the public constructor, so that constructor must run before any
 * property is touched. DateBegin, DateEnd, DateDue and DateOtherReminder read the task's value
 * through .Value, so they need the task to hold a date there. The other properties return whatever
 * the task holds, including null strings and zero numbers, and no property validates or converts
 * its input.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class ProjectTaskForUpdate
	{
        /// <summary>
        /// The wrapper's only state. It is assigned in the public constructor and every property
        /// reads or writes through it, so if the constructor was given null, each property access
        /// throws NullReferenceException.
        /// </summary>
        private ProjectTask _objProjectTask;
        /// <summary>
        /// Forwarded as-is: setting it here sets the task's own TaskId, and the wrapper keeps no
        /// value of its own to compare against or restore.
        /// </summary>
        public int TaskId
        {
            get
            {
                return _objProjectTask.TaskId;
            }
            set
            {
                _objProjectTask.TaskId = value;
            }
        }
        /// <summary>
        /// String codes pass through unchecked, so null or an unknown code is written to the task
        /// exactly as given.
        /// </summary>
        public string TaskTypeCode
        {
            get
            {
                return _objProjectTask.TaskTypeCode;
            }
            set
            {
                _objProjectTask.TaskTypeCode = value;
            }
        }
        public string Title
        {
            get
            {
                return _objProjectTask.Title;
            }
            set
            {
                _objProjectTask.Title = value;
            }
        }
        public int MLSId
        {
            get
            {
                return _objProjectTask.MLSId;
            }
            set
            {
                _objProjectTask.MLSId = value;
            }
        }
        /// <summary>
        /// The getter calls .Value on the task's date. If that date is a nullable DateTime with no
        /// value, reading throws InvalidOperationException instead of returning a default. The
        /// setter always leaves it holding a value, because a DateTime argument cannot be null.
        /// </summary>
        public DateTime DateBegin
        {
            get
            {
                return _objProjectTask.DateBegin.Value;
            }
            set
            {
                _objProjectTask.DateBegin = value;
            }
        }
        /// <summary>
        /// Same unwrap as DateBegin, so read it only when the task has an end date. Nothing here
        /// checks that DateEnd falls after DateBegin.
        /// </summary>
        public DateTime DateEnd
        {
            get
            {
                return _objProjectTask.DateEnd.Value;
            }
            set
            {
                _objProjectTask.DateEnd = value;
            }
        }
        /// <summary>
        /// Unwrapped with .Value like the other schedule dates, so an unset due date makes the
        /// getter throw. A caller that only writes this property never hits that case.
        /// </summary>
        public DateTime DateDue
        {
            get
            {
                return _objProjectTask.DateDue.Value;
            }
            set
            {
                _objProjectTask.DateDue = value;
            }
        }
        /// <summary>
        /// No range check: a value such as 150 or -5 is stored in the task unchanged, so any limit
        /// to 0–100 has to be applied before it gets here.
        /// </summary>
        public int PctComplete
        {
            get
            {
                return _objProjectTask.PctComplete;
            }
            set
            {
                _objProjectTask.PctComplete = value;
            }
        }
        /// <summary>
        /// The decimal hours and costs pass straight through. Estimated and actual values are not
        /// linked, so setting ActualHrs does not touch EstHrs or either cost.
        /// </summary>
        public decimal EstHrs
        {
            get
            {
                return _objProjectTask.EstHrs;
            }
            set
            {
                _objProjectTask.EstHrs = value;
            }
        }
        public decimal ActualHrs
        {
            get
            {
                return _objProjectTask.ActualHrs;
            }
            set
            {
                _objProjectTask.ActualHrs = value;
            }
        }
        public decimal EstCost
        {
            get
            {
                return _objProjectTask.EstCost;
            }
            set
            {
                _objProjectTask.EstCost = value;
            }
        }
        public decimal ActualCost
        {
            get
            {
                return _objProjectTask.ActualCost;
            }
            set
            {
                _objProjectTask.ActualCost = value;
            }
        }
        public string RequestedBy
        {
            get
            {
                return _objProjectTask.RequestedBy;
            }
            set
            {
                _objProjectTask.RequestedBy = value;
            }
        }
        /// <summary>
        /// Owner and assignee IDs are independent numbers here. The display names OwnerName and
        /// AssignedToName are separate properties and are not refreshed when these IDs change.
        /// </summary>
        public int OwnerUserId
        {
            get
            {
                return _objProjectTask.OwnerUserId;
            }
            set
            {
                _objProjectTask.OwnerUserId = value;
            }
        }
        public int AssigneeUserId
        {
            get
            {
                return _objProjectTask.AssigneeUserId;
            }
            set
            {
                _objProjectTask.AssigneeUserId = value;
            }
        }
        public string PriorityCode
        {
            get
            {
                return _objProjectTask.PriorityCode;
            }
            set
            {
                _objProjectTask.PriorityCode = value;
            }
        }
        public string StatusCode
        {
            get
            {
                return _objProjectTask.StatusCode;
            }
            set
            {
                _objProjectTask.StatusCode = value;
            }
        }
        public string Grouping
        {
            get
            {
                return _objProjectTask.Grouping;
            }
            set
            {
                _objProjectTask.Grouping = value;
            }
        }
        public string SubGrouping
        {
            get
            {
                return _objProjectTask.SubGrouping;
            }
            set
            {
                _objProjectTask.SubGrouping = value;
            }
        }
        public string Keywords
        {
            get
            {
                return _objProjectTask.Keywords;
            }
            set
            {
                _objProjectTask.Keywords = value;
            }
        }
        /// <summary>
        /// Any int is accepted, duplicates included; ordering between tasks is not enforced here.
        /// </summary>
        public int SortOrder
        {
            get
            {
                return _objProjectTask.SortOrder;
            }
            set
            {
                _objProjectTask.SortOrder = value;
            }
        }
        public string OtherReminderEmails
        {
            get
            {
                return _objProjectTask.OtherReminderEmails;
            }
            set
            {
                _objProjectTask.OtherReminderEmails = value;
            }
        }
        /// <summary>
        /// Also unwrapped with .Value, so a task with no reminder date makes this getter throw.
        /// OtherReminderEmails is stored independently of it.
        /// </summary>
        public DateTime DateOtherReminder
        {
            get
            {
                return _objProjectTask.DateOtherReminder.Value;
            }
            set
            {
                _objProjectTask.DateOtherReminder = value;
            }
        }
        public string Description
        {
            get
            {
                return _objProjectTask.Description;
            }
            set
            {
                _objProjectTask.Description = value;
            }
        }
        /// <summary>
        /// This flag, like IsRecurring and IsMeeting, is a string rather than a bool, and whatever
        /// text is assigned is stored without conversion.
        /// </summary>
        public string IsOnActivityRpt
        {
            get
            {
                return _objProjectTask.IsOnActivityRpt;
            }
            set
            {
                _objProjectTask.IsOnActivityRpt = value;
            }
        }
        public int TaskUnits
        {
            get
            {
                return _objProjectTask.TaskUnits;
            }
            set
            {
                _objProjectTask.TaskUnits = value;
            }
        }
        public string TaskDuration
        {
            get
            {
                return _objProjectTask.TaskDuration;
            }
            set
            {
                _objProjectTask.TaskDuration = value;
            }
        }
        public string ShowTimeAs
        {
            get
            {
                return _objProjectTask.ShowTimeAs;
            }
            set
            {
                _objProjectTask.ShowTimeAs = value;
            }
        }
        public string IsRecurring
        {
            get
            {
                return _objProjectTask.IsRecurring;
            }
            set
            {
                _objProjectTask.IsRecurring = value;
            }
        }
        public string IsMeeting
        {
            get
            {
                return _objProjectTask.IsMeeting;
            }
            set
            {
                _objProjectTask.IsMeeting = value;
            }
        }
        /// <summary>
        /// Stored as a plain int. Nothing here checks that it names an existing task or agrees with
        /// IsRecurring.
        /// </summary>
        public int FirstRecurTaskId
        {
            get
            {
                return _objProjectTask.FirstRecurTaskId;
            }
            set
            {
                _objProjectTask.FirstRecurTaskId = value;
            }
        }
        public int FirstMeetingTaskId
        {
            get
            {
                return _objProjectTask.FirstMeetingTaskId;
            }
            set
            {
                _objProjectTask.FirstMeetingTaskId = value;
            }
        }
        public int FolderId
        {
            get
            {
                return _objProjectTask.FolderId;
            }
            set
            {
                _objProjectTask.FolderId = value;
            }
        }
        public string OutlookId
        {
            get
            {
                return _objProjectTask.OutlookId;
            }
            set
            {
                _objProjectTask.OutlookId = value;
            }
        }
        public string AssignedToName
        {
            get
            {
                return _objProjectTask.AssignedToName;
            }
            set
            {
                _objProjectTask.AssignedToName = value;
            }
        }
        /// <summary>
        /// Unlike the four schedule dates, this getter and DateUpdated's return the task's value
        /// directly with no .Value unwrap, so they do not share the throw-on-unset case.
        /// </summary>
        public DateTime DateCreated
        {
            get
            {
                return _objProjectTask.DateCreated;
            }
            set
            {
                _objProjectTask.DateCreated = value;
            }
        }
        /// <summary>
        /// Nothing sets this automatically when other properties change; a caller that wants it
        /// current must assign it itself.
        /// </summary>
        public DateTime DateUpdated
        {
            get
            {
                return _objProjectTask.DateUpdated;
            }
            set
            {
                _objProjectTask.DateUpdated = value;
            }
        }
        public string EntityCode
        {
            get
            {
                return _objProjectTask.EntityCode;
            }
            set
            {
                _objProjectTask.EntityCode = value;
            }
        }
        public string EventType
        {
            get
            {
                return _objProjectTask.EventType;
            }
            set
            {
                _objProjectTask.EventType = value;
            }
        }
        public int FKId
        {
            get
            {
                return _objProjectTask.FKId;
            }
            set
            {
                _objProjectTask.FKId = value;
            }
        }
        public string FolderName
        {
            get
            {
                return _objProjectTask.FolderName;
            }
            set
            {
                _objProjectTask.FolderName = value;
            }
        }
        public int ImportId
        {
            get
            {
                return _objProjectTask.ImportId;
            }
            set
            {
                _objProjectTask.ImportId = value;
            }
        }
        /// <summary>
        /// NbrEvents, NbrFiles, NbrNotes and NbrTasks are writable here and are never recomputed. A
        /// value set on them is simply stored in the task.
        /// </summary>
        public int NbrEvents
        {
            get
            {
                return _objProjectTask.NbrEvents;
            }
            set
            {
                _objProjectTask.NbrEvents = value;
            }
        }
        public int NbrFiles
        {
            get
            {
                return _objProjectTask.NbrFiles;
            }
            set
            {
                _objProjectTask.NbrFiles = value;
            }
        }
        public int NbrNotes
        {
            get
            {
                return _objProjectTask.NbrNotes;
            }
            set
            {
                _objProjectTask.NbrNotes = value;
            }
        }
        public int NbrTasks
        {
            get
            {
                return _objProjectTask.NbrTasks;
            }
            set
            {
                _objProjectTask.NbrTasks = value;
            }
        }
        public string NotesDescription
        {
            get
            {
                return _objProjectTask.NotesDescription;
            }
            set
            {
                _objProjectTask.NotesDescription = value;
            }
        }
        public int OriginalId
        {
            get
            {
                return _objProjectTask.OriginalId;
            }
            set
            {
                _objProjectTask.OriginalId = value;
            }
        }
        public string OwnerName
        {
            get
            {
                return _objProjectTask.OwnerName;
            }
            set
            {
                _objProjectTask.OwnerName = value;
            }
        }
        /// <summary>
        /// Moving a task to another project is just this assignment; FolderId and FolderName are
        /// not changed with it.
        /// </summary>
        public int ProjId
        {
            get
            {
                return _objProjectTask.ProjId;
            }
            set
            {
                _objProjectTask.ProjId = value;
            }
        }
        public int ScheduledEventId
        {
            get
            {
                return _objProjectTask.ScheduledEventId;
            }
            set
            {
                _objProjectTask.ScheduledEventId = value;
            }
        }
        public int UpdateUserId
        {
            get
            {
                return _objProjectTask.UpdateUserId;
            }
            set
            {
                _objProjectTask.UpdateUserId = value;
            }
        }
        public string UserName
        {
            get
            {
                return _objProjectTask.UserName;
            }
            set
            {
                _objProjectTask.UserName = value;
            }
        }
        /// <summary>
        /// Kept private so that a wrapper cannot be created without a task, which would leave the
        /// field null and make every property throw.
        /// </summary>
        private ProjectTaskForUpdate()
        {
        }
        /// <summary>
        /// Stores the given task without any check. If null is passed it is accepted here and fails
        /// only on the first property access.
        /// </summary>
        public ProjectTaskForUpdate(ProjectTask ProjectTask)
        {
            _objProjectTask = ProjectTask;
        }
    }
}
