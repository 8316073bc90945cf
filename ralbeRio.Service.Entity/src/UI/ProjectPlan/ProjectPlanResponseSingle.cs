/*
 * Flat response shape for one project plan: identity, owner and status fields first, then display
 * names and attachment counts, then estimated and actual dates, hours and costs. It carries no
 * DataContract attributes, so every public property is serialized under its own name.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.ProjectPlan
{
    public class ProjectPlanResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IHasDateCreated, IHasDateUpdated, IRelatedTo<ZALNETIA.Common.Domain.ProjectPlan>, ILinkedItemId
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int DeptId { get; set; }
        public string ProjPlanName { get; set; }
        public string StatusCode { get; set; }
        public int OwnerUserId { get; set; }
        public int? AssigneeUserId { get; set; }
        /// <summary>
        /// A nullable byte, so the actual percent holds null or 0 to 255, while EstPctComplete
        /// below is a nullable int with no range set by its type.
        /// </summary>
        public byte? ActPctComplete { get; set; }
        public int? ImportId { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public int UpdateUserId { get; set; }
        public bool IsActive { get; set; }
        public DateTime? DateBurndownStart { get; set; }
        public DateTime? DateBurndownEnd { get; set; }
        public bool IsAutoAdjustBurndown { get; set; }

        /// <summary>
        /// Strings and nullable counts, so a missing name or count comes through as null rather
        /// than 0.
        /// </summary>
        public string OwnerName { get; set; }
        public string AssignedToName { get; set; }
        public int? NbrFiles { get; set; }
        public int? NbrNotes { get; set; }
        public int? NbrEvents { get; set; }

        public int? EstPctComplete { get; set; }
        public DateTime? DateEstStart { get; set; }
        public DateTime? DateEstFinish { get; set; }
        public DateTime? DateActStart { get; set; }
        public DateTime? DateActFinish { get; set; }
        /// <summary>
        /// Hour and cost figures are non-nullable decimals, so an unset one reads as 0 rather than
        /// null.
        /// </summary>
        public decimal EstHrs { get; set; }
        public string NotesDescription { get; set; }
        public decimal ActHrs { get; set; }
        public decimal EstHrsRemaining { get; set; }
        public decimal EstCostInternal { get; set; }
        public decimal ActCostInternal { get; set; }
        public decimal EstCostExternal { get; set; }
        public decimal ActCostExternal { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Nullable, so a plan with no linked item set carries null here.
        /// </summary>
        public int? LinkedItemId { get; set; }
    }
}
