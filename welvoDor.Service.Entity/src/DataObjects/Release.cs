/*
 * Defines the serialized shape of a release record for a data contract. Every public property
 * carries a DataMember whose Name equals the property name, so renaming a property in C# leaves
 * the wire name alone, while editing a Name string changes what clients receive. The class holds
 * no logic, and whoever builds it fills the identifiers, lookup names, counts and dates before it
 * is sent. No Order is set, so the serializer writes members from the base Custom first and then
 * these members alphabetically; declaration order here has no effect on output.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.DataObjects
{
    /// <summary>
    /// The contract namespace is part of each serialized element's identity, so changing it stops
    /// existing callers from matching these members.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Release : Custom, ISoapObject
    {
        // IDs
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// ReleaseId is a separate member from Id, and nothing in this class ties their values
        /// together, so each must be set on its own.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        public int ReleaseId { get; set; } 


        [DataMember(Name = "FullReleaseName")]
        public string FullReleaseName { get; set; }

        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "ParentId")]
        public int ParentId { get; set; }

        [DataMember(Name = "ParentName")]
        public string ParentName { get; set; }


        /// <summary>
        /// This is kept as free text rather than an enum, so any string serializes and the values
        /// in the trailing comment are not checked here.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        public string ReleaseType { get; set; } // Release, Iteration, Build, Spirint
        [DataMember(Name = "Title")]
        public string Title { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }
        /// <summary>
        /// Flags are strings instead of bool, so an unset flag is sent as null rather than false,
        /// and readers must handle that third case.
        /// </summary>
        [DataMember(Name = "IsAutoAdjustEstDates")]
        public string IsAutoAdjustEstDates { get; set; } // Y/N
        /// <summary>
        /// DateTime is a value type, so a date that is never filled serializes as DateTime.MinValue
        /// instead of being left out.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }
        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }
        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "SeqNum")]
        public int SeqNum { get; set; }
        [DataMember(Name = "ParentSeqNum")]
        public int ParentSeqNum { get; set; }
        [DataMember(Name = "IsActive")]
        public string IsActive { get; set; } // Y/N

        /// <summary>
        /// These estimated dates are distinct members from EstStart and EstFinish further down, and
        /// this class does not link the two pairs, so each pair is serialized on its own.
        /// </summary>
        [DataMember(Name = "EstStartDate")]
        public DateTime EstStartDate { get; set; }
        [DataMember(Name = "EstFinishDate")]
        public DateTime EstFinishDate { get; set; }
        // Lookup Values
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
        /// <summary>
        /// These display names travel beside the matching user ids, but nothing here keeps a name
        /// in step with its id.
        /// </summary>
        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }
        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }
        //------------------------------
        // Calcuated Fields
        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }
        /// <summary>
        /// Counts are plain ints that default to 0, so a client cannot tell a count that was never
        /// filled from a real zero.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }
        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }
        //------------------------------
        // Escalation Fields
        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }
        [DataMember(Name = "DateLastEscalated")]
        public DateTime DateLastEscalated { get; set; }
        [DataMember(Name = "LastEscalationRuleId")]
        public int LastEscalationRuleId { get; set; }
        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }
        //------------------------------
        // Extra Fields
        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }
        //------------------------------
        // Fields totals for children items and  EXECUTION Count's
        //------------------------------
        // Counts
        [DataMember(Name = "NbrProjectPlans")]
        public int NbrProjectPlans { get; set; }
        [DataMember(Name = "NbrProjectPlanTasks")]
        public int NbrProjectPlanTasks { get; set; }
        [DataMember(Name = "NbrQuickTasks")]
        public int NbrQuickTasks { get; set; }
        [DataMember(Name = "NbrRequirements")]
        public int NbrRequirements { get; set; }
        [DataMember(Name = "NbrTestSets")]
        public int NbrTestSets { get; set; }
        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }
        [DataMember(Name = "NbrTestCases")]
        public int NbrTestCases { get; set; }
        [DataMember(Name = "NbrDefects")]
        public int NbrDefects { get; set; }
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }
        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }
        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }
        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }
        /// <summary>
        /// Percentages are ints and hour totals are decimal, so fractional hours survive
        /// serialization while percentages are sent only as whole numbers.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }
        [DataMember(Name = "ProjectedVarianceHrs")]
        public decimal ProjectedVarianceHrs { get; set; }
        [DataMember(Name = "ProjectedVariancePct")]
        public int ProjectedVariancePct { get; set; }
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }
        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }
        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }
        [DataMember(Name = "NbrIterations")]
        public int NbrIterations { get; set; }
        [DataMember(Name = "NbrBuilds")]
        public int NbrBuilds { get; set; }
        //------------------------------
    }
}
