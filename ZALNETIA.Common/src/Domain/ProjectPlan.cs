using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using System;
using System.Linq;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Represents project plan phases/milestones
    /// </summary>
    public class ProjectPlan : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IDeptSpecificDomainEntity, IHasStatusCode, IHasOwner, IProjectSpecificDomainEntity
    {
        /// <summary>gets/sets PK id</summary>
        public int Id { get; set; }

        /// <summary>gets/sets project ID FK</summary>
        public int ProjectId { get; set; }

        /// <summary>gets/sets value of DeptId for the row</summary>
        public int DeptId { get; set; }

        /// <summary>gets/sets name of the PROJECT PLAN</summary>
        public string ProjPlanName { get; set; }

        /// <summary>gets/sets FK status id to lookup #entities.code</summary>
        public string StatusCode { get; set; }

        /// <summary>gets/sets FK to #users</summary>
        public int OwnerUserId { get; set; }
        /// <summary>gets/sets FK to #users</summary>
        public int? AssigneeUserId { get; set; }

        /// <summary>gets/sets actual percent complete - percent of work done</summary>
        public byte? ActPctComplete { get; set; }

        /// <summary>gets/sets optional identifier FK value to the import source this row was created from</summary>
        public int? ImportId { get; set; }

        /// <summary>gets/sets date/time when row created</summary>
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets date/time when row last updated</summary>
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets user ID that last updated row</summary>
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets whether this Project Plan branch is currently an active skeleton branch</summary>
        public bool IsActive { get; set; }

        /// <summary>gets/sets start Date for Burndown window</summary>
        public DateTime? DateBurndownStart { get; set; }

        /// <summary>gets/sets end Date for Burndown window</summary>
        public DateTime? DateBurndownEnd { get; set; }

        /// <summary>gets/sets whether to allow Burndown window start and end dates to auto adjust based on first WP and last WP start/end dates</summary>
        public bool IsAutoAdjustBurndown { get; set; }

        /// <summary>gets/sets OwnerName of the owner of the project plan</summary>
        public string OwnerName { get; set; }

        /// <summary>gets/sets AssignedToName of the team member assigned the project plan</summary>
        public string AssignedToName { get; set; }

        /// <summary>gets/sets total # files attached to this project plan</summary>
        public int? NbrFiles { get; set; }

        /// <summary>gets/sets total # notes for this project plan</summary>
        public int? NbrNotes { get; set; }

        /// <summary>gets/sets total # events for this project plan</summary>
        public int? NbrEvents { get; set; }

        /// <summary>gets/sets estimated percent of work done</summary>
        public int? EstPctComplete { get; set; }

        /// <summary>gets/sets estimated date/time of start</summary>
        public DateTime? DateEstStart { get; set; }

        /// <summary>gets/sets estimated date/time of finish</summary>
        public DateTime? DateEstFinish { get; set; }

        /// <summary>gets/sets actual date/time of start</summary>
        public DateTime? DateActStart { get; set; }

        /// <summary>gets/sets actual date/time of finish</summary>
        public DateTime? DateActFinish { get; set; }

        /// <summary>gets/sets estimated hours</summary>
        public decimal EstHrs { get; set; }

        /// <summary>gets/sets notes description</summary>
        [NonAuditable]
        public string NotesDescription { get; set; }

        /// <summary>gets/sets actual hours</summary>
        public decimal ActHrs { get; set; }

        /// <summary>gets/sets estimated hours remaining</summary>
        public decimal EstHrsRemaining { get; set; }

        /// <summary>gets/sets estimated cost of internal resources</summary>
        public decimal EstCostInternal { get; set; }

        /// <summary>gets/sets actual cost of internal resources</summary>
        public decimal ActCostInternal { get; set; }

        /// <summary>gets/sets estimated cost of external resources</summary>
        public decimal EstCostExternal { get; set; }

        /// <summary>gets/sets actual cost of external resources</summary>
        public decimal ActCostExternal { get; set; }

        /// <summary>gets/sets UserName of the person updating the row</summary>
        public string UserName { get; set; }
    }
}
