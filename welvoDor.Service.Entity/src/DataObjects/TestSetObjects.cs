/*
 * Defines the data contracts for test sets, test set items, test steps, traceability links and
 * users, as exchanged through DataContractSerializer. Each class is a flat set of auto-properties
 * with no logic. Every property carries an explicit DataMember name and every class shares one
 * contract namespace, so together these fix the shape of the serialized records. Identifier fields
 * such as TestSetId, TestId, FolderId and the user ids link the records by value only, and nothing
 * here checks that they refer to existing records. TestSet also derives from Custom, and all five
 * classes implement ISoapObject.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.DataObjects
{

    #region TestSet

    /// <summary>
    /// DataContract is opt-in, so only members marked DataMember are serialized. The contract
    /// namespace qualifies every member, and changing it makes existing serialized data and clients
    /// of the current contract stop matching.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestSet : Custom, ISoapObject
    {
        // Attributes of Table TestSet
        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }

        /// <summary>
        /// Without an Order setting, DataContractSerializer writes base class members first and
        /// then these members alphabetically by Name, so rearranging the properties does not change
        /// the output.
        /// </summary>
        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// int fields cannot be null, so an unset id such as OriginalId or ImportId arrives as 0
        /// and cannot be told apart from a real 0.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Flags such as IsActive and IsSequential are strings, not bool; whatever text the source
        /// stores passes through unchanged and nothing here validates it.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public string IsActive { get; set; }

        [DataMember(Name = "IsSequential")]
        public string IsSequential { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// System.DateTime and DateTime name the same type. IsRequired is left false, so a date
        /// that is unset, or missing on deserialization, holds DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public System.DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public System.DateTime DateUpdated { get; set; }

        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are independent values; nothing here keeps a
        /// start before its finish.
        /// </summary>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Name fields such as FolderName and OwnerName sit alongside the matching ids as separate
        /// members, and they are not derived from those ids here.
        /// </summary>
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        /// <summary>
        /// Counters like NbrTests are plain ints filled by whoever builds the object; no
        /// computation happens in this class.
        /// </summary>
        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }

        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }

        [DataMember(Name = "LastRunDate")]
        public DateTime LastRunDate { get; set; }

        [DataMember(Name = "LastRunByUserId")]
        public int LastRunByUserId { get; set; }

        [DataMember(Name = "LastRunByUserName")]
        public string LastRunByUserName { get; set; }

        [DataMember(Name = "NbrTimesRun")]
        public int NbrTimesRun { get; set; }

        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated are independent members, and setting one does not
        /// update the other.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }

        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        [DataMember(Name = "DateLastEscalated")]
        public DateTime DateLastEscalated { get; set; }

        [DataMember(Name = "LastEscalationRuleId")]
        public int LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        /// <summary>
        /// Hour values use decimal, so fractions such as 1.25 stay exact without binary rounding.
        /// EstHrsRemaining is its own member and is not computed from EstHrs and ActHrs.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }


    }

    #endregion

    #region TestSetItem

    /// <summary>
    /// Unlike TestSet, this class has no base class, so the members declared here are the only ones
    /// serialized.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestSetItem : ISoapObject
    {
        // Attributes of Table TestSetItem
        [DataMember(Name = "TestSetItemId")]
        public int TestSetItemId { get; set; }

        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        /// <summary>
        /// Seq is a plain int; nothing here makes it unique or contiguous within a test set.
        /// </summary>
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        [DataMember(Name = "IsActive")]
        public string IsActive { get; set; }

        [DataMember(Name = "IsStoppedOnFail")]
        public string IsStoppedOnFail { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are separate from TestDateCreated and TestDateUpdated
        /// further down, and each pair has its own wire names.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "LastRunByName")]
        public string LastRunByName { get; set; }

        [DataMember(Name = "Version")]
        public int Version { get; set; }

        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// TestIsActive is a second string flag alongside IsActive; the two are set and serialized
        /// independently.
        /// </summary>
        [DataMember(Name = "TestIsActive")]
        public string TestIsActive { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name = "TestType")]
        public string TestType { get; set; }

        [DataMember(Name = "Priority")]
        public string Priority { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "TestDateCreated")]
        public DateTime TestDateCreated { get; set; }

        [DataMember(Name = "TestDateUpdated")]
        public DateTime TestDateUpdated { get; set; }

        [DataMember(Name = "TestCreateUserId")]
        public int TestCreateUserId { get; set; }

        [DataMember(Name = "TestUpdateUserId")]
        public int TestUpdateUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "ScriptSourceId")]
        public int ScriptSourceId { get; set; }

        /// <summary>
        /// NbrFailStatus and NbrPassStatus are separate counts, and nothing here relates them to
        /// NbrTimesRun.
        /// </summary>
        [DataMember(Name = "NbrFailStatus")]
        public int NbrFailStatus { get; set; }

        [DataMember(Name = "NbrPassStatus")]
        public int NbrPassStatus { get; set; }

        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }

        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        [DataMember(Name = "NbrTimesRun")]
        public int NbrTimesRun { get; set; }

        [DataMember(Name = "LastRunByUserId")]
        public int LastRunByUserId { get; set; }

        /// <summary>
        /// LastRunTestSet holds an int id while LastRunTestSetTitle holds text; both are carried
        /// exactly as supplied.
        /// </summary>
        [DataMember(Name = "LastRunTestSet")]
        public int LastRunTestSet { get; set; }

        [DataMember(Name = "LastRunTestSetTitle")]
        public string LastRunTestSetTitle { get; set; }

        [DataMember(Name = "LastRunDate")]
        public DateTime LastRunDate { get; set; }

        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }

        [DataMember(Name = "NbrSteps")]
        public int NbrSteps { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        [DataMember(Name = "DateLastEscalated")]
        public DateTime DateLastEscalated { get; set; }

        [DataMember(Name = "LastEscalationRuleId")]
        public int LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "ScriptName")]
        public string ScriptName { get; set; }


    }

    #endregion

    #region TestStep

    /// <summary>
    /// A step refers to its test only through the TestId value, and Seq is a plain number; this
    /// class holds no list and no ordering logic.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestStep : ISoapObject
    {
        // Attributes of Table TestStep
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        [DataMember(Name = "TestStepId")]
        public int TestStepId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        [DataMember(Name = "IsStoppedOnFail")]
        public string IsStoppedOnFail { get; set; }

        [DataMember(Name = "Step")]
        public string Step { get; set; }

        [DataMember(Name = "ExpectedResult")]
        public string ExpectedResult { get; set; }

        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "ScriptName")]
        public string ScriptName { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "ScriptSourceId")]
        public int ScriptSourceId { get; set; }

        /// <summary>
        /// CallToTestId and CallToTestTitle form a pair, and the id is 0 when no value was set.
        /// </summary>
        [DataMember(Name = "CallToTestId")]
        public int CallToTestId { get; set; }

        [DataMember(Name = "CallToTestTitle")]
        public string CallToTestTitle { get; set; }


    }

    #endregion

    #region TraceabilityLink

    /// <summary>
    /// A link pairs one record, identified by EntityCode and FKId, with another, identified by
    /// LinkedEntityCode and LinkedFKId.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLink : ISoapObject
    {
        // Attributes of Table TraceabilityLink
        [DataMember(Name = "LinkId")]
        public int LinkId { get; set; }

        [DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        /// <summary>
        /// Entity codes are free strings, and no enum or check limits their values here.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        [DataMember(Name = "FKId")]
        public int FKId { get; set; }

        [DataMember(Name = "LinkedEntityCode")]
        public string LinkedEntityCode { get; set; }

        [DataMember(Name = "LinkedFKId")]
        public int LinkedFKId { get; set; }

        /// <summary>
        /// Status and LinkType are also plain strings, passed through as given.
        /// </summary>
        [DataMember(Name = "Status")]
        public string Status { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "LinkType")]
        public string LinkType { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }


    }

    #endregion

    #region User

    /// <summary>
    /// Every listed member, Password included, is a DataMember, so it is written out whenever a
    /// User is serialized through this contract.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class User : ISoapObject
    {
        // Attributes of Table User
        [DataMember(Name = "UserId")]
        public int UserId { get; set; }

        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember(Name = "Email")]
        public string Email { get; set; }

        [DataMember(Name = "SecurityGroup")]
        public string SecurityGroup { get; set; }

        [DataMember(Name = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// TimeZone is kept as a string, so its format is whatever the source supplies.
        /// </summary>
        [DataMember(Name = "TimeZone")]
        public string TimeZone { get; set; }


    }

    #endregion


}
