/*
 * Holds one test version as plain data with no logic of its own. Every member is an auto-property,
 * so ints start at zero, and nullable ids, nullable counts, TestStepVersions and TestParams start
 * at null until a caller sets them. Many members share names with TestSetItem members, but some
 * differ in type or nullability, so copying between the two classes has to handle nulls and
 * defaults field by field.
 */
using System;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// One version of a test: the test's fields, run statistics, step versions and parameter
    /// definitions. Only NotesDescription is marked NonAuditable.
    /// </summary>
    public class TestVersion : CustomSpecificDomainEntityBase, Contracts.IEntity, Contracts.IIdentifiableEntity<int>, IHasTitle, IHasTestId , IHasEscalationRule, IHasDateCreated, IHasDateUpdated, IProjectSpecificDomainEntity, IHasUpdateUser
    {
        public string FolderName { get; set; }
        public string AssignedToName { get; set; }
        public string UserName { get; set; }
        public string OwnerName { get; set; }
        public string LastRunByName { get; set; }
        /// <summary>
        /// Id, TestId and ProjectId carry no NonAuditable mark here, unlike on TestSetItem, so they
        /// are not excluded from the audit on this class.
        /// </summary>
        public int Id { get; set; }

        public int TestId { get; set; }

        public int Version { get; set; }

        public int ProjectId { get; set; }

        /// <summary>
        /// FolderId is nullable here but a plain int on TestSetItem, so copying a null across needs
        /// some int to stand in for it.
        /// </summary>
        public int? FolderId { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// TestSetItem has both IsActive, a set-level field per its summary, and TestIsActive, so
        /// copying this flag by name alone would land on the set-level field.
        /// </summary>
        public bool IsActive { get; set; }

        public string StatusCode { get; set; }

        public string ExecutionType { get; set; }

        public string TestType { get; set; }

        public string Priority { get; set; }

        public string Description { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// Here CreateUserId and several other ids are nullable, while TestSetItem declares them as
        /// int. Mapping null into those int fields needs a fallback value.
        /// </summary>
        public int? CreateUserId { get; set; }

        /// <summary>
        /// UpdateUserId is a plain int while CreateUserId above is nullable, so an unset updater
        /// reads as zero, not null.
        /// </summary>
        public int UpdateUserId { get; set; }

        public int? AssigneeUserId { get; set; }

        public int? OwnerUserId { get; set; }

        public int? OriginalId { get; set; }

        public int? ImportId { get; set; }

        public int? ScriptSourceId { get; set; }

        public int? NbrTestRuns { get; set; }

        public bool AllowDelete { get; set; }

        public bool IsCurrentVersion { get; set; }

        #region [ Collected test results ]

        public bool IsTokenized { get; set; }

        public string TokenFileTitle { get; set; }

        public string TestTokens { get; set; }

        public int IterationCnt { get; set; }

        public int NbrFailStatus { get; set; }

        public int NbrPassStatus { get; set; }

        public int AvgRunTime { get; set; }

        public string AvgRunTimeFormated { get; set; }

        public int NbrTimesRun { get; set; }

        public int LastRunByUserId { get; set; }

        public int LastRunTestSet { get; set; }

        public string LastRunTestSetTitle { get; set; }

        /// <summary>
        /// This is nullable here but a plain DateTime on TestSetItem.
        /// </summary>
        public DateTime? LastRunDate { get; set; }

        public string LastRunStatus { get; set; }

        /// <summary>
        /// LastRunTestConfigId and LastRunReleaseId have no counterpart on TestSetItem, which keeps
        /// only the matching names.
        /// </summary>
        public int LastRunTestConfigId { get; set; }

        public string LastRunTestConfigName { get; set; }

        public int LastRunReleaseId { get; set; }
        public string LastRunReleaseName { get; set; }
        
        /// <summary>
        /// NbrSteps is nullable here but a plain int on TestSetItem, and the same holds for
        /// NbrFilesNotSecured below.
        /// </summary>
        public int? NbrSteps { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        public int NbrEscalations { get; set; }

        public DateTime? DateLastEscalated { get; set; }

        public int? LastEscalationRuleId { get; set; }

        public string LastEscalationRule { get; set; }

        public int? NbrFilesNotSecured { get; set; }

        public int NbrFiles { get; set; }

        public int NbrNotes { get; set; }

        public int NbrEvents { get; set; }

        public string ScriptName { get; set; }

        public int? NbrSchedules { get; set; }

        public int? NbrAutomations { get; set; }

        public bool IsAutomated { get; set; }

        #endregion [ Collected test results ]

        // child objects TestStepVersion
        public TestStepVersion[] TestStepVersions { get; set; }

        /// <summary>
        /// This is null unless it is assigned. Check for null before iterating it.
        /// </summary>
        public TestParameterDefinition[] TestParams { get; set; }
    }
}
