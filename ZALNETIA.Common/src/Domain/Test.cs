/*
 * Holds one test definition of a project. It carries run statistics, last-run details, escalation
 * state, step, token and parameter data, the host and automation counters, and counts of linked
 * items. It is a pure data carrier in which no property computes anything, so paired values such
 * as the raw and formatted average run time must be filled in together by whoever loads it. Most
 * bookkeeping properties carry NonAuditable, while descriptive ones such as Title, StatusCode,
 * Priority and the link counters do not.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common.Domain
{
    public class Test : CustomSpecificDomainEntityBase, IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity, IHasCreator, IHasAssignee, IHasOwner,
    IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasFolder, IHasTitle, IHasStatusCode, IHasHostId, IHasIsActive, IHasEscalationRule
    {
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>
        /// Version is a plain int, and nothing in this class increments it.
        /// </summary>
        [NonAuditable]
        public int Version { get; set; }

        [NonAuditable]
        public int FolderId { get; set; }
        
        public string Title { get; set; }

        public bool IsActive { get; set; }

        public string StatusCode { get; set; }

        public string ExecutionType { get; set; }

        public string TestType { get; set; }

        public string Priority { get; set; }

        public string Description { get; set; }

        [NonAuditable]
        public DateTime DateCreated { get; set; }

        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }

        /// <summary>
        /// There are three separate step figures: NbrSteps and Steps are ints, and TestStep holds
        /// the step objects. The class does not tie them together, so a count can differ from
        /// TestStep.Length.
        /// </summary>
        [NonAuditable]
        public int NbrSteps { get; set; }

        [NonAuditable]
        public int NbrTimesRun { get; set; }

        [NonAuditable]
        public int NbrPassStatus { get; set; }
        
        [NonAuditable]
        public int NbrNotes { get; set; }

        [NonAuditable]
        public int NbrFilesNotSecured { get; set; }

        [NonAuditable]
        public int NbrFiles { get; set; }

        [NonAuditable]
        public int NbrFailStatus { get; set; }

        [NonAuditable]
        public int NbrEvents { get; set; }

        [NonAuditable]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated are stored independently, so setting one does not
        /// update the other.
        /// </summary>
        [NonAuditable]
        public int AvgRunTime { get; set; }

        [NonAuditable]
        public string AvgRunTimeFormated { get; set; }

        [NonAuditable]
        public DateTime? DateLastEscalated { get; set; }

        [NonAuditable]
        public int? LastEscalationRuleId { get; set; }

        [NonAuditable]
        public string LastEscalationRule { get; set; }

        [NonAuditable]
        public int LastRunByUserId { get; set; }

        /// <summary>
        /// Last-run values are non-nullable, so a test with no recorded run still shows 0 ids and
        /// default(DateTime) rather than null.
        /// </summary>
        [NonAuditable]
        public DateTime LastRunDate { get; set; }

        [NonAuditable]
        public string LastRunStatus { get; set; }

        [NonAuditable]
        public int LastRunTestSet { get; set; }

        [NonAuditable]
        public string LastRunTestSetTitle { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        [NonAuditable]
        public int UpdateUserId { get; set; }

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

        /// <summary>
        /// Tokenization is spread over a flag, an iteration count, a title and the tokens as one
        /// string, and nothing here checks that they agree.
        /// </summary>
        [NonAuditable]
        public bool IsTokenized { get; set; }

        [NonAuditable]
        public int IterationCnt { get; set; }

        public string TokenFileTitle { get; set; }

        [NonAuditable]
        public string TestTokens { get; set; }

        [NonAuditable]
        public bool IsAutomated { get; set; }

        public string FolderName { get; set; }

        public bool FolderIsActive { get; set; }

        public string AssignedToName { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        public string OwnerName { get; set; }

        [NonAuditable]
        public string LastRunByName { get; set; }

        [NonAuditable]
        public int Steps { get; set; }
        
        [NonAuditable]
        public int ExpectedResult { get; set; }

        [NonAuditable]
        public int LastRunTestConfigId { get; set; }

        [NonAuditable]
        public string LastRunTestConfigName { get; set; }

        [NonAuditable]
        public int LastRunReleaseId { get; set; }

        [NonAuditable]
        public string LastRunReleaseName { get; set; }

        [NonAuditable]
        public string ScriptName { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }

        [NonAuditable]
        public TestStep[] TestStep { get; set; }

        /// <summary>
        /// HostId is nullable, so null stays distinct from host 0. DefaultHostName is a separate
        /// string and is not derived from it.
        /// </summary>
        [NonAuditable]
        public int? HostId { get; set; }

        public string DefaultHostName { get; set; }

        /// <summary>
        /// These two counters are nullable, unlike the other Nbr counters, so null is kept apart
        /// from a real count of 0.
        /// </summary>
        [NonAuditable]
        public int? NbrSchedules { get; set; }

        [NonAuditable]
        public int? NbrAutomations { get; set; }

        /// <summary>
        /// Parameter definitions, like TestStep, form an array that stays null until it is
        /// assigned.
        /// </summary>
        public TestParameterDefinition[] TestParams { get; set; }

        public int NbrLinkedProjectTasks { get; set; }

        public int NbrLinkedTestConfigurations { get; set; }

        public int NbrLinkedBugs { get; set; }

        public int NbrLinkedReleases { get; set; }

        public int NbrLinkedFunctionalSpecs { get; set; }

        public int NbrLinkedTests { get; set; }

        public int NbrLinkedTestSchedules { get; set; }

        public int NbrLinkedContacts { get; set; }
    }
}
