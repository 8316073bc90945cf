using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using System;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing a single Project.
    /// </summary>
    public class Project : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IDeptSpecificDomainEntity, IHasIsActive
    {
        #region Auto Properties

        /// <summary>gets/sets Auto Number PK</summary>
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>gets/sets Project Name</summary>
        public string ProjName { get; set; }

        /// <summary>gets/sets Department ID</summary>
        [NonAuditable]
        public int DeptId { get; set; }

        /// <summary>gets/sets date/time when row created</summary>
        [NonAuditable]
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets date/time when row last updated</summary>
        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets user ID that last updated row</summary>
        [NonAuditable]
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets UserName of the update request person</summary>
        [NonAuditable]
        public string UserName { get; set; }

        /// <summary>gets/sets Date the project is scheduled to begin</summary>
        [NonAuditable]
        public DateTime? DateBeginScheduled { get; set; }

        /// <summary>gets/sets Date the project actually started</summary>
        [NonAuditable]
        public DateTime? DateBeginActual { get; set; }

        /// <summary>gets/sets Date the project is scheduled to end</summary>
        [NonAuditable]
        public DateTime? DateEndScheduled { get; set; }

        /// <summary>gets/sets Date the project actually ended</summary>
        [NonAuditable]
        public DateTime? DateEndActual { get; set; }

        /// <summary>gets/sets Total Estimated HRs</summary>
        [NonAuditable]
        public decimal EstHrs { get; set; }

        /// <summary>gets/sets Total Actuals HRs</summary>
        [NonAuditable]
        public decimal ActualHrs { get; set; }

        /// <summary>gets/sets Total Estimated Cost</summary>
        [NonAuditable]
        public decimal EstCost { get; set; }

        /// <summary>gets/sets Total Actual Cost</summary>
        [NonAuditable]
        public decimal ActualCost { get; set; }

        /// <summary>gets/sets Auto Calculate Project Status Metrics setting (e.g. Estimated and Actual Hrs)</summary>
        [NonAuditable]
        public bool IsAutoCalc { get; set; }

        /// <summary>gets/sets whether this is currently an active project</summary>
        public bool IsActive { get; set; }

        /// <summary>gets/sets total # notes for this project</summary>
        [NonAuditable]
        public int NbrNotes { get; set; }

        /// <summary>gets/sets total # events for this project</summary>
        [NonAuditable]
        public int NbrEvents { get; set; }

        /// <summary>gets/sets total # files attached to this project</summary>
        [NonAuditable]
        public int NbrFiles { get; set; }
        #endregion
    }
}
