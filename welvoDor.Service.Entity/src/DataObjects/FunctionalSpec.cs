/*
 * A data contract for one functional specification item, derived from Custom and implementing
 * ISoapObject, with each of its own members serialized under its property name. It holds estimated
 * and actual figures side by side (hours, start dates and finish dates) plus counts of attached
 * events, files, notes and tasks. It computes none of them: every value is set by whoever fills
 * the object. Ids and counts are ints and dates are non-nullable DateTime, so unset ones go out as
 * 0 and DateTime.MinValue.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class FunctionalSpec : Custom, ISoapObject
    {
        /// <summary>
        /// FunctSpecId and FunctionalSpecId are two separate members. Nothing here keeps them
        /// equal, so code that reads one will not see a value written only to the other.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "FunctSpecId")]
        public int FunctSpecId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// A flag stored as a string, not a bool; its accepted values come from the code that reads
        /// it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "IsActive")]
        public string IsActive { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Keywords")]
        public string Keywords { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "BusinessRule")]
        public string BusinessRule { get; set; }

        /// <summary>
        /// Decimal hours with no range or sign checks. EstHrsRemaining is its own member and is not
        /// recalculated from EstHrs minus ActHrs, so EstHrs 10 and ActHrs 4 do not by themselves
        /// produce 6.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        /// <summary>
        /// Non-nullable, so a spec with no estimated finish still carries DateTime.MinValue, and
        /// readers have to treat that value as "not set".
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Comments")]
        public string Comments { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// A plain int with no bounds enforced here, so values outside 0 to 100 are not rejected.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FunctionalSpecId")]
        public int FunctionalSpecId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// These four counts are stored values sent over the wire, not computed from any collection
        /// on this object.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrTasks")]
        public int NbrTasks { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName")]
        public string UserName { get; set; }

    }
}
