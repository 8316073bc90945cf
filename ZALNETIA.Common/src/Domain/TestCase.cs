/*
 * Holds one test case of a project. It carries steps and expected and actual results as text,
 * optional links to a functional spec and a defect, and the same planning figures as Requirement
 * through IHasPlanning. It also holds people, folder, counters and escalation state. It carries
 * data only and has no logic.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestCase : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAssignee 
    , IHasDateCreated, IHasDateUpdated, IHasFolder, IHasPlanning, IHasOwner, IHasStatusCode, IHasTitle, IHasUpdateUser, IHasEscalationRule
    {
        /// <summary>
        /// Only Id, FolderId, NotesDescription and CustomFields carry NonAuditable here. Dates,
        /// user ids and counters are therefore untagged, unlike in Requirement and Test.
        /// </summary>
        [NonAuditable]
        public int Id { get; set; }

        public int ProjectId { get; set; }
        
        public string Title { get; set; }
    
        public string StatusCode { get; set; }
    
        /// <summary>
        /// The spec link is a nullable id, with its title kept separately in FunctSpecTitle, and
        /// neither is derived from the other.
        /// </summary>
        public int? FunctSpecId { get; set; }
       
        public string Grouping { get; set; }
    
        public string SubGrouping { get; set; }
    
        public string Keywords { get; set; }
    
        /// <summary>
        /// Steps and ExpectedResults are single strings, not the step objects that Test holds.
        /// </summary>
        public string Steps { get; set; }
    
        public string ExpectedResults { get; set; }
    
        public System.DateTime DateCreated { get; set; }
    
        public System.DateTime DateUpdated { get; set; }
    
        public int UpdateUserId { get; set; }
    
        /// <summary>
        /// OriginalId and ImportId are nullable here, whereas Requirement and Test use plain ints
        /// that default to 0.
        /// </summary>
        public int? OriginalId { get; set; }
    
        public int? ImportId { get; set; }
    
        public int OwnerUserId { get; set; }
    
        public int AssigneeUserId { get; set; }
    
        [NonAuditable]
        public int FolderId { get; set; }
    
        /// <summary>
        /// DefectId is a nullable int, so null stands apart from id 0.
        /// </summary>
        public int? DefectId { get; set; }
    
        public decimal EstHrs { get; set; }
    
        public System.DateTime EstStart { get; set; }
    
        public System.DateTime EstFinish { get; set; }
    
        /// <summary>
        /// PctComplete is a plain int, and no range or link to the hour figures is enforced here.
        /// </summary>
        public int PctComplete { get; set; }
    
        public decimal ActHrs { get; set; }
    
        public System.DateTime ActStart { get; set; }
    
        public System.DateTime ActFinish { get; set; }
    
        public decimal EstHrsRemaining { get; set; }
    
        public string AutomationScriptUNC { get; set; }
   
        public string ActualResults { get; set; }

        public string UserName { get; set; }

        public string OwnerName { get; set; }

        public string AssignedToName { get; set; }

        public string FunctSpecTitle { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        /// <summary>
        /// The file, note, event and task counters are nullable while NbrEscalations is a plain
        /// int, so code that adds them up must handle null separately.
        /// </summary>
        public int? NbrFiles { get; set; }

        public int? NbrFilesNotSecured { get; set; }

        public int? NbrNotes { get; set; }

        public int? NbrEvents { get; set; }

        public int? NbrTasks { get; set; }

        public string FolderName { get; set; }

        public bool FolderIsActive { get; set; }

        public int NbrEscalations { get; set; }

        public DateTime? DateLastEscalated { get; set; }

        public int? LastEscalationRuleId { get; set; }

        public string LastEscalationRule { get; set; }

        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
