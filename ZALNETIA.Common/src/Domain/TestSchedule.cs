/*
 * Holds a schedule for running tests: the days and time it runs as strings, an optional date
 * window, whether it is active and when it last fired. It also records the host, agents, release
 * and configuration it uses, plus owner and audit fields and counts of files, notes, linked test
 * sets and linked tests. Ids, user ids, the created, updated and opened dates, and the file and
 * note counts carry NonAuditable; the schedule settings, display names and linked counts do not.
 * The class holds data and adds no logic.
 */
using System;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestSchedule : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated,
                                IHasUpdateUser, IHasTitle, IProjectSpecificDomainEntity, IHasHostId, IHasCreator, IHasDateOpened, IHasOwner,
                                IHasIsActive, IHasReleaseId, IHasTestConfigId
    {
        [NonAuditable] public int Id { get; set; }
        [NonAuditable] public int? HostId { get; set; }
        public string Agents { get; set; }
        public string DaysRun { get; set; }
        /// <summary>
        /// DateBegin and DateEnd are both nullable, so either end of the schedule window may be
        /// left open.
        /// </summary>
        public DateTime? DateBegin { get; set; }
        public DateTime? DateEnd { get; set; }
        public string TimeRun { get; set; }
        public bool IsActive { get; set; }
        [NonAuditable] public int ProjectId { get; set; }
        [NonAuditable] public int CreateUserId { get; set; }
        [NonAuditable] public int UpdateUserId { get; set; }
        [NonAuditable] public DateTime DateUpdated { get; set; }
        [NonAuditable] public DateTime DateCreated { get; set; }
        public DateTime? LastScheduleDate { get; set; }
        public string Title { get; set; }
        [NonAuditable] public int OwnerUserId { get; set; }
        [NonAuditable] public int? ReleaseId { get; set; }
        [NonAuditable] public int? TestConfigId { get; set; }
        public string OwnerName { get; set; }
        public string OpenedByName { get; set; }
        [NonAuditable] public DateTime DateOpened { get; set; }
        public string HostName { get; set; }
        public string ReleaseName { get; set; }
        public string ConfigurationName { get; set; }
        public string UserName { get; set; }

        [NonAuditable] public int NbrFiles { get; set; }
        [NonAuditable] public int NbrNotes { get; set; }
        public int NbrLinkedTestSets { get; set; }
        public int NbrLinkedTests { get; set; }
    }
}
