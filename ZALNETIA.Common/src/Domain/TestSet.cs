/*
 * Holds a test set: its title, description, status and priority, folder, owner and assignee, and
 * its planned and actual dates and hours. It also holds many read-side figures such as last run
 * details, run counts, escalations, file and note counts and linked item counts. The set's
 * parameter definitions are in TestSetParams, alongside its custom fields. Properties with
 * NonAuditable are mostly ids, dates, counters and last-run or escalation details, while the
 * planning fields, title, status and linked counts are unmarked. The class holds data only.
 */
using System;
using System.Collections.Generic;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common.Domain
{
    public class TestSet : CustomSpecificDomainEntityBase, IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity, IHasDateCreated, IHasDateUpdated,
                           IHasUpdateUser, IHasStatusCode, IHasFolder, IHasCreator, IHasOwner, IHasAssignee, IHasTitle, IHasPlanning, IHasIsActive, IHasEscalationRule
    {
        [NonAuditable] public int Id { get; set; }
        [NonAuditable] public int ProjectId { get; set; }
        [NonAuditable] public int FolderId { get; set; }
        [NonAuditable] public int CreateUserId { get; set; }
        [NonAuditable] public int UpdateUserId { get; set; }
        /// <summary>
        /// OriginalId and ImportId are plain ints, so an unset value is 0 rather than null.
        /// </summary>
        [NonAuditable] public int OriginalId { get; set; }
        [NonAuditable] public int ImportId { get; set; }
        [NonAuditable] public int OwnerUserId { get; set; }
        [NonAuditable] public int AssigneeUserId { get; set; }
        public string Title { get; set; }
        public bool IsActive { get; set; }
        public bool IsSequential { get; set; }
        public string StatusCode { get; set; }
        public string PriorityCode { get; set; }
        public string ExecutionType { get; set; }
        public string Description { get; set; }
        [NonAuditable] public DateTime DateCreated { get; set; }
        [NonAuditable] public DateTime DateUpdated { get; set; }
        /// <summary>
        /// EstStart through ActFinish are non-nullable DateTime values, so a set that has not
        /// started or finished reads DateTime.MinValue in ActStart or ActFinish rather than null.
        /// </summary>
        public DateTime EstStart { get; set; }
        public DateTime EstFinish { get; set; }
        public DateTime ActStart { get; set; }
        public DateTime ActFinish { get; set; }
        public string FolderName { get; set; }
        public bool FolderIsActive { get; set; }
        public string AssignedToName { get; set; }
        [NonAuditable] public string UserName { get; set; }
        public string OwnerName { get; set; }
        [NonAuditable] public int NbrTests { get; set; }
        [NonAuditable] public string LastRunStatus { get; set; }
        /// <summary>
        /// LastRunDate is non-nullable while DateLastEscalated is nullable. A set that has never
        /// run therefore shows DateTime.MinValue here, and its LastRun user, release and
        /// configuration ids default to 0.
        /// </summary>
        [NonAuditable] public DateTime LastRunDate { get; set; }
        [NonAuditable] public int LastRunByUserId { get; set; }
        [NonAuditable] public string LastRunByUserName { get; set; }
        [NonAuditable] public int NbrTimesRun { get; set; }
        [NonAuditable] public int AvgRunTime { get; set; }
        [NonAuditable] public string AvgRunTimeFormated { get; set; }
        [NonAuditable] public string NotesDescription { get; set; }
        [NonAuditable] public int NbrEscalations { get; set; }
        [NonAuditable] public DateTime? DateLastEscalated { get; set; }
        [NonAuditable] public int? LastEscalationRuleId { get; set; }
        [NonAuditable] public string LastEscalationRule { get; set; }

        [NonAuditable] public int NbrFilesNotSecured { get; set; }
        [NonAuditable] public int NbrFiles { get; set; }
        [NonAuditable] public int NbrNotes { get; set; }
        [NonAuditable] public int NbrEvents { get; set; }

        /// <summary>
        /// PctComplete, EstHrs, ActHrs and EstHrsRemaining are stored independently. Nothing in
        /// this class derives EstHrsRemaining or PctComplete from the other values.
        /// </summary>
        public int PctComplete { get; set; }
        public decimal EstHrs { get; set; }
        public decimal ActHrs { get; set; }
        public decimal EstHrsRemaining { get; set; }
        [NonAuditable] public int? HostId { get; set; }
        public string DefaultHostName { get; set; }
        [NonAuditable] public int LastRunReleaseId { get; set; }
        [NonAuditable] public string LastRunReleaseName { get; set; }
        [NonAuditable] public int LastRunTestConfigId { get; set; }
        [NonAuditable] public string LastRunTestConfigName { get; set; }
        [NonAuditable] public bool AllowRun { get; set; }
        [NonAuditable] public int NbrSchedules { get; set; }
        /// <summary>
        /// CustomFields is an IEnumerable marked NonAuditable, while TestSetParams is an array
        /// without that attribute.
        /// </summary>
        [NonAuditable] public IEnumerable<CustomField> CustomFields { get; set; }
        public TestParameterDefinition[] TestSetParams { get; set; }

        public int NbrLinkedProjectTasks { get; set; }
        public int NbrLinkedTestConfigurations { get; set; }
        public int NbrLinkedBugs { get; set; }
        public int NbrLinkedReleases { get; set; }
        public int NbrLinkedFunctionalSpecs { get; set; }
        public int NbrLinkedTestSchedules { get; set; }
        public string ProjName { get; set; }
    }
}
