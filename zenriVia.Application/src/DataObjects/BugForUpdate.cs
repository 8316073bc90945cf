/*
 * Wraps an existing Bug and exposes properties named like Bug's, each of which reads or writes
 * straight through to the wrapped instance. No state is copied: the only field is the Bug
 * reference, so a change made through the wrapper shows on the Bug, and a change on the Bug shows
 * through the wrapper. Bug's setters still run, so SeverityCode and PriorityCode are trimmed here
 * too. The wrapper's properties carry no attributes, so the NotUpdatableField and
 * DateDefaultToDbNull tags on Bug are not seen when reflecting over BugForUpdate.
 */
using System;

namespace zenriVia.Application.DataObjects
{
    public class BugForUpdate
    {
        /// <summary>
        /// The only state. Every property dereferences it, so it must be non-null before any
        /// property is touched.
        /// </summary>
        private Bug _objBug;
        /// <summary>
        /// Private, so code outside this class cannot create a wrapper without a Bug; an instance
        /// made this way would hold a null _objBug.
        /// </summary>
        private BugForUpdate()
        {
        }
        /// <summary>
        /// Keeps the caller's reference rather than a copy and does not check it. Passing null
        /// succeeds here, but the first get or set then throws NullReferenceException.
        /// </summary>
        public BugForUpdate(Bug Bug)
        {
            this._objBug = Bug;
        }
        /// <summary>
        /// Writable here even though Bug tags BugId NotUpdatableField; the value goes straight into
        /// the Bug with no check of its own.
        /// </summary>
        public int BugId
        {
            set
            {
                this._objBug.BugId = value;
            }
            get
            {
                return this._objBug.BugId;
            }
        }
        /// <summary>
        /// Title forwards unchanged; unlike SeverityCode, no trimming happens on this path.
        /// </summary>
        public string Title
        {
            set
            {
                this._objBug.Title = value;
            }
            get
            {
                return this._objBug.Title;
            }
        }
        /// <summary>
        /// Each forward is a single member access on _objBug, so a read returns whatever the Bug
        /// holds at that moment, including changes made through the Bug directly.
        /// </summary>
        public string StatusCode
        {
            set
            {
                this._objBug.StatusCode = value;
            }
            get
            {
                return this._objBug.StatusCode;
            }
        }
        /// <summary>
        /// Goes through Bug's trimming setter, so " LOW " written here reads back as "LOW" from
        /// both the wrapper and the Bug; PriorityCode below behaves the same way.
        /// </summary>
        public string SeverityCode
        {
            set
            {
                this._objBug.SeverityCode = value;
            }
            get
            {
                return this._objBug.SeverityCode;
            }
        }
        public string PriorityCode
        {
            set
            {
                this._objBug.PriorityCode = value;
            }
            get
            {
                return this._objBug.PriorityCode;
            }
        }
        /// <summary>
        /// Code properties other than severity and priority pass strings on untouched, keeping any
        /// surrounding whitespace.
        /// </summary>
        public string SoftwareVersionCode
        {
            set
            {
                this._objBug.SoftwareVersionCode = value;
            }
            get
            {
                return this._objBug.SoftwareVersionCode;
            }
        }
        public string HowFoundCode
        {
            set
            {
                this._objBug.HowFoundCode = value;
            }
            get
            {
                return this._objBug.HowFoundCode;
            }
        }
        public string ModuleCode
        {
            set
            {
                this._objBug.ModuleCode = value;
            }
            get
            {
                return this._objBug.ModuleCode;
            }
        }
        public string FunctionalAreaCode
        {
            set
            {
                this._objBug.FunctionalAreaCode = value;
            }
            get
            {
                return this._objBug.FunctionalAreaCode;
            }
        }
        public string IssueCode
        {
            set
            {
                this._objBug.IssueCode = value;
            }
            get
            {
                return this._objBug.IssueCode;
            }
        }
        public string ResolutionCode
        {
            set
            {
                this._objBug.ResolutionCode = value;
            }
            get
            {
                return this._objBug.ResolutionCode;
            }
        }
        /// <summary>
        /// Forwards to Bug.AssigneeUserId only; OwnerUserId is a separate property and is not
        /// touched.
        /// </summary>
        public int AssigneeUserId
        {
            set
            {
                this._objBug.AssigneeUserId = value;
            }
            get
            {
                return this._objBug.AssigneeUserId;
            }
        }
        /// <summary>
        /// OpenedBy, ClosedBy and ResolvedBy forward like the rest. The wrapper adds no rule of its
        /// own, so any int, including 0, reaches the Bug.
        /// </summary>
        public int OpenedBy
        {
            set
            {
                this._objBug.OpenedBy = value;
            }
            get
            {
                return this._objBug.OpenedBy;
            }
        }
        public int ClosedBy
        {
            set
            {
                this._objBug.ClosedBy = value;
            }
            get
            {
                return this._objBug.ClosedBy;
            }
        }
        public int ResolvedBy
        {
            set
            {
                this._objBug.ResolvedBy = value;
            }
            get
            {
                return this._objBug.ResolvedBy;
            }
        }
        /// <summary>
        /// Long-text fields forward the exact string, null included, with no length or content
        /// check in either class.
        /// </summary>
        public string Description
        {
            set
            {
                this._objBug.Description = value;
            }
            get
            {
                return this._objBug.Description;
            }
        }
        public string StepsToRepro
        {
            set
            {
                this._objBug.StepsToRepro = value;
            }
            get
            {
                return this._objBug.StepsToRepro;
            }
        }
        public string ExpectedResults
        {
            set
            {
                this._objBug.ExpectedResults = value;
            }
            get
            {
                return this._objBug.ExpectedResults;
            }
        }
        /// <summary>
        /// Resolution text and ResolutionCode are separate forwards; setting one leaves the other
        /// as it was.
        /// </summary>
        public string Resolution
        {
            set
            {
                this._objBug.Resolution = value;
            }
            get
            {
                return this._objBug.Resolution;
            }
        }
        public int OwnerUserId
        {
            set
            {
                this._objBug.OwnerUserId = value;
            }
            get
            {
                return this._objBug.OwnerUserId;
            }
        }
        public string TypeCode
        {
            set
            {
                this._objBug.TypeCode = value;
            }
            get
            {
                return this._objBug.TypeCode;
            }
        }
        public string OriginCode
        {
            set
            {
                this._objBug.OriginCode = value;
            }
            get
            {
                return this._objBug.OriginCode;
            }
        }
        public int TestCaseId
        {
            set
            {
                this._objBug.TestCaseId = value;
            }
            get
            {
                return this._objBug.TestCaseId;
            }
        }
        /// <summary>
        /// Writing FolderId here does not update FolderName on the Bug, so set both if they must
        /// match.
        /// </summary>
        public int FolderId
        {
            set
            {
                this._objBug.FolderId = value;
            }
            get
            {
                return this._objBug.FolderId;
            }
        }
        /// <summary>
        /// Hours and percent values pass through without range checks; a PctComplete of 150 set
        /// here is stored on the Bug unchanged.
        /// </summary>
        public decimal EstHrs
        {
            set
            {
                this._objBug.EstHrs = value;
            }
            get
            {
                return this._objBug.EstHrs;
            }
        }
        /// <summary>
        /// Dates forward as non-nullable DateTime, so an unassigned EstStart reads as
        /// DateTime.MinValue here, just as on the Bug.
        /// </summary>
        public DateTime EstStart
        {
            set
            {
                this._objBug.EstStart = value;
            }
            get
            {
                return this._objBug.EstStart;
            }
        }
        public DateTime EstFinish
        {
            set
            {
                this._objBug.EstFinish = value;
            }
            get
            {
                return this._objBug.EstFinish;
            }
        }
        public int PctComplete
        {
            set
            {
                this._objBug.PctComplete = value;
            }
            get
            {
                return this._objBug.PctComplete;
            }
        }
        public decimal ActHrs
        {
            set
            {
                this._objBug.ActHrs = value;
            }
            get
            {
                return this._objBug.ActHrs;
            }
        }
        public DateTime ActStart
        {
            set
            {
                this._objBug.ActStart = value;
            }
            get
            {
                return this._objBug.ActStart;
            }
        }
        public DateTime ActFinish
        {
            set
            {
                this._objBug.ActFinish = value;
            }
            get
            {
                return this._objBug.ActFinish;
            }
        }
        /// <summary>
        /// Returns the stored figure without recomputing it from EstHrs and ActHrs, so setting
        /// those two through the wrapper leaves this value as it was.
        /// </summary>
        public decimal EstHrsRemaining
        {
            set
            {
                this._objBug.EstHrsRemaining = value;
            }
            get
            {
                return this._objBug.EstHrsRemaining;
            }
        }
        /// <summary>
        /// Forwards to ActualResults only, with no comparison against ExpectedResults.
        /// </summary>
        public string ActualResults
        {
            set
            {
                this._objBug.ActualResults = value;
            }
            get
            {
                return this._objBug.ActualResults;
            }
        }
        /// <summary>
        /// Audit dates forward both ways, so a caller holding only the wrapper can change
        /// DateOpened, DateCreated or DateUpdated on the underlying Bug.
        /// </summary>
        public DateTime DateOpened
        {
            set
            {
                this._objBug.DateOpened = value;
            }
            get
            {
                return this._objBug.DateOpened;
            }
        }
        public DateTime DateResolved
        {
            set
            {
                this._objBug.DateResolved = value;
            }
            get
            {
                return this._objBug.DateResolved;
            }
        }
        /// <summary>
        /// Setting StatusCode through the wrapper does not fill DateClosed or DateResolved; each
        /// must be written on its own.
        /// </summary>
        public DateTime DateClosed
        {
            set
            {
                this._objBug.DateClosed = value;
            }
            get
            {
                return this._objBug.DateClosed;
            }
        }
        public DateTime DateUpdated
        {
            set
            {
                this._objBug.DateUpdated = value;
            }
            get
            {
                return this._objBug.DateUpdated;
            }
        }
        /// <summary>
        /// Two wrappers built over the same Bug share its state, so a ProjId written through one is
        /// read back through the other.
        /// </summary>
        public int ProjId
        {
            set
            {
                this._objBug.ProjId = value;
            }
            get
            {
                return this._objBug.ProjId;
            }
        }
        public DateTime DateCreated
        {
            set
            {
                this._objBug.DateCreated = value;
            }
            get
            {
                return this._objBug.DateCreated;
            }
        }
        /// <summary>
        /// UpdateUserId is forwarded like any int; the wrapper does not fill it in when other
        /// properties are written.
        /// </summary>
        public int UpdateUserId
        {
            set
            {
                this._objBug.UpdateUserId = value;
            }
            get
            {
                return this._objBug.UpdateUserId;
            }
        }
        /// <summary>
        /// OriginalId and ImportId forward plain ints. The tag difference on Bug does not show
        /// here, because no wrapper property is tagged.
        /// </summary>
        public int OriginalId
        {
            set
            {
                this._objBug.OriginalId = value;
            }
            get
            {
                return this._objBug.OriginalId;
            }
        }
        public int ImportId
        {
            set
            {
                this._objBug.ImportId = value;
            }
            get
            {
                return this._objBug.ImportId;
            }
        }
        /// <summary>
        /// Display names forward independently, so setting AssigneeUserId through the wrapper
        /// leaves AssignedToName unchanged.
        /// </summary>
        public string AssignedToName
        {
            set
            {
                this._objBug.AssignedToName = value;
            }
            get
            {
                return this._objBug.AssignedToName;
            }
        }
        /// <summary>
        /// Not derived from OpenedBy; the two are forwarded separately.
        /// </summary>
        public string OpenedByName
        {
            set
            {
                this._objBug.OpenedByName = value;
            }
            get
            {
                return this._objBug.OpenedByName;
            }
        }
        /// <summary>
        /// Email forwards with no format check, as on the Bug.
        /// </summary>
        public string OpenedByEmail
        {
            set
            {
                this._objBug.OpenedByEmail = value;
            }
            get
            {
                return this._objBug.OpenedByEmail;
            }
        }
        public string OpenedByCompany
        {
            set
            {
                this._objBug.OpenedByCompany = value;
            }
            get
            {
                return this._objBug.OpenedByCompany;
            }
        }
        public string ClosedByName
        {
            set
            {
                this._objBug.ClosedByName = value;
            }
            get
            {
                return this._objBug.ClosedByName;
            }
        }
        public string ResolvedByName
        {
            set
            {
                this._objBug.ResolvedByName = value;
            }
            get
            {
                return this._objBug.ResolvedByName;
            }
        }
        public string UserName
        {
            set
            {
                this._objBug.UserName = value;
            }
            get
            {
                return this._objBug.UserName;
            }
        }
        public string OwnerName
        {
            set
            {
                this._objBug.OwnerName = value;
            }
            get
            {
                return this._objBug.OwnerName;
            }
        }
        public string NotesDescription
        {
            set
            {
                this._objBug.NotesDescription = value;
            }
            get
            {
                return this._objBug.NotesDescription;
            }
        }
        /// <summary>
        /// Counts forward as stored ints, and nothing here recomputes them from related data.
        /// </summary>
        public int NbrFiles
        {
            set
            {
                this._objBug.NbrFiles = value;
            }
            get
            {
                return this._objBug.NbrFiles;
            }
        }
        public int NbrNotes
        {
            set
            {
                this._objBug.NbrNotes = value;
            }
            get
            {
                return this._objBug.NbrNotes;
            }
        }
        public int NbrEvents
        {
            set
            {
                this._objBug.NbrEvents = value;
            }
            get
            {
                return this._objBug.NbrEvents;
            }
        }
        public int NbrTasks
        {
            set
            {
                this._objBug.NbrTasks = value;
            }
            get
            {
                return this._objBug.NbrTasks;
            }
        }
        /// <summary>
        /// Last forwarded property. Members Bug inherits from Custom have no counterpart on the
        /// wrapper, so they are reached only through the Bug itself.
        /// </summary>
        public string FolderName
        {
            set
            {
                this._objBug.FolderName = value;
            }
            get
            {
                return this._objBug.FolderName;
            }
        }
    }
}
