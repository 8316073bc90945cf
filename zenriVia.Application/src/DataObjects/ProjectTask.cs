/*
 * Holds one task record as a set of get/set properties over private backing fields, with no logic
 * beyond storing and returning values. Each property is independent: setting one never changes
 * another, and nothing is computed or validated here. Properties may carry a NotUpdatableField or
 * DateDefaultToDbNull attribute. These are metadata only, so any effect they have comes from code
 * that reads them, because every setter stores its value regardless. A new instance starts with
 * language defaults: 0 for numbers, null for strings and nullable dates, and DateTime.MinValue for
 * the other dates.
 */
using System;

namespace zenriVia.Application.DataObjects
{
        /// <summary>
        /// Derives from Custom, so anything Custom declares is inherited. The members added here
        /// are the task properties and a parameterless constructor, which lets callers create an
        /// empty instance and fill it one property at a time.
        /// </summary>
        public class ProjectTask : Custom
        {
            // member variables
            private int _TaskId;
            private string _TaskTypeCode;
            private string _Title;
            private int _MLSId;
            /// <summary>
            /// These three dates are nullable, so an unset value is null rather than
            /// DateTime.MinValue. _DateCreated, _DateUpdated and the four Act/Est dates further
            /// down work differently.
            /// </summary>
            private DateTime? _DateBegin;
            private DateTime? _DateEnd;
            private DateTime? _DateDue;
            private int _PctComplete;
            /// <summary>
            /// _EstHrs, _ActualHrs, _ActHrs and _EstHrsRemaining are separate fields, and nothing
            /// here keeps them consistent. For example, EstHrs 10 and ActHrs 4 do not make
            /// EstHrsRemaining 6 unless a caller sets it.
            /// </summary>
            private decimal _EstHrs;
            private decimal _ActualHrs;
            private decimal _EstCost;
            private decimal _ActualCost;
            private string _RequestedBy;
            private int _OwnerUserId;
            private int _AssigneeUserId;
            private string _PriorityCode;
            private string _StatusCode;
            private string _Grouping;
            private string _SubGrouping;
            private string _Keywords;
            private int _SortOrder;
            private string _OtherReminderEmails;
            private DateTime? _DateOtherReminder;
            private string _Description;
            /// <summary>
            /// Values named Is... are held as strings, not bool, so any check on them has to
            /// compare text and handle null.
            /// </summary>
            private string _IsOnActivityRpt;
            private int _TaskUnits;
            private string _TaskDuration;
            private string _ShowTimeAs;
            private string _IsRecurring;
            private string _IsMeeting;
            private int _FirstRecurTaskId;
            private int _FirstMeetingTaskId;
            private int _FolderId;
            private string _OutlookId;
            private string _AssignedToName;
            /// <summary>
            /// _DateCreated and _DateUpdated are non-nullable and have no DateDefaultToDbNull mark,
            /// so an unset instance reports DateTime.MinValue (0001-01-01) for them.
            /// </summary>
            private DateTime _DateCreated;
            private DateTime _DateUpdated;
            private string _EntityCode;
            private string _EventType;
            private int _FKId;
            private string _FolderName;
            private int _ImportId;
            private int _NbrEvents;
            private int _NbrFiles;
            private int _NbrNotes;
            private int _NbrTasks;
            private string _NotesDescription;
            private int _OriginalId;
            private string _OwnerName;
            private int _ProjId;
            private int _ScheduledEventId;
            private int _UpdateUserId;
            private string _UserName;
            /// <summary>
            /// The four Act/Est dates are also non-nullable DateTime. The only way to leave one
            /// without a date on this object is to keep DateTime.MinValue, and how that default is
            /// handled depends on code reading the DateDefaultToDbNull attribute on their
            /// properties.
            /// </summary>
            private DateTime _ActStart;
            private DateTime _ActFinish;
            private DateTime _EstStart;
            private DateTime _EstFinish;
            private decimal _ActHrs;
            private decimal _EstHrsRemaining;

            // constructor

            public ProjectTask()
            {
            }

            #region "Properties"

			/// <summary>
			/// The attribute is metadata only. This setter still assigns freely, so a TaskId set
			/// here stays on the object whatever the mark says.
			/// </summary>
			[NotUpdatableField]
            public int TaskId
            {
				get { return _TaskId; }
                set { _TaskId = value; }
            }

            /// <summary>
            /// Code fields such as TaskTypeCode, PriorityCode and StatusCode are free strings. No
            /// lookup or case normalization happens here, so "open" and "OPEN" stay distinct.
            /// </summary>
            public string TaskTypeCode
            {
				get { return _TaskTypeCode; }
                set { _TaskTypeCode = value; }
            }

            public string Title
            {
				get { return _Title; }
                set { _Title = value; }
            }

			[NotUpdatableField]
            public int MLSId
            {
				get { return _MLSId; }
                set { _MLSId = value; }
            }

			/// <summary>
			/// DateBegin, DateEnd and DateDue are not checked against each other, so DateEnd may
			/// come before DateBegin on this object.
			/// </summary>
			[NotUpdatableField]
            public DateTime? DateBegin
            {
				get { return _DateBegin; }
                set { _DateBegin = value; }
            }

			[NotUpdatableField]
            public DateTime? DateEnd
            {
				get { return _DateEnd; }
                set { _DateEnd = value; }
            }

			[NotUpdatableField]
            public DateTime? DateDue
            {
				get { return _DateDue; }
                set { _DateDue = value; }
            }

            /// <summary>
            /// PctComplete stores any int unchanged. A range such as 0 to 100 is not enforced here,
            /// so 150 or -5 comes back exactly as given.
            /// </summary>
            public int PctComplete
            {
				get { return _PctComplete; }
                set { _PctComplete = value; }
            }

            /// <summary>
            /// EstHrs has no NotUpdatableField mark, unlike ActualHrs, EstCost and ActualCost next
            /// to it. Code that filters properties by that attribute will include it on the other
            /// side of the split.
            /// </summary>
            public decimal EstHrs
            {
				get { return _EstHrs; }
                set { _EstHrs = value; }
            }

			[NotUpdatableField]
            public decimal ActualHrs
            {
				get { return _ActualHrs; }
                set { _ActualHrs = value; }
            }

			[NotUpdatableField]
            public decimal EstCost
            {
				get { return _EstCost; }
                set { _EstCost = value; }
            }

			[NotUpdatableField]
            public decimal ActualCost
            {
				get { return _ActualCost; }
                set { _ActualCost = value; }
            }

            public string RequestedBy
            {
				get { return _RequestedBy; }
                set { _RequestedBy = value; }
            }

            /// <summary>
            /// OwnerUserId and AssigneeUserId are plain ints that hold 0 when unset. This class
            /// never checks that an id refers to an existing user.
            /// </summary>
            public int OwnerUserId
            {
				get { return _OwnerUserId; }
                set { _OwnerUserId = value; }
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

            public string StatusCode
            {
				get { return _StatusCode; }
                set { _StatusCode = value; }
            }

			[NotUpdatableField]
            public string Grouping
            {
				get { return _Grouping; }
                set { _Grouping = value; }
            }

			[NotUpdatableField]
            public string SubGrouping
            {
				get { return _SubGrouping; }
                set { _SubGrouping = value; }
            }

			[NotUpdatableField]
            public string Keywords
            {
				get { return _Keywords; }
                set { _Keywords = value; }
            }

			[NotUpdatableField]
            public int SortOrder
            {
				get { return _SortOrder; }
                set { _SortOrder = value; }
            }

			/// <summary>
			/// OtherReminderEmails is a single string, so any several addresses share it in
			/// whatever format the writer chose. Nothing here splits or validates it.
			/// </summary>
			[NotUpdatableField]
            public string OtherReminderEmails
            {
				get { return _OtherReminderEmails; }
                set { _OtherReminderEmails = value; }
            }

			[NotUpdatableField]
            public DateTime? DateOtherReminder
            {
				get { return _DateOtherReminder; }
                set { _DateOtherReminder = value; }
            }

            public string Description
            {
				get { return _Description; }
                set { _Description = value; }
            }

			[NotUpdatableField]
            public string IsOnActivityRpt
            {
				get { return _IsOnActivityRpt; }
                set { _IsOnActivityRpt = value; }
            }

			[NotUpdatableField]
            public int TaskUnits
            {
				get { return _TaskUnits; }
                set { _TaskUnits = value; }
            }

			[NotUpdatableField]
            public string TaskDuration
            {
				get { return _TaskDuration; }
                set { _TaskDuration = value; }
            }

			[NotUpdatableField]
            public string ShowTimeAs
            {
				get { return _ShowTimeAs; }
                set { _ShowTimeAs = value; }
            }

			[NotUpdatableField]
            public string IsRecurring
            {
				get { return _IsRecurring; }
                set { _IsRecurring = value; }
            }

			[NotUpdatableField]
            public string IsMeeting
            {
				get { return _IsMeeting; }
                set { _IsMeeting = value; }
            }

			[NotUpdatableField]
            public int FirstRecurTaskId
            {
				get { return _FirstRecurTaskId; }
                set { _FirstRecurTaskId = value; }
            }

			[NotUpdatableField]
            public int FirstMeetingTaskId
            {
				get { return _FirstMeetingTaskId; }
                set { _FirstMeetingTaskId = value; }
            }

            /// <summary>
            /// FolderId has no mark while FolderName does. After a FolderId change the two can
            /// disagree until FolderName is set again.
            /// </summary>
            public int FolderId
            {
				get { return _FolderId; }
                set { _FolderId = value; }
            }

			[NotUpdatableField]
            public string OutlookId
            {
				get { return _OutlookId; }
                set { _OutlookId = value; }
            }

			[NotUpdatableField]
            public string AssignedToName
            {
				get { return _AssignedToName; }
                set { _AssignedToName = value; }
            }

			[NotUpdatableField]
            public DateTime DateCreated
            {
				get { return _DateCreated; }
                set { _DateCreated = value; }
            }

			[NotUpdatableField]
            public DateTime DateUpdated
            {
				get { return _DateUpdated; }
                set { _DateUpdated = value; }
            }

			[NotUpdatableField]
            public string EntityCode
            {
				get { return _EntityCode; }
                set { _EntityCode = value; }
            }

			[NotUpdatableField]
            public string EventType
            {
				get { return _EventType; }
                set { _EventType = value; }
            }

			[NotUpdatableField]
            public int FKId
            {
				get { return _FKId; }
                set { _FKId = value; }
            }

			[NotUpdatableField]
            public string FolderName
            {
				get { return _FolderName; }
                set { _FolderName = value; }
            }

			[NotUpdatableField]
            public int ImportId
            {
				get { return _ImportId; }
                set { _ImportId = value; }
            }

			/// <summary>
			/// NbrEvents, NbrFiles, NbrNotes and NbrTasks are stored counts, not computed from any
			/// collection on this object. They reflect only what was last assigned.
			/// </summary>
			[NotUpdatableField]
            public int NbrEvents
            {
				get { return _NbrEvents; }
                set { _NbrEvents = value; }
            }

			[NotUpdatableField]
            public int NbrFiles
            {
				get { return _NbrFiles; }
                set { _NbrFiles = value; }
            }

			[NotUpdatableField]
            public int NbrNotes
            {
				get { return _NbrNotes; }
                set { _NbrNotes = value; }
            }

			[NotUpdatableField]
            public int NbrTasks
            {
				get { return _NbrTasks; }
                set { _NbrTasks = value; }
            }

			[NotUpdatableField]
            public string NotesDescription
            {
				get { return _NotesDescription; }
                set { _NotesDescription = value; }
            }

            /// <summary>
            /// OriginalId has no NotUpdatableField mark, unlike ImportId, FKId and the other
            /// neighbouring fields, so it falls on the other side of any attribute-based split.
            /// </summary>
            public int OriginalId
            {
				get { return _OriginalId; }
                set { _OriginalId = value; }
            }

			[NotUpdatableField]
            public string OwnerName
            {
				get { return _OwnerName; }
                set { _OwnerName = value; }
            }

			[NotUpdatableField]
            public int ProjId
            {
				get { return _ProjId; }
                set { _ProjId = value; }
            }

			[NotUpdatableField]
            public int ScheduledEventId
            {
				get { return _ScheduledEventId; }
                set { _ScheduledEventId = value; }
            }

			[NotUpdatableField]
            public int UpdateUserId
            {
				get { return _UpdateUserId; }
                set { _UpdateUserId = value; }
            }

			[NotUpdatableField]
            public string UserName
            {
				get { return _UserName; }
                set { _UserName = value; }
            }

            /// <summary>
            /// DateDefaultToDbNull appears only on these four non-nullable dates. An instance
            /// created with new ProjectTask() holds DateTime.MinValue in each of them until
            /// assigned.
            /// </summary>
            [DateDefaultToDbNull]
            public DateTime ActStart
            {
                get { return _ActStart; }
                set { _ActStart = value; }
            }

            [DateDefaultToDbNull]
            public DateTime ActFinish
            {
                get { return _ActFinish; }
                set { _ActFinish = value; }
            }

            [DateDefaultToDbNull]
            public DateTime EstStart
            {
                get { return _EstStart; }
                set { _EstStart = value; }
            }

            [DateDefaultToDbNull]
            public DateTime EstFinish
            {
                get { return _EstFinish; }
                set { _EstFinish = value; }
            }

            /// <summary>
            /// ActHrs is separate from ActualHrs above. It has its own field and no attribute, and
            /// writing one leaves the other unchanged.
            /// </summary>
            public decimal ActHrs
            {
                get { return _ActHrs; }
                set { _ActHrs = value; }
            }

            /// <summary>
            /// EstHrsRemaining is stored, not derived, so it is 0 on a new instance even when
            /// EstHrs is non-zero.
            /// </summary>
            public decimal EstHrsRemaining
            {
                get { return _EstHrsRemaining; }
                set { _EstHrsRemaining = value; }
            }

            #endregion "Properties"

        }
}
