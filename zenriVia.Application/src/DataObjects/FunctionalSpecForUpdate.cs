/*
 * Presents a FunctionalSpec under a second type whose properties each read from and write to one
 * wrapped spec held in a private field, so the wrapper stores no field values of its own. An
 * instance is made through the public constructor, which takes the spec to wrap. After that, each
 * getter returns the wrapped member and each setter assigns to it, with no validation, conversion
 * or derived values on the way. Names and types match the wrapped members, so code written against
 * one reads the same on the other.
 */
namespace zenriVia.Application.DataObjects
{
    public class FunctionalSpecForUpdate
    {
        /// <summary>
        /// This is the only state the class holds, and every property goes through it. It is set
        /// once by the public constructor and never reassigned, so if null is passed in, the first
        /// get or set on any property throws NullReferenceException.
        /// </summary>
        private FunctionalSpec _objFunctionalSpec;

        /// <summary>
        /// The id is writable here like every other member, so the wrapper does not keep the
        /// identity of the wrapped spec fixed; whatever assigns FunctSpecId changes the wrapped
        /// spec's id.
        /// </summary>
        public int FunctSpecId
        {
            get
            {
                return _objFunctionalSpec.FunctSpecId;
            }
            set
            {
                _objFunctionalSpec.FunctSpecId = value;
            }
        }

        public string Title
        {
            get
            {
                return _objFunctionalSpec.Title;
            }
            set
            {
                _objFunctionalSpec.Title = value;
            }
        }

        public string StatusCode
        {
            get
            {
                return _objFunctionalSpec.StatusCode;
            }
            set
            {
                _objFunctionalSpec.StatusCode = value;
            }
        }

        public string Keywords
        {
            get
            {
                return _objFunctionalSpec.Keywords;
            }
            set
            {
                _objFunctionalSpec.Keywords = value;
            }
        }

        public string Grouping
        {
            get
            {
                return _objFunctionalSpec.Grouping;
            }
            set
            {
                _objFunctionalSpec.Grouping = value;
            }
        }

        public string SubGrouping
        {
            get
            {
                return _objFunctionalSpec.SubGrouping;
            }
            set
            {
                _objFunctionalSpec.SubGrouping = value;
            }
        }

        public string Description
        {
            get
            {
                return _objFunctionalSpec.Description;
            }
            set
            {
                _objFunctionalSpec.Description = value;
            }
        }

        public string BusinessRule
        {
            get
            {
                return _objFunctionalSpec.BusinessRule;
            }
            set
            {
                _objFunctionalSpec.BusinessRule = value;
            }
        }

        /// <summary>
        /// Hours pass through as decimal, and this wrapper does no rounding or range check of its
        /// own, so a value such as 2.5 or a negative figure reaches the wrapped spec as given.
        /// </summary>
        public decimal EstHrs
        {
            get
            {
                return _objFunctionalSpec.EstHrs;
            }
            set
            {
                _objFunctionalSpec.EstHrs = value;
            }
        }

        public decimal ActHrs
        {
            get
            {
                return _objFunctionalSpec.ActHrs;
            }
            set
            {
                _objFunctionalSpec.ActHrs = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so this and the other date properties can never return null;
        /// an absent date has to be carried as some DateTime value.
        /// </summary>
        public System.DateTime EstFinish
        {
            get
            {
                return _objFunctionalSpec.EstFinish;
            }
            set
            {
                _objFunctionalSpec.EstFinish = value;
            }
        }

        public System.DateTime ActFinish
        {
            get
            {
                return _objFunctionalSpec.ActFinish;
            }
            set
            {
                _objFunctionalSpec.ActFinish = value;
            }
        }

        public string Comments
        {
            get
            {
                return _objFunctionalSpec.Comments;
            }
            set
            {
                _objFunctionalSpec.Comments = value;
            }
        }

        /// <summary>
        /// The owner and assignee ids are plain ints that are not checked against any user list
        /// here, and the related OwnerName and AssignedToName are separate properties that do not
        /// change when an id is set.
        /// </summary>
        public int OwnerUserId
        {
            get
            {
                return _objFunctionalSpec.OwnerUserId;
            }
            set
            {
                _objFunctionalSpec.OwnerUserId = value;
            }
        }

        public int AssigneeUserId
        {
            get
            {
                return _objFunctionalSpec.AssigneeUserId;
            }
            set
            {
                _objFunctionalSpec.AssigneeUserId = value;
            }
        }

        public int FolderId
        {
            get
            {
                return _objFunctionalSpec.FolderId;
            }
            set
            {
                _objFunctionalSpec.FolderId = value;
            }
        }

        public System.DateTime EstStart
        {
            get
            {
                return _objFunctionalSpec.EstStart;
            }
            set
            {
                _objFunctionalSpec.EstStart = value;
            }
        }

        public System.DateTime ActStart
        {
            get
            {
                return _objFunctionalSpec.ActStart;
            }
            set
            {
                _objFunctionalSpec.ActStart = value;
            }
        }

        /// <summary>
        /// No bounds are enforced here, so 150 or -5 is accepted and stored as is.
        /// </summary>
        public int PctComplete
        {
            get
            {
                return _objFunctionalSpec.PctComplete;
            }
            set
            {
                _objFunctionalSpec.PctComplete = value;
            }
        }

        /// <summary>
        /// This is its own stored value, not computed from EstHrs and ActHrs: setting EstHrs to 10
        /// and ActHrs to 4 leaves EstHrsRemaining at whatever it already held rather than 6.
        /// </summary>
        public decimal EstHrsRemaining
        {
            get
            {
                return _objFunctionalSpec.EstHrsRemaining;
            }
            set
            {
                _objFunctionalSpec.EstHrsRemaining = value;
            }
        }

        public string AssignedToName
        {
            get
            {
                return _objFunctionalSpec.AssignedToName;
            }
            set
            {
                _objFunctionalSpec.AssignedToName = value;
            }
        }

        /// <summary>
        /// Both the creation and update dates can be set through this wrapper, and nothing here
        /// stamps them automatically when other properties change.
        /// </summary>
        public System.DateTime DateCreated
        {
            get
            {
                return _objFunctionalSpec.DateCreated;
            }
            set
            {
                _objFunctionalSpec.DateCreated = value;
            }
        }

        public System.DateTime DateUpdated
        {
            get
            {
                return _objFunctionalSpec.DateUpdated;
            }
            set
            {
                _objFunctionalSpec.DateUpdated = value;
            }
        }

        public string FolderName
        {
            get
            {
                return _objFunctionalSpec.FolderName;
            }
            set
            {
                _objFunctionalSpec.FolderName = value;
            }
        }

        public int ImportId
        {
            get
            {
                return _objFunctionalSpec.ImportId;
            }
            set
            {
                _objFunctionalSpec.ImportId = value;
            }
        }

        /// <summary>
        /// The counts are plain settable ints that this class never recomputes from related events,
        /// files, notes or tasks; they change only when a caller assigns them.
        /// </summary>
        public int NbrEvents
        {
            get
            {
                return _objFunctionalSpec.NbrEvents;
            }
            set
            {
                _objFunctionalSpec.NbrEvents = value;
            }
        }

        public int NbrFiles
        {
            get
            {
                return _objFunctionalSpec.NbrFiles;
            }
            set
            {
                _objFunctionalSpec.NbrFiles = value;
            }
        }

        public int NbrNotes
        {
            get
            {
                return _objFunctionalSpec.NbrNotes;
            }
            set
            {
                _objFunctionalSpec.NbrNotes = value;
            }
        }

        public int NbrTasks
        {
            get
            {
                return _objFunctionalSpec.NbrTasks;
            }
            set
            {
                _objFunctionalSpec.NbrTasks = value;
            }
        }

        public string NotesDescription
        {
            get
            {
                return _objFunctionalSpec.NotesDescription;
            }
            set
            {
                _objFunctionalSpec.NotesDescription = value;
            }
        }

        public int OriginalId
        {
            get
            {
                return _objFunctionalSpec.OriginalId;
            }
            set
            {
                _objFunctionalSpec.OriginalId = value;
            }
        }

        public string OwnerName
        {
            get
            {
                return _objFunctionalSpec.OwnerName;
            }
            set
            {
                _objFunctionalSpec.OwnerName = value;
            }
        }

        public int ProjId
        {
            get
            {
                return _objFunctionalSpec.ProjId;
            }
            set
            {
                _objFunctionalSpec.ProjId = value;
            }
        }

        public int UpdateUserId
        {
            get
            {
                return _objFunctionalSpec.UpdateUserId;
            }
            set
            {
                _objFunctionalSpec.UpdateUserId = value;
            }
        }

        public string UserName
        {
            get
            {
                return _objFunctionalSpec.UserName;
            }
            set
            {
                _objFunctionalSpec.UserName = value;
            }
        }

        /// <summary>
        /// Being private, this stops code outside the class from making a wrapper with no spec,
        /// which would leave the field null and make every property throw.
        /// </summary>
        private FunctionalSpecForUpdate() { }

        /// <summary>
        /// The argument is stored as given with no null check, and all later reads and writes go to
        /// it.
        /// </summary>
        public FunctionalSpecForUpdate(FunctionalSpec FunctionalSpec)
        {
            _objFunctionalSpec = FunctionalSpec;
        }
    }
}
