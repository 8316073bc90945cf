/*
 * Carries one bug record as get/set properties over private fields and derives from Custom. Most
 * setters store the value unchanged, but SeverityCode and PriorityCode trim surrounding whitespace
 * and let null through. Properties are tagged with NotUpdatableField or DateDefaultToDbNull. The
 * class never reads these tags, so they matter only to code that inspects attributes. Value-type
 * fields start at 0, 0m or DateTime.MinValue, so an unset id, hours value or date cannot be told
 * apart from a stored zero or minimum.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class Bug : Custom
    {
        /// <summary>
        /// Identity and classification fields. The code strings are stored as given, except
        /// severity and priority, which their setters trim.
        /// </summary>
        private int _BugId;
        private string _Title;
        private string _StatusCode;
        private string _SeverityCode;
        private string _PriorityCode;
        private string _SoftwareVersionCode;
        private string _HowFoundCode;
        private string _ModuleCode;
        private string _FunctionalAreaCode;
        private string _IssueCode;
        private string _ResolutionCode;
        /// <summary>
        /// User references are plain ints with no lookup or check against any user list; 0 is what
        /// an unassigned or never-set reference reads as.
        /// </summary>
        private int _AssigneeUserId;
        private int _OpenedBy;
        private int _ClosedBy;
        private int _ResolvedBy;
        private string _Description;
        private string _StepsToRepro;
        private string _ExpectedResults;
        private string _Resolution;
        private int _OwnerUserId;
        private string _TypeCode;
        private string _OriginCode;
        private int _TestCaseId;
        private int _FolderId;
        /// <summary>
        /// Estimate and actual figures are independent fields, and none is computed from another
        /// anywhere in this class.
        /// </summary>
        private decimal _EstHrs;
        private DateTime _EstStart;
        private DateTime _EstFinish;
        private int _PctComplete;
        private decimal _ActHrs;
        private DateTime _ActStart;
        private DateTime _ActFinish;
        private decimal _EstHrsRemaining;
        private string _ActualResults;
        /// <summary>
        /// No setter logic ties the lifecycle dates to StatusCode, so closing a bug by setting
        /// StatusCode does not fill DateClosed.
        /// </summary>
        private DateTime _DateOpened;
        private DateTime _DateResolved;
        private DateTime _DateClosed;
        private DateTime _DateUpdated;
        private int _ProjId;
        private DateTime _DateCreated;
        private int _UpdateUserId;
        private int _OriginalId;
        private int _ImportId;
        /// <summary>
        /// Display strings sit beside the id fields but are not derived from them, so
        /// AssignedToName and AssigneeUserId can disagree if only one is set.
        /// </summary>
        private string _AssignedToName;
        private string _OpenedByName;
        private string _OpenedByEmail;
        private string _OpenedByCompany;
        private string _ClosedByName;
        private string _ResolvedByName;
        private string _UserName;
        private string _OwnerName;
        private string _NotesDescription;
        /// <summary>
        /// Stored counts, not computed from any collection held here; each reads 0 until assigned.
        /// </summary>
        private int _NbrFiles;
        private int _NbrNotes;
        private int _NbrEvents;
        private int _NbrTasks;
        private string _FolderName;
        /// <summary>
        /// Leaves every field at its default. Custom's parameterless constructor runs first, so any
        /// setup the base type does happens before this empty body.
        /// </summary>
        public Bug() { }
        /// <summary>
        /// BugId carries NotUpdatableField, as do the audit, display-name and count properties
        /// further down, while Title, the code properties, AssigneeUserId and OwnerUserId carry
        /// none.
        /// </summary>
        [NotUpdatableField()]
        public int BugId
        {
            get
            {
                return this._BugId;
            }
            set
            {
                this._BugId = value;
            }
        }
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }
        /// <summary>
        /// Stored untrimmed and unchecked, so any string, including empty or null, is accepted. No
        /// other property changes when the status changes.
        /// </summary>
        public string StatusCode
        {
            get
            {
                return this._StatusCode;
            }
            set
            {
                this._StatusCode = value;
            }
        }
        public string SeverityCode
        {
            get
            {
                return this._SeverityCode;
            }
            set
            {
                // Null is stored as is, because calling Trim on it would throw
                // NullReferenceException. Any other value loses leading and trailing whitespace,
                // so " HIGH " is stored and later returned as "HIGH".
                if ((value == null))
                {
                    this._SeverityCode = value;
                }
                else
                {
                    this._SeverityCode = value.Trim();
                }
            }
        }
        public string PriorityCode
        {
            get
            {
                return this._PriorityCode;
            }
            set
            {
                // Same rule as SeverityCode: null stays null, "  2" becomes "2", and a value of
                // only spaces becomes the empty string rather than null.
                if ((value == null))
                {
                    this._PriorityCode = value;
                }
                else
                {
                    this._PriorityCode = value.Trim();
                }
            }
        }
        public string SoftwareVersionCode
        {
            get
            {
                return this._SoftwareVersionCode;
            }
            set
            {
                // This and the remaining code setters keep surrounding whitespace, unlike severity
                // and priority, so " A" and "A" are stored as different strings.
                this._SoftwareVersionCode = value;
            }
        }
        public string HowFoundCode
        {
            get
            {
                return this._HowFoundCode;
            }
            set
            {
                this._HowFoundCode = value;
            }
        }
        public string ModuleCode
        {
            get
            {
                return this._ModuleCode;
            }
            set
            {
                this._ModuleCode = value;
            }
        }
        public string FunctionalAreaCode
        {
            get
            {
                return this._FunctionalAreaCode;
            }
            set
            {
                this._FunctionalAreaCode = value;
            }
        }
        public string IssueCode
        {
            get
            {
                return this._IssueCode;
            }
            set
            {
                this._IssueCode = value;
            }
        }
        public string ResolutionCode
        {
            get
            {
                return this._ResolutionCode;
            }
            set
            {
                this._ResolutionCode = value;
            }
        }
        /// <summary>
        /// Assignee and owner are separate ids. Setting one does not copy into the other, and
        /// neither carries a tag.
        /// </summary>
        public int AssigneeUserId
        {
            get
            {
                return this._AssigneeUserId;
            }
            set
            {
                this._AssigneeUserId = value;
            }
        }
        /// <summary>
        /// OpenedBy, ClosedBy and ResolvedBy are tagged NotUpdatableField, whereas AssigneeUserId
        /// and OwnerUserId are not. All five setters accept any int, since an attribute has no
        /// effect unless some code reads it.
        /// </summary>
        [NotUpdatableField()]
        public int OpenedBy
        {
            get
            {
                return this._OpenedBy;
            }
            set
            {
                this._OpenedBy = value;
            }
        }
        [NotUpdatableField()]
        public int ClosedBy
        {
            get
            {
                return this._ClosedBy;
            }
            set
            {
                this._ClosedBy = value;
            }
        }
        [NotUpdatableField()]
        public int ResolvedBy
        {
            get
            {
                return this._ResolvedBy;
            }
            set
            {
                this._ResolvedBy = value;
            }
        }
        /// <summary>
        /// Long-text fields such as Description, StepsToRepro, ExpectedResults and Resolution store
        /// strings unchanged, including null and surrounding whitespace.
        /// </summary>
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
        public string StepsToRepro
        {
            get
            {
                return this._StepsToRepro;
            }
            set
            {
                this._StepsToRepro = value;
            }
        }
        public string ExpectedResults
        {
            get
            {
                return this._ExpectedResults;
            }
            set
            {
                this._ExpectedResults = value;
            }
        }
        public string Resolution
        {
            get
            {
                return this._Resolution;
            }
            set
            {
                this._Resolution = value;
            }
        }
        public int OwnerUserId
        {
            get
            {
                return this._OwnerUserId;
            }
            set
            {
                this._OwnerUserId = value;
            }
        }
        public string TypeCode
        {
            get
            {
                return this._TypeCode;
            }
            set
            {
                this._TypeCode = value;
            }
        }
        public string OriginCode
        {
            get
            {
                return this._OriginCode;
            }
            set
            {
                this._OriginCode = value;
            }
        }
        /// <summary>
        /// Plain int link; no nullable type is used, so 0 cannot be told apart from an unset link.
        /// </summary>
        public int TestCaseId
        {
            get
            {
                return this._TestCaseId;
            }
            set
            {
                this._TestCaseId = value;
            }
        }
        /// <summary>
        /// Plain int with no link to FolderName, so changing it leaves FolderName holding the
        /// previous folder's name.
        /// </summary>
        public int FolderId
        {
            get
            {
                return this._FolderId;
            }
            set
            {
                this._FolderId = value;
            }
        }
        /// <summary>
        /// A decimal holds fractional hours such as 2.5 exactly, and no lower or upper bound is
        /// checked here.
        /// </summary>
        public decimal EstHrs
        {
            get
            {
                return this._EstHrs;
            }
            set
            {
                this._EstHrs = value;
            }
        }
        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are the only properties tagged
        /// DateDefaultToDbNull. Being non-nullable DateTime, an unassigned one reads as
        /// DateTime.MinValue, never null.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime EstStart
        {
            get
            {
                return this._EstStart;
            }
            set
            {
                this._EstStart = value;
            }
        }
        [DateDefaultToDbNull()]
        public DateTime EstFinish
        {
            get
            {
                return this._EstFinish;
            }
            set
            {
                this._EstFinish = value;
            }
        }
        /// <summary>
        /// No range check: 150 or -5 is stored and returned unchanged, and it is not tied to
        /// EstHrsRemaining or ActHrs.
        /// </summary>
        public int PctComplete
        {
            get
            {
                return this._PctComplete;
            }
            set
            {
                this._PctComplete = value;
            }
        }
        public decimal ActHrs
        {
            get
            {
                return this._ActHrs;
            }
            set
            {
                this._ActHrs = value;
            }
        }
        [DateDefaultToDbNull()]
        public DateTime ActStart
        {
            get
            {
                return this._ActStart;
            }
            set
            {
                this._ActStart = value;
            }
        }
        [DateDefaultToDbNull()]
        public DateTime ActFinish
        {
            get
            {
                return this._ActFinish;
            }
            set
            {
                this._ActFinish = value;
            }
        }
        /// <summary>
        /// Not derived from EstHrs and ActHrs: with EstHrs 8 and ActHrs 3, this still reads 0 until
        /// a caller sets it to 5 or any other figure.
        /// </summary>
        public decimal EstHrsRemaining
        {
            get
            {
                return this._EstHrsRemaining;
            }
            set
            {
                this._EstHrsRemaining = value;
            }
        }
        /// <summary>
        /// Separate from ExpectedResults, and nothing compares the two.
        /// </summary>
        public string ActualResults
        {
            get
            {
                return this._ActualResults;
            }
            set
            {
                this._ActualResults = value;
            }
        }
        /// <summary>
        /// DateOpened, DateResolved, DateClosed, DateUpdated and DateCreated carry
        /// NotUpdatableField but not DateDefaultToDbNull. Nothing here stamps them, so each stays
        /// DateTime.MinValue until assigned.
        /// </summary>
        [NotUpdatableField()]
        public DateTime DateOpened
        {
            get
            {
                return this._DateOpened;
            }
            set
            {
                this._DateOpened = value;
            }
        }
        [NotUpdatableField()]
        public DateTime DateResolved
        {
            get
            {
                return this._DateResolved;
            }
            set
            {
                this._DateResolved = value;
            }
        }
        [NotUpdatableField()]
        public DateTime DateClosed
        {
            get
            {
                return this._DateClosed;
            }
            set
            {
                this._DateClosed = value;
            }
        }
        [NotUpdatableField()]
        public DateTime DateUpdated
        {
            get
            {
                return this._DateUpdated;
            }
            set
            {
                this._DateUpdated = value;
            }
        }
        /// <summary>
        /// ProjId and UpdateUserId are tagged NotUpdatableField, yet their setters behave like
        /// every other int setter and store any value.
        /// </summary>
        [NotUpdatableField()]
        public int ProjId
        {
            get
            {
                return this._ProjId;
            }
            set
            {
                this._ProjId = value;
            }
        }
        [NotUpdatableField()]
        public DateTime DateCreated
        {
            get
            {
                return this._DateCreated;
            }
            set
            {
                this._DateCreated = value;
            }
        }
        [NotUpdatableField()]
        public int UpdateUserId
        {
            get
            {
                return this._UpdateUserId;
            }
            set
            {
                this._UpdateUserId = value;
            }
        }
        /// <summary>
        /// OriginalId has no tag while ImportId just below does, so attribute-reading code can
        /// treat the two differently even though both are plain ints defaulting to 0.
        /// </summary>
        public int OriginalId
        {
            get
            {
                return this._OriginalId;
            }
            set
            {
                this._OriginalId = value;
            }
        }
        [NotUpdatableField()]
        public int ImportId
        {
            get
            {
                return this._ImportId;
            }
            set
            {
                this._ImportId = value;
            }
        }
        /// <summary>
        /// AssignedToName through FolderName are display values tagged NotUpdatableField. None is
        /// looked up from AssigneeUserId, OpenedBy, FolderId or the other ids, so each holds
        /// whatever was last assigned, or null.
        /// </summary>
        [NotUpdatableField()]
        public string AssignedToName
        {
            get
            {
                return this._AssignedToName;
            }
            set
            {
                this._AssignedToName = value;
            }
        }
        [NotUpdatableField()]
        public string OpenedByName
        {
            get
            {
                return this._OpenedByName;
            }
            set
            {
                this._OpenedByName = value;
            }
        }
        /// <summary>
        /// Stored as given, with no format or null check.
        /// </summary>
        [NotUpdatableField()]
        public string OpenedByEmail
        {
            get
            {
                return this._OpenedByEmail;
            }
            set
            {
                this._OpenedByEmail = value;
            }
        }
        [NotUpdatableField()]
        public string OpenedByCompany
        {
            get
            {
                return this._OpenedByCompany;
            }
            set
            {
                this._OpenedByCompany = value;
            }
        }
        [NotUpdatableField()]
        public string ClosedByName
        {
            get
            {
                return this._ClosedByName;
            }
            set
            {
                this._ClosedByName = value;
            }
        }
        [NotUpdatableField()]
        public string ResolvedByName
        {
            get
            {
                return this._ResolvedByName;
            }
            set
            {
                this._ResolvedByName = value;
            }
        }
        [NotUpdatableField()]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            set
            {
                this._UserName = value;
            }
        }
        [NotUpdatableField()]
        public string OwnerName
        {
            get
            {
                return this._OwnerName;
            }
            set
            {
                this._OwnerName = value;
            }
        }
        [NotUpdatableField()]
        public string NotesDescription
        {
            get
            {
                return this._NotesDescription;
            }
            set
            {
                this._NotesDescription = value;
            }
        }
        /// <summary>
        /// NbrFiles, NbrNotes, NbrEvents and NbrTasks are plain counters tagged NotUpdatableField.
        /// Setting one does not change the others, and negative values are kept as given.
        /// </summary>
        [NotUpdatableField()]
        public int NbrFiles
        {
            get
            {
                return this._NbrFiles;
            }
            set
            {
                this._NbrFiles = value;
            }
        }
        [NotUpdatableField()]
        public int NbrNotes
        {
            get
            {
                return this._NbrNotes;
            }
            set
            {
                this._NbrNotes = value;
            }
        }
        [NotUpdatableField()]
        public int NbrEvents
        {
            get
            {
                return this._NbrEvents;
            }
            set
            {
                this._NbrEvents = value;
            }
        }
        [NotUpdatableField()]
        public int NbrTasks
        {
            get
            {
                return this._NbrTasks;
            }
            set
            {
                this._NbrTasks = value;
            }
        }
        /// <summary>
        /// Last tagged display value. It is kept apart from FolderId, so the two stay consistent
        /// only if the caller sets both.
        /// </summary>
        [NotUpdatableField()]
        public string FolderName
        {
            get
            {
                return this._FolderName;
            }
            set
            {
                this._FolderName = value;
            }
        }
    }
}
