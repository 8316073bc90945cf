/*
 * Holds one functional spec as a plain record that derives from Custom, with paired private fields
 * and public properties and no logic beyond storing values. Every string setter turns null into an
 * empty string, and the constructor starts those same strings empty, so no string property returns
 * null. Numeric and date properties store whatever they are given, with no checks or derived
 * values. Attributes on some properties mark them as excluded from updates or as dates needing
 * special handling; what that means is up to the code that reads them.
 */
using Microsoft.VisualBasic;
using System;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// Data record for one functional spec. The constructor and every string setter turn null into
    /// an empty string, so string properties never return null.
    /// </summary>
    public class FunctionalSpec : Custom
    {
        #region Constructor

        /// <summary>
        /// The string fields start empty rather than null. This matches what the setters store, so
        /// a freshly built spec reads the same as one given null values.
        /// </summary>
        public FunctionalSpec() : base()
        {
            // The base constructor runs before these lines. The fields are set directly, not
            // through the setters, so a new string property needs both a line here and the
            // null-to-empty setter to keep the no-null rule.
            _Title = string.Empty;
            _StatusCode = string.Empty;
            _Keywords = string.Empty;
            _Grouping = string.Empty;
            _SubGrouping = string.Empty;
            _Description = string.Empty;
            _BusinessRule = string.Empty;
            _Comments = string.Empty;
            _AssignedToName = string.Empty;
            _FolderName = string.Empty;
            _NotesDescription = string.Empty;
            _OwnerName = string.Empty;
            _UserName = string.Empty;
        }

        #endregion

        #region Fields, Properties, and Methods

        /// <summary>
        /// The attribute marks this key as excluded from updates. Code that reads attributes picks
        /// the field out by that marker, not by its name.
        /// </summary>
        private int _FunctSpecId;
        /// <summary>
        /// The marker sits on the property, not on the private field, so code that finds it must
        /// look at properties; the value is 0 until assigned.
        /// </summary>
        [NotUpdatableField()]
        public int FunctSpecId
        {
            get
            {
                return _FunctSpecId;
            }
            set
            {
                _FunctSpecId = value;
            }
        }


        /// <summary>
        /// Like every string field here, this is set to empty by the constructor and never left
        /// null afterwards.
        /// </summary>
        private string _Title;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                // Interaction.IIf evaluates both branches before choosing one. That is harmless
                // here because both are plain values, but a branch with side effects would always
                // run. A null value is stored as an empty string.
                _Title = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _StatusCode;
        public string StatusCode
        {
            get
            {
                return _StatusCode;
            }
            set
            {
                // IIf returns object, so Convert.ToString turns the chosen branch back into a
                // string; for example null is stored as "" and "  A " is stored unchanged, with no
                // trimming.
                _StatusCode = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _Keywords;
        public string Keywords
        {
            get
            {
                return _Keywords;
            }
            set
            {
                // Same null-to-empty rule as Title; an empty string and a null input end up stored
                // the same way.
                _Keywords = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _Grouping;
        public string Grouping
        {
            get
            {
                return _Grouping;
            }
            set
            {
                // Grouping and SubGrouping are stored separately; nothing here checks that they
                // fit together.
                _Grouping = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _SubGrouping;
        public string SubGrouping
        {
            get
            {
                return _SubGrouping;
            }
            set
            {
                // A null SubGrouping is stored as "", even when Grouping is set.
                _SubGrouping = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _Description;
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // No length limit is applied, so any string length is kept as given.
                _Description = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private string _BusinessRule;
        public string BusinessRule
        {
            get
            {
                return _BusinessRule;
            }
            set
            {
                _BusinessRule = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        /// <summary>
        /// Decimal hours keep fractional amounts exact. For example, 1.25 plus 0.5 is exactly 1.75.
        /// </summary>
        private decimal _EstHrs;
        /// <summary>
        /// Negative hours are accepted; nothing here rejects them.
        /// </summary>
        public decimal EstHrs
        {
            get
            {
                return _EstHrs;
            }
            set
            {
                _EstHrs = value;
            }
        }


        /// <summary>
        /// Actual hours are not compared with the estimate; ActHrs 12 against EstHrs 8 is stored as
        /// is.
        /// </summary>
        private decimal _ActHrs;
        public decimal ActHrs
        {
            get
            {
                return _ActHrs;
            }
            set
            {
                _ActHrs = value;
            }
        }


        /// <summary>
        /// A DateTime cannot hold null. An unset date stays at DateTime.MinValue, and the attribute
        /// is what flags it for special handling.
        /// </summary>
        private DateTime _EstFinish;
        /// <summary>
        /// No order against EstStart is enforced, so a finish earlier than the start is stored
        /// unchanged.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime EstFinish
        {
            get
            {
                return _EstFinish;
            }
            set
            {
                _EstFinish = value;
            }
        }


        /// <summary>
        /// Left at DateTime.MinValue until set, like the other marked schedule dates.
        /// </summary>
        private DateTime _ActFinish;
        [DateDefaultToDbNull()]
        public DateTime ActFinish
        {
            get
            {
                return _ActFinish;
            }
            set
            {
                _ActFinish = value;
            }
        }


        private string _Comments;
        public string Comments
        {
            get
            {
                return _Comments;
            }
            set
            {
                _Comments = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        /// <summary>
        /// User ids default to 0 and stay 0 until assigned; 0 is not treated specially here.
        /// </summary>
        private int _OwnerUserId;
        public int OwnerUserId
        {
            get
            {
                return _OwnerUserId;
            }
            set
            {
                _OwnerUserId = value;
            }
        }


        /// <summary>
        /// OwnerUserId and AssigneeUserId are independent, and setting one does not change
        /// AssignedToName or OwnerName.
        /// </summary>
        private int _AssigneeUserId;
        public int AssigneeUserId
        {
            get
            {
                return _AssigneeUserId;
            }
            set
            {
                _AssigneeUserId = value;
            }
        }


        /// <summary>
        /// Setting FolderId does not update FolderName; the two are held separately.
        /// </summary>
        private int _FolderId;
        public int FolderId
        {
            get
            {
                return _FolderId;
            }
            set
            {
                _FolderId = value;
            }
        }


        private DateTime _EstStart;
        /// <summary>
        /// EstStart carries the same date marker as the finish dates, so an unset start is flagged
        /// in the same way.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime EstStart
        {
            get
            {
                return _EstStart;
            }
            set
            {
                _EstStart = value;
            }
        }


        private DateTime _ActStart;
        /// <summary>
        /// ActStart has no check against EstStart or ActFinish.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime ActStart
        {
            get
            {
                return _ActStart;
            }
            set
            {
                _ActStart = value;
            }
        }


        /// <summary>
        /// No range check is done, so values outside 0 to 100 are stored as given.
        /// </summary>
        private int _PctComplete;
        public int PctComplete
        {
            get
            {
                return _PctComplete;
            }
            set
            {
                // For example, 150 or -5 is stored and returned unchanged.
                _PctComplete = value;
            }
        }


        /// <summary>
        /// Not derived from the other hour fields; with EstHrs 10 and ActHrs 4 this stays whatever
        /// was last assigned, not 6.
        /// </summary>
        private decimal _EstHrsRemaining;
        public decimal EstHrsRemaining
        {
            get
            {
                return _EstHrsRemaining;
            }
            set
            {
                _EstHrsRemaining = value;
            }
        }


        /// <summary>
        /// This and the following marked fields are carried for display or bookkeeping. The
        /// attribute keeps them out of updates, even though they have public setters.
        /// </summary>
        private string _AssignedToName;
        [NotUpdatableField()]
        public string AssignedToName
        {
            get
            {
                return _AssignedToName;
            }
            set
            {
                // Marked not updatable but still null-safe, so it can be filled from reads without
                // risk of null.
                _AssignedToName = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private DateTime _DateCreated;
        /// <summary>
        /// Unlike the four schedule dates, this has no DateDefaultToDbNull marker, so an unset
        /// value stays DateTime.MinValue with no flag.
        /// </summary>
        [NotUpdatableField()]
        public DateTime DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                _DateCreated = value;
            }
        }


        private DateTime _DateUpdated;
        /// <summary>
        /// Nothing in this class sets this on change; it holds only what a caller assigns.
        /// </summary>
        [NotUpdatableField()]
        public DateTime DateUpdated
        {
            get
            {
                return _DateUpdated;
            }
            set
            {
                _DateUpdated = value;
            }
        }


        private string _FolderName;
        [NotUpdatableField()]
        public string FolderName
        {
            get
            {
                return _FolderName;
            }
            set
            {
                // Like AssignedToName, this name is kept apart from its id and is never looked up
                // here.
                _FolderName = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        /// <summary>
        /// This is a second id alongside FunctSpecId. Both are marked as not updatable.
        /// </summary>
        private int _FunctionalSpecId;
        /// <summary>
        /// It defaults to 0 and is not kept equal to FunctSpecId; the two can hold different
        /// values.
        /// </summary>
        [NotUpdatableField()]
        public int FunctionalSpecId
        {
            get
            {
                return _FunctionalSpecId;
            }
            set
            {
                _FunctionalSpecId = value;
            }
        }


        private int _ImportId;
        /// <summary>
        /// Defaults to 0; no meaning is given to 0 in this class.
        /// </summary>
        [NotUpdatableField()]
        public int ImportId
        {
            get
            {
                return _ImportId;
            }
            set
            {
                _ImportId = value;
            }
        }


        private int _NbrEvents;
        /// <summary>
        /// The counts here and below are stored as given; nothing in this class computes them from
        /// related items.
        /// </summary>
        [NotUpdatableField()]
        public int NbrEvents
        {
            get
            {
                return _NbrEvents;
            }
            set
            {
                _NbrEvents = value;
            }
        }


        private int _NbrFiles;
        /// <summary>
        /// A negative count would be accepted, since the setter has no check.
        /// </summary>
        [NotUpdatableField()]
        public int NbrFiles
        {
            get
            {
                return _NbrFiles;
            }
            set
            {
                _NbrFiles = value;
            }
        }


        private int _NbrNotes;
        [NotUpdatableField()]
        public int NbrNotes
        {
            get
            {
                return _NbrNotes;
            }
            set
            {
                _NbrNotes = value;
            }
        }


        private int _NbrTasks;
        /// <summary>
        /// Setting this does not change PctComplete or any hour field.
        /// </summary>
        [NotUpdatableField()]
        public int NbrTasks
        {
            get
            {
                return _NbrTasks;
            }
            set
            {
                _NbrTasks = value;
            }
        }


        private string _NotesDescription;
        [NotUpdatableField()]
        public string NotesDescription
        {
            get
            {
                return _NotesDescription;
            }
            set
            {
                // Kept separate from Comments and Description, and null is stored as "".
                _NotesDescription = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        /// <summary>
        /// This field has no marker, unlike the other ids, so it is included in updates.
        /// </summary>
        private int _OriginalId;
        public int OriginalId
        {
            get
            {
                return _OriginalId;
            }
            set
            {
                // Defaults to 0 like the other ids, so 0 is written in updates when it is never
                // set.
                _OriginalId = value;
            }
        }


        private string _OwnerName;
        [NotUpdatableField()]
        public string OwnerName
        {
            get
            {
                return _OwnerName;
            }
            set
            {
                _OwnerName = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }


        private int _ProjId;
        /// <summary>
        /// A value set here is held in memory, but the marker excludes it from updates.
        /// </summary>
        [NotUpdatableField()]
        public int ProjId
        {
            get
            {
                return _ProjId;
            }
            set
            {
                _ProjId = value;
            }
        }


        private int _UpdateUserId;
        /// <summary>
        /// Not filled in automatically; it is whatever the caller assigns, and 0 by default.
        /// </summary>
        [NotUpdatableField()]
        public int UpdateUserId
        {
            get
            {
                return _UpdateUserId;
            }
            set
            {
                _UpdateUserId = value;
            }
        }


        private string _UserName;
        [NotUpdatableField()]
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                // The last of the thirteen null-to-empty strings, matching the thirteen
                // assignments in the constructor.
                _UserName = Convert.ToString(Interaction.IIf(value == null, string.Empty, value));
            }
        }

        #endregion
    }
}
