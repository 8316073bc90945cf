/*
 * Holds one release record as plain fields behind get/set properties and inherits from Custom.
 * Each property reads and writes only its own field, with no validation or cross-field logic.
 * Related values such as ParentId and ParentName, or EstStartDate and EstStart, are therefore
 * never kept in step here. The NotUpdatableField and DateDefaultToDbNull attributes are metadata
 * for code that inspects them and change nothing about how these properties behave.
 */
using System;

namespace zenriVia.Application.DataObjects
{
	public class Release : Custom
	{
		/// <summary>
		/// The constructor sets nothing, so fields start at their type defaults: ints and decimals
		/// at 0, strings at null and DateTimes at DateTime.MinValue.
		/// </summary>
		private int m_intId;
		private int m_intProjId;
		private int m_intFolderId;
		private int m_intReleaseId;
		private string m_strFullReleaseName;
		private string m_strReleaseName;
		private int m_intParentId;
		private string m_strParentName;
		private string m_strReleaseType;
		private string m_strTitle;
		private string m_strDescription;
		private int m_intOwnerUserId;
		private int m_intAssigneeUserId;
		private string m_strIsAutoAdjustEstDates;
		private DateTime m_dteDateCreated;
		private DateTime m_dteDateUpdated;
		private int m_intCreateUserId;
		private int m_intUpdateUserId;
		private string m_strStatusCode;
		private int m_intSeqNum;
		private int m_intParentSeqNum;
		private string m_strIsActive;
		/// <summary>
		/// Separate from m_dteEstStart below. The two pairs of estimated dates are stored
		/// independently, and writing one never changes the other.
		/// </summary>
		private DateTime m_dteEstStartDate;
		private DateTime m_dteEstFinishDate;
		private string m_strFolderName;
		private string m_strAssignedToName;
		private string m_strOwnerName;
		private string m_strUserName;
		private int m_intNbrNotes;
		private int m_intNbrFiles;
		private string m_strNotesDescription;
		private int m_intNbrEscalations;
		private DateTime m_dteDateLastEscalated;
		private int m_intLastEscalationRuleId;
		private string m_strLastEscalationRule;
		private int m_intNbrFilesNotSecured;
		private int m_intNbrProjectPlans;
		private int m_intNbrProjectPlanTasks;
		private int m_intNbrQuickTasks;
		private int m_intNbrRequirements;
		private int m_intNbrTestSets;
		private int m_intNbrTests;
		private int m_intNbrTestCases;
		private int m_intNbrDefects;
		private DateTime m_dteEstStart;
		private DateTime m_dteEstFinish;
		private DateTime m_dteActStart;
		private DateTime m_dteActFinish;
		private int m_intPctComplete;
		private decimal m_decProjectedVarianceHrs;
		private int m_intProjectedVariancePct;
		private decimal m_decEstHrs;
		private decimal m_decActHrs;
		private decimal m_decEstHrsRemaining;
		private int m_intNbrIterations;
		private int m_intNbrBuilds;

		/// <summary>
		/// Leaves every field at its default, so a new Release has Id 0, null names and
		/// DateTime.MinValue dates until a caller fills it in.
		/// </summary>
		public Release() { }

		/// <summary>
		/// The NotUpdatableField marker does not block the setter; any caller can still assign Id,
		/// and only code that reads the attribute can treat it differently.
		/// </summary>
		[NotUpdatableField()]
		public int Id
		{
			get { return m_intId; }
			set { m_intId = value; }
		}
		
		[NotUpdatableField()]
		public int ProjId
		{
			get { return m_intProjId; }
			set { m_intProjId = value; }
		}
		
		public int FolderId
		{
			get { return m_intFolderId; }
			set { m_intFolderId = value; }
		}
		
		/// <summary>
		/// Distinct from Id and kept in its own field; nothing here relates the two values.
		/// </summary>
		public int ReleaseId
		{
			get { return m_intReleaseId; }
			set { m_intReleaseId = value; }
		}
		
		[NotUpdatableField()]
		public string FullReleaseName
		{
			get { return m_strFullReleaseName; }
			set { m_strFullReleaseName = value; }
		}
		
		[NotUpdatableField()]
		public string ReleaseName
		{
			get { return m_strReleaseName; }
			set { m_strReleaseName = value; }
		}
		
		/// <summary>
		/// ParentId is writable, while ParentName and ParentSeqNum are marked NotUpdatableField.
		/// Changing ParentId does not clear or refresh either of them.
		/// </summary>
		public int ParentId
		{
			get { return m_intParentId; }
			set { m_intParentId = value; }
		}
		
		[NotUpdatableField()]
		public string ParentName
		{
			get { return m_strParentName; }
			set { m_strParentName = value; }
		}
		
		public string ReleaseType
		{
			get { return m_strReleaseType; }
			set { m_strReleaseType = value; }
		}
		
		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}
		
		public string Description
		{
			get { return m_strDescription; }
			set { m_strDescription = value; }
		}
		
		public int OwnerUserId
		{
			get { return m_intOwnerUserId; }
			set { m_intOwnerUserId = value; }
		}
		
		public int AssigneeUserId
		{
			get { return m_intAssigneeUserId; }
			set { m_intAssigneeUserId = value; }
		}
		
		/// <summary>
		/// A string flag rather than a bool. The class does not act on it, so the estimated dates
		/// are not adjusted when it is set.
		/// </summary>
		public string IsAutoAdjustEstDates
		{
			get { return m_strIsAutoAdjustEstDates; }
			set { m_strIsAutoAdjustEstDates = value; }
		}
		
		[NotUpdatableField()]
		public DateTime DateCreated
		{
			get { return m_dteDateCreated; }
			set { m_dteDateCreated = value; }
		}
		
		[NotUpdatableField()]
		public DateTime DateUpdated
		{
			get { return m_dteDateUpdated; }
			set { m_dteDateUpdated = value; }
		}
		
		[NotUpdatableField()]
		public int CreateUserId
		{
			get { return m_intCreateUserId; }
			set { m_intCreateUserId = value; }
		}
		
		[NotUpdatableField()]
		public int UpdateUserId
		{
			get { return m_intUpdateUserId; }
			set { m_intUpdateUserId = value; }
		}
		
		public string StatusCode
		{
			get { return m_strStatusCode; }
			set { m_strStatusCode = value; }
		}
		
		/// <summary>
		/// Any int, including duplicates or negatives, is accepted; nothing here orders releases by
		/// it.
		/// </summary>
		public int SeqNum
		{
			get { return m_intSeqNum; }
			set { m_intSeqNum = value; }
		}

        [NotUpdatableField()]
        public int ParentSeqNum
		{
			get { return m_intParentSeqNum; }
			set { m_intParentSeqNum = value; }
		}
		
		public string IsActive
		{
			get { return m_strIsActive; }
			set { m_strIsActive = value; }
		}

        /// <summary>
        /// An unset value is DateTime.MinValue because DateTime is a value type. The
        /// DateDefaultToDbNull marker tags this property, but the getter still returns that default
        /// unchanged.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime EstStartDate
		{
			get { return m_dteEstStartDate; }
			set { m_dteEstStartDate = value; }
		}

        /// <summary>
        /// Same as EstStartDate; nothing here checks that the finish date comes after the start.
        /// </summary>
        [DateDefaultToDbNull()]
        public DateTime EstFinishDate
		{
			get { return m_dteEstFinishDate; }
			set { m_dteEstFinishDate = value; }
		}

        /// <summary>
        /// From FolderName to the end of the class, every property carries NotUpdatableField. These
        /// hold names, counts, escalation details and rolled-up figures, each a plain stored value
        /// that the class never recomputes.
        /// </summary>
        [NotUpdatableField()]
        public string FolderName
		{
			get { return m_strFolderName; }
			set { m_strFolderName = value; }
		}

        [NotUpdatableField()]
        public string AssignedToName
		{
			get { return m_strAssignedToName; }
			set { m_strAssignedToName = value; }
		}

        [NotUpdatableField()]
        public string OwnerName
		{
			get { return m_strOwnerName; }
			set { m_strOwnerName = value; }
		}

        [NotUpdatableField()]
        public string UserName
		{
			get { return m_strUserName; }
			set { m_strUserName = value; }
		}

        [NotUpdatableField()]
        public int NbrNotes
		{
			get { return m_intNbrNotes; }
			set { m_intNbrNotes = value; }
		}

        [NotUpdatableField()]
        public int NbrFiles
		{
			get { return m_intNbrFiles; }
			set { m_intNbrFiles = value; }
		}

        [NotUpdatableField()]
        public string NotesDescription
		{
			get { return m_strNotesDescription; }
			set { m_strNotesDescription = value; }
		}

        [NotUpdatableField()]
        public int NbrEscalations
		{
			get { return m_intNbrEscalations; }
			set { m_intNbrEscalations = value; }
		}

        /// <summary>
        /// Defaults to DateTime.MinValue when no escalation has been stored, and unlike
        /// EstStartDate it has no DateDefaultToDbNull marker.
        /// </summary>
        [NotUpdatableField()]
        public DateTime DateLastEscalated
		{
			get { return m_dteDateLastEscalated; }
			set { m_dteDateLastEscalated = value; }
		}

        [NotUpdatableField()]
        public int LastEscalationRuleId
		{
			get { return m_intLastEscalationRuleId; }
			set { m_intLastEscalationRuleId = value; }
		}

        [NotUpdatableField()]
        public string LastEscalationRule
		{
			get { return m_strLastEscalationRule; }
			set { m_strLastEscalationRule = value; }
		}

        [NotUpdatableField()]
        public int NbrFilesNotSecured
		{
			get { return m_intNbrFilesNotSecured; }
			set { m_intNbrFilesNotSecured = value; }
		}

        [NotUpdatableField()]
        public int NbrProjectPlans
		{
			get { return m_intNbrProjectPlans; }
			set { m_intNbrProjectPlans = value; }
		}

        [NotUpdatableField()]
        public int NbrProjectPlanTasks
		{
			get { return m_intNbrProjectPlanTasks; }
			set { m_intNbrProjectPlanTasks = value; }
		}

        [NotUpdatableField()]
        public int NbrQuickTasks
		{
			get { return m_intNbrQuickTasks; }
			set { m_intNbrQuickTasks = value; }
		}

        [NotUpdatableField()]
        public int NbrRequirements
		{
			get { return m_intNbrRequirements; }
			set { m_intNbrRequirements = value; }
		}

        [NotUpdatableField()]
        public int NbrTestSets
		{
			get { return m_intNbrTestSets; }
			set { m_intNbrTestSets = value; }
		}

        [NotUpdatableField()]
        public int NbrTests
		{
			get { return m_intNbrTests; }
			set { m_intNbrTests = value; }
		}

        [NotUpdatableField()]
        public int NbrTestCases
		{
			get { return m_intNbrTestCases; }
			set { m_intNbrTestCases = value; }
		}

        [NotUpdatableField()]
        public int NbrDefects
		{
			get { return m_intNbrDefects; }
			set { m_intNbrDefects = value; }
		}

        [NotUpdatableField()]
        public DateTime EstStart
		{
			get { return m_dteEstStart; }
			set { m_dteEstStart = value; }
		}

        [NotUpdatableField()]
        public DateTime EstFinish
		{
			get { return m_dteEstFinish; }
			set { m_dteEstFinish = value; }
		}

        [NotUpdatableField()]
        public DateTime ActStart
		{
			get { return m_dteActStart; }
			set { m_dteActStart = value; }
		}

        [NotUpdatableField()]
        public DateTime ActFinish
		{
			get { return m_dteActFinish; }
			set { m_dteActFinish = value; }
		}

        /// <summary>
        /// Stored as an int with no range check and not derived from EstHrs or ActHrs, so a value
        /// outside 0–100 is kept as given.
        /// </summary>
        [NotUpdatableField()]
        public int PctComplete
		{
			get { return m_intPctComplete; }
			set { m_intPctComplete = value; }
		}

        /// <summary>
        /// Not calculated from the hour fields. This and ProjectedVariancePct hold whatever was
        /// last assigned, so they can disagree with EstHrs, ActHrs and EstHrsRemaining.
        /// </summary>
        [NotUpdatableField()]
        public decimal ProjectedVarianceHrs
		{
			get { return m_decProjectedVarianceHrs; }
			set { m_decProjectedVarianceHrs = value; }
		}

        [NotUpdatableField()]
        public int ProjectedVariancePct
		{
			get { return m_intProjectedVariancePct; }
			set { m_intProjectedVariancePct = value; }
		}

        [NotUpdatableField()]
        public decimal EstHrs
		{
			get { return m_decEstHrs; }
			set { m_decEstHrs = value; }
		}

        [NotUpdatableField()]
        public decimal ActHrs
		{
			get { return m_decActHrs; }
			set { m_decActHrs = value; }
		}

        [NotUpdatableField()]
        public decimal EstHrsRemaining
		{
			get { return m_decEstHrsRemaining; }
			set { m_decEstHrsRemaining = value; }
		}

        [NotUpdatableField()]
        public int NbrIterations
		{
			get { return m_intNbrIterations; }
			set { m_intNbrIterations = value; }
		}

        [NotUpdatableField()]
        public int NbrBuilds
		{
			get { return m_intNbrBuilds; }
			set { m_intNbrBuilds = value; }
		}
	}
}
