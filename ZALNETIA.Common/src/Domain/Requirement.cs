/*
 * Holds one requirement record of a project: its text, status, planning figures, people, folder,
 * escalation state, and counters of attached and linked items. The class only carries values and
 * has no logic, so every rule about these fields lives in the code that fills and reads it. Its
 * long interface list lets shared code treat it generically by id, project, status, folder, owner,
 * assignee and similar traits. The NonAuditable attribute tags the properties that code reading
 * that marker can handle apart from the untagged ones. Its change rows are kept as
 * RequirementsHistory.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class Requirement : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAssignee, IHasOwner, IHasCreator, IHasDateUpdated
    , IHasDateCreated, IHasDateOpened, IHasUpdateUser, IHasActionId, IHasPlanning, IHasStatusCode, IHasFolder, IHasTitle, IHasEscalationRule, IHasIsActive
    {
        [NonAuditable]
        public int Id { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        public string Title { get; set; }

        public string StatusCode { get; set; }

        public string Keywords { get; set; }

        public string Grouping { get; set; }

        public string SubGrouping { get; set; }

        public string Description { get; set; }

        public string BusinessRule { get; set; }

        /// <summary>
        /// Planning hours are decimals and the planning dates are non-nullable, so a requirement
        /// that was never planned still reports 0 hours and default(DateTime) rather than null.
        /// </summary>
        public decimal EstHrs { get; set; }

        public DateTime EstStart { get; set; }

        public DateTime EstFinish { get; set; }

        public decimal ActHrs { get; set; }

        public DateTime ActStart { get; set; }

        public DateTime ActFinish { get; set; }

        public string Comments { get; set; }

        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        [NonAuditable]
        public DateTime DateCreated { get; set; }

        [NonAuditable]
        public DateTime DateOpened { get; set; }

        [NonAuditable]
        public int UpdateUserId { get; set; }

        [NonAuditable]
        public int OriginalId { get; set; }

        [NonAuditable]
        public int ImportId { get; set; }

        [NonAuditable]
        public int OwnerUserId { get; set; }

        [NonAuditable]
        public int AssigneeUserId { get; set; }

        [NonAuditable]
        public int FolderId { get; set; }

        /// <summary>
        /// PctComplete is a plain int, and nothing here keeps it between 0 and 100 or in step with
        /// ActHrs and EstHrsRemaining.
        /// </summary>
        public int PctComplete { get; set; }

        public decimal EstHrsRemaining { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        public string OwnerName { get; set; }

        public string AssignedToName { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        [NonAuditable]
        public int NbrFiles { get; set; }

        [NonAuditable]
        public int NbrNotes { get; set; }

        [NonAuditable]
        public int NbrEvents { get; set; }

        [NonAuditable]
        public int NbrTasks { get; set; }

        public string FolderName { get; set; }

        public bool FolderIsActive { get; set; }

        public string OpenedByName { get; set; }

        public string OpenedByEmail { get; set; }

        public string OpenedByCompany { get; set; }

        [NonAuditable]
        public int NbrFilesNotSecured { get; set; }

        [NonAuditable]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// Unlike the other dates, the last-escalation date and rule id are nullable, so they can
        /// hold null, which is distinct from any real value, while the other dates fall back to
        /// default(DateTime).
        /// </summary>
        [NonAuditable]
        public DateTime? DateLastEscalated { get; set; }

        [NonAuditable]
        public int? LastEscalationRuleId { get; set; }

        [NonAuditable]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// Both this class and RequirementsHistory expose a Guid ActionId through IHasActionId.
        /// </summary>
        [NonAuditable]
        public Guid ActionId { get; set; }

        [NonAuditable]
        public string IntegrationKeys { get; set; }

        [NonAuditable]
        public string SynchedIds { get; set; }

        public bool IsActive { get; set; }
        
        /// <summary>
        /// The link counters carry no NonAuditable tag, unlike the file, note and event counters
        /// above, and each reads 0 unless set.
        /// </summary>
        public int NbrLinkedProjectTasks { get; set; }
        
        public int NbrLinkedTestConfigurations { get; set; }
        
        public int NbrLinkedContacts { get; set; }
        
        public int NbrLinkedBugs { get; set; }
        
        public int NbrLinkedReleases { get; set; }
        
        public int NbrLinkedFunctionalSpecs { get; set; }
        
        public int NbrLinkedTestSets { get; set; }
        
        public int NbrLinkedTests { get; set; }

        /// <summary>
        /// CustomFields stays null until it is assigned, so readers must allow for a missing
        /// sequence as well as an empty one.
        /// </summary>
        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
