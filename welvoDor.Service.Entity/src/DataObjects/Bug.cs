/*
 * Carries one bug record as a data contract with only auto-properties and no logic, validation or
 * shared state, so every value is set and read by callers or by DataContractSerializer. Every
 * property is a data member whose Name equals the property name, which keeps the element names
 * fixed on the wire even if a property is later renamed in code. Integer ids and counts, decimal
 * hours and DateTime values are non-nullable, so an element missing from a message leaves 0 or
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    /// <summary>
    /// The namespace given here, not the CLR namespace, qualifies every element on the wire, so
    /// changing it changes the contract that peers must match even if no property changes. No
    /// member sets Order, so DataContractSerializer writes them in ordinal order of their Name, not
    /// in declaration order; for example ActFinish is written before BugId.
    /// </summary>
    [DataContract(Namespace = "http://www.tracker.example/")]
    public class Bug : Custom, ISoapObject
    {
        /// <summary>
        /// IsRequired is left false, so a message without this element still deserializes and
        /// yields 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [DataMember(Name = "BugId")]
        public int BugId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "SeverityCode")]
        public string SeverityCode { get; set; }

        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        [DataMember(Name = "SoftwareVersionCode")]
        public string SoftwareVersionCode { get; set; }

        [DataMember(Name = "HowFoundCode")]
        public string HowFoundCode { get; set; }

        [DataMember(Name = "ModuleCode")]
        public string ModuleCode { get; set; }

        [DataMember(Name = "FunctionalAreaCode")]
        public string FunctionalAreaCode { get; set; }

        [DataMember(Name = "IssueCode")]
        public string IssueCode { get; set; }

        [DataMember(Name = "ResolutionCode")]
        public string ResolutionCode { get; set; }

        /// <summary>
        /// These user ids are plain ints, so an unset user is 0 rather than null. The matching
        /// display-name strings such as AssignedToName and OpenedByName are separate members
        /// further down, and nothing here keeps an id and its name in step.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name = "OpenedBy")]
        public int OpenedBy { get; set; }

        [DataMember(Name = "ClosedBy")]
        public int ClosedBy { get; set; }

        [DataMember(Name = "ResolvedBy")]
        public int ResolvedBy { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "StepsToRepro")]
        public string StepsToRepro { get; set; }

        [DataMember(Name = "ExpectedResults")]
        public string ExpectedResults { get; set; }

        [DataMember(Name = "Resolution")]
        public string Resolution { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "TypeCode")]
        public string TypeCode { get; set; }

        [DataMember(Name = "OriginCode")]
        public string OriginCode { get; set; }

        [DataMember(Name = "TestCaseId")]
        public int TestCaseId { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// Decimal keeps hour values exact through serialization, so 1.25 arrives as 1.25 rather
        /// than a binary floating-point approximation.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        /// <summary>
        /// DateTime cannot be null, so an unset date serializes as DateTime.MinValue. Because
        /// EmitDefaultValue is left true, that value is still written out rather than omitted.
        /// </summary>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// No range check is applied here; whatever int a caller or message supplies is kept as is.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        [DataMember(Name = "ActualResults")]
        public string ActualResults { get; set; }

        [DataMember(Name = "DateOpened")]
        public DateTime DateOpened { get; set; }

        [DataMember(Name = "DateResolved")]
        public DateTime DateResolved { get; set; }

        [DataMember(Name = "DateClosed")]
        public DateTime DateClosed { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "OpenedByName")]
        public string OpenedByName { get; set; }

        [DataMember(Name = "OpenedByEmail")]
        public string OpenedByEmail { get; set; }

        [DataMember(Name = "OpenedByCompany")]
        public string OpenedByCompany { get; set; }

        [DataMember(Name = "ClosedByName")]
        public string ClosedByName { get; set; }

        [DataMember(Name = "ResolvedByName")]
        public string ResolvedByName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// These counts are plain values set by whoever fills the object; nothing here derives them
        /// from any collection, so they can differ from separately loaded data.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "NbrTasks")]
        public int NbrTasks { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
    }
}
