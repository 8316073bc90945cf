using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing a Project Release
    /// </summary>
    public class Release : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAssignee, IHasOwner, IHasDateUpdated, IHasDateCreated, IHasUpdateUser, IHasStatusCode, IHasFolder, IHasCreator, IHasTitle, IHasIsActive, IHasNbrProjectPlans, IHasEscalationRule
    {
        /// <summary>gets/sets Auto Number PK</summary>
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>gets/sets Project Releases belongs to this Project</summary>
        [NonAuditable]
        public int ProjectId { get; set; }

        /// <summary>gets/sets FolderId</summary>
        [NonAuditable]
        public int FolderId { get; set; }

        /// <summary>gets/sets Release Id assigned to all requirements, defects, etc that are designed for a particular release</summary>
        [NonAuditable]
        public int ReleaseId { get; set; }

        /// <summary>gets/sets Parent ID; if non-null, this is a subrelease of the Parent ReleaseId</summary>
        [NonAuditable]
        public int? ParentId { get; set; }

        /// <summary>gets/sets FullReleaseName for filter</summary>
        [NonAuditable]
        public string FullReleaseName { get; set; }

        /// <summary>gets/sets FullReleaseNameWithFolder for filter</summary>
        [NonAuditable]
        public string FullReleaseNameWithFolder { get; set; }

        /// <summary>gets/sets Marketing Release, Release, Sub-Release, Major ID, etc</summary>
        public string ReleaseType { get; set; }

        /// <summary>gets/sets ReleaseName</summary>
        public string Title { get; set; }

        /// <summary>gets/sets FolderName</summary>
        public string FolderName { get; set; }

        /// <summary>gets/sets FolderIsActive</summary>
        public bool FolderIsActive { get; set; }

        /// <summary>gets/sets Description of the release</summary>
        public string Description { get; set; }

        /// <summary>gets/sets Person responsible for the task</summary>
        [NonAuditable]
        public int OwnerUserId { get; set; }

        /// <summary>gets/sets Person who completes the task</summary>
        [NonAuditable]
        public int AssigneeUserId { get; set; }

        /// <summary>gets/sets whether the project plan is automatically adjusted to match requirement, defects, and other entities that scheduled them.</summary>
        public bool IsAutoAdjustEstDates { get; set; }

        /// <summary>gets/sets Date/Time row was created</summary>
        [NonAuditable]
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets Date/Time row was updated</summary>
        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets user id that created the release</summary>
        [NonAuditable]
        public int CreateUserId { get; set; }

        /// <summary>gets/sets user id that updated the release</summary>
        [NonAuditable]
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets the status code of this release</summary>
        public string StatusCode { get; set; }

        /// <summary>gets/sets whether this release is currently active</summary>
        public bool IsActive { get; set; }

        /// <summary>gets/sets the EstStartDate shortcut for all Project Plan Task for this release</summary>
        public DateTime? EstStartDate { get; set; }

        /// <summary>gets/sets the EstFinishDate shortcut for all Project Plan Task for this release</summary>
        public DateTime? EstFinishDate { get; set; }

        /// <summary>unused/legacy</summary>
        public int SeqNum { get; set; }

        /// <summary>gets/sets optional identifier FK value to the import source(s) this row was created from</summary>
        [NonAuditable]
        public int ImportId { get; set; }

        /// <summary>gets/sets ReleaseName as defined by the user</summary>
        public string ReleaseName { get; set; }

        /// <summary>gets/sets ParentName as defined by the user</summary>
        public string ParentName { get; set; }

        /// <summary>gets/sets UserName</summary>
        public string UserName { get; set; }

        /// <summary>gets/sets CreatedUserName</summary>
        public string CreatedUserName { get; set; }

        /// <summary>gets/sets a collection of #CustomField values for this release; related to ReleaseSummary Report</summary>
        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>gets/sets the Parent SeqNum; makes a hierarchical report easier</summary>
        [NonAuditable]
        public int? ParentSeqNum { get; set; }

        /// <summary>gets/sets AssignedToName decoded by sp_Release_Get and not stored in the db</summary>
        public string AssignedToName { get; set; }

        /// <summary>gets/sets OwnerName decoded by sp_Release_Get and not stored in the db</summary>
        public string OwnerName { get; set; }

        /// <summary>gets/sets total # notes for this release</summary>
        [NonAuditable]
        public int? NbrNotes { get; set; }

        /// <summary>gets/sets total # files attached to this release</summary>
        [NonAuditable]
        public int? NbrFiles { get; set; }

        /// <summary>gets/sets notes description</summary>
        [NonAuditable]
        public string NotesDescription { get; set; }

        /// <summary>gets/sets total # escalation rules associated with this entity</summary>
        [NonAuditable]
        public int NbrEscalations { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the date/time of the last escalation rule</summary>
        [NonAuditable]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the FK Id of the last escalation rule</summary>
        [NonAuditable]
        public int? LastEscalationRuleId { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the Name of the last escalation rule</summary>
        [NonAuditable]
        public string LastEscalationRule { get; set; }

        /// <summary>gets/sets if we query counts of files for a release, we can save a join to sp_File_GetByEntityCode if we display in the grid NbrFilesNotSecured</summary>
        [NonAuditable]
        public int? NbrFilesNotSecured { get; set; }

        /// <summary>gets/sets the number of ProjectPlan plans under this release</summary>
        [NonAuditable]
        public int NbrProjectPlans { get; set; }

        /// <summary>gets/sets the number of ProjectPlan tasks under this release</summary>
        [NonAuditable]
        public int NbrProjectPlanTasks { get; set; }

        /// <summary>gets/sets the number of Quick Tasks under this release</summary>
        [NonAuditable]
        public int NbrQuickTasks { get; set; }

        /// <summary>gets/sets the number of Requirements under this release</summary>
        [NonAuditable]
        public int NbrRequirements { get; set; }

        /// <summary>gets/sets the number of Test Folders under this release</summary>
        [NonAuditable]
        public int NbrTestSets { get; set; }

        /// <summary>gets/sets the number of Tests (i.e. unit tests) under this release</summary>
        [NonAuditable]
        public int NbrTests { get; set; }

        /// <summary>gets/sets the number of Test Cases under this release</summary>
        [NonAuditable]
        public int NbrTestCases { get; set; }

        /// <summary>gets/sets the number of Defects under this release</summary>
        [NonAuditable]
        public int NbrDefects { get; set; }

        /// <summary>gets/sets the LEFT joined # of test cases linked to at least one requirement</summary>
        [NonAuditable]
        public int NbrLinkedTests { get; set; }

        /// <summary>gets/sets these #projectplantask.actstart; user updatable</summary>
        public DateTime? ActStart { get; set; }

        /// <summary>gets/sets these #projectplantask.actFinish; user updatable</summary>
        public DateTime? ActFinish { get; set; }

        /// <summary>gets/sets these #projectplantask.PctComplete; user updatable</summary>
        public int? PctComplete { get; set; }

        /// <summary>gets/sets these (HrsRemaining/TotEstHrsAll); calc'd field for reporting</summary>
        [NonAuditable]
        public int? ProjectedVariancePct { get; set; }

        /// <summary>gets/sets this (HrsRemaining/TotEstHrsAll) * sumTotEstHrsAll; calc'd field for reporting</summary>
        [NonAuditable]
        public decimal? ProjectedVarianceHrs { get; set; }

        /// <summary>top-level rolled up #projectplan or #projectplantask.estHrs; user updatable</summary>
        public decimal? EstHrs { get; set; }

        /// <summary>top-level rolled up #projectplan or #projectplantask.acthrs; user updatable</summary>
        public decimal? ActHrs { get; set; }

        /// <summary>top-level rolled up #projectplan or #projectplantask.esthrsremaining; user updatable</summary>
        public decimal? EstHrsRemaining { get; set; }

        /// <summary>internal use only; calculated value</summary>
        [NonAuditable]
        public int NbrIterations { get; set; }

        /// <summary>internal use only; calculated value</summary>
        [NonAuditable]
        public int NbrBuilds { get; set; }

        /// <summary>internal use only; unique per com requirement id</summary>
        [NonAuditable]
        public int? LinkNbr { get; set; }

        /// <summary>internal use only; incremented when a requirement tests associations are matched to a test run</summary>
        [NonAuditable]
        public int? TestRunNbr { get; set; }
    }
}
