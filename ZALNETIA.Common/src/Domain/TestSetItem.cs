/*
 * Flattens one entry of a test set into a single data object. It holds the link fields TestSetId
 * and TestId and the entry's own Seq, IsActive and IsStoppedOnFail. Next to them sit copies of the
 * test's title, type, status, owners, tokens, escalation details and run statistics. There are no
 * methods, so other code fills and reads every value, and nothing here keeps the copied fields
 * consistent with each other or with their source. The members not marked [NonAuditable] are the
 * entry flags, the name strings, Version, Title, the type, status and priority strings,
 * Description, IsAutomated, DefaultHostName and TestSetItemParams.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestSetItem : CustomSpecificDomainEntityBase, IHasFolder, IHasTestSetId, IHasTestId, IHasHostId,IIdentifiableEntity<int>, IEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasStatusCode, IHasAssignee, IHasOwner, IHasCreator, IHasEscalationRule, IProjectSpecificDomainEntity
    {
        [NonAuditable]
        public int Id { get; set; }

        [NonAuditable]
        public int TestSetId { get; set; }

        [NonAuditable]
        public int TestId { get; set; }

        public int Seq { get; set; }

        public bool IsActive { get; set; }

        public bool IsStoppedOnFail { get; set; }

        /// <summary>
        /// DateCreated, DateUpdated, CreateUserId and UpdateUserId sit beside TestDateCreated,
        /// TestDateUpdated, TestCreateUserId and TestUpdateUserId; the two groups are separate
        /// values and setting one never changes the other.
        /// </summary>
        [NonAuditable]
        public DateTime DateCreated { get; set; }

        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }

        [NonAuditable]
        public int UpdateUserId { get; set; }

        public string FolderName { get; set; }

        public Boolean FolderIsActive { get; set; }

        public string AssignedToName { get; set; }

        public string UserName { get; set; }

        public string OwnerName { get; set; }

        public string LastRunByName { get; set; }

        public int Version { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        [NonAuditable]
        public int FolderId { get; set; }

        public string Title { get; set; }

        public Boolean TestIsActive { get; set; }

        public string StatusCode { get; set; }

        public string ExecutionType { get; set; }

        public string TestType { get; set; }

        public string Priority { get; set; }

        public string Description { get; set; }

        [NonAuditable]
        public DateTime TestDateCreated { get; set; }

        [NonAuditable]
        public DateTime TestDateUpdated { get; set; }

        [NonAuditable]
        public int TestCreateUserId { get; set; }

        [NonAuditable]
        public int TestUpdateUserId { get; set; }

        [NonAuditable]
        public int TestAssigneeUserId { get; set; }

        /// <summary>
        /// AssigneeUserId and TestAssigneeUserId are likewise independent, and each reads 0 when
        /// unset.
        /// </summary>
        [NonAuditable]
        public int AssigneeUserId { get; set; }

        [NonAuditable]
        public int OwnerUserId { get; set; }

        [NonAuditable]
        public int OriginalId { get; set; }

        [NonAuditable]
        public int ImportId { get; set; }

        [NonAuditable]
        public int ScriptSourceId { get; set; }

        [NonAuditable]
        public Boolean IsTokenized { get; set; }

        [NonAuditable]
        public string TokenFileTitle { get; set; }

        [NonAuditable]
        public string TestTokens { get; set; }

        [NonAuditable]
        public int IterationCnt { get; set; }

        [NonAuditable]
        public int NbrFailStatus { get; set; }

        [NonAuditable]
        public int NbrPassStatus { get; set; }

        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated are stored separately; nothing here formats one from
        /// the other, so code that changes the first must also set the second.
        /// </summary>
        [NonAuditable]
        public int AvgRunTime { get; set; }

        [NonAuditable]
        public string AvgRunTimeFormated { get; set; }

        [NonAuditable]
        public int NbrTimesRun { get; set; }

        [NonAuditable]
        public int LastRunByUserId { get; set; }

        [NonAuditable]
        public int LastRunTestSet { get; set; }

        [NonAuditable]
        public string LastRunTestSetTitle { get; set; }

        /// <summary>
        /// LastRunDate is a non-nullable DateTime, so an entry never given a value holds
        /// DateTime.MinValue, while DateLastEscalated and LastEscalationRuleId below are nullable.
        /// </summary>
        [NonAuditable]
        public DateTime LastRunDate { get; set; }

        [NonAuditable]
        public string LastRunStatus { get; set; }

        [NonAuditable]
        public string LastRunReleaseName { get; set; }

        [NonAuditable]
        public string LastRunTestConfigName { get; set; }

        [NonAuditable]
        public int NbrSteps { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        [NonAuditable]
        public int NbrEscalations { get; set; }

        [NonAuditable]
        public DateTime? DateLastEscalated { get; set; }

        [NonAuditable]
        public int? LastEscalationRuleId { get; set; }

        [NonAuditable]
        public string LastEscalationRule { get; set; }

        [NonAuditable]
        public int NbrFilesNotSecured { get; set; }

        [NonAuditable]
        public int NbrFiles { get; set; }

        [NonAuditable]
        public int NbrNotes { get; set; }

        [NonAuditable]
        public int NbrEvents { get; set; }

        [NonAuditable]
        public string ScriptName { get; set; }

        /// <summary>
        /// HostId is nullable, so null and 0 are distinct states here.
        /// </summary>
        [NonAuditable]
        public int? HostId { get; set; }

        public bool IsAutomated { get; set; }

        public string DefaultHostName { get; set; }

        [NonAuditable]
        public bool AllowEdit { get; set; }

        /// <summary>
        /// No initializer, so the dictionary is null until assigned; readers must check for null
        /// before enumerating it.
        /// </summary>
        public Dictionary<string, string> TestSetItemParams { get; set; }
    }
}
