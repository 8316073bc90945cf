/*
 * Holds one exploratory test session as plain settable properties: its title, status and timing,
 * the release, configuration and user it ran under, and its steps as an array of
 * ExploratoryTestStep. Every property carries the NonAuditable attribute, and the class adds no
 * logic beyond what CustomSpecificDomainEntityBase supplies.
 */
using System;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class ExploratoryTest : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasStatusCode,
                                   IHasReleaseId, IHasTestConfigId, IHasUserId
    {
        [NonAuditable] public int Id { get; set; }
        [NonAuditable] public int ProjectId { get; set; }
        [NonAuditable] public string Title { get; set; }
        [NonAuditable] public string StatusCode { get; set; }
        [NonAuditable] public DateTime DateStarted { get; set; }
        [NonAuditable] public DateTime? DateFinished { get; set; }
        /// <summary>
        /// RunTime is nullable like DateFinished, so a session still open can have no value here.
        /// Nothing in this class derives RunTimeFormated from RunTime, so the two are set
        /// separately.
        /// </summary>
        [NonAuditable] public int? RunTime { get; set; }
        [NonAuditable] public string RunTimeFormated { get; set; }
        [NonAuditable] public int? SourceTestId { get; set; }
        [NonAuditable] public int? ReleaseId { get; set; }
        [NonAuditable] public string ReleaseName { get; set; }
        [NonAuditable] public int? TestConfigId { get; set; }
        [NonAuditable] public string ConfigurationName { get; set; }
        [NonAuditable] public int UserId { get; set; }
        [NonAuditable] public string UserName { get; set; }
        [NonAuditable] public ExploratoryTestStep[] TestSteps { get; set; }
        [NonAuditable] public DateTime? RunningSince { get; set; }
        [NonAuditable] public string NotifySocketURL { get; set; }
    }
}
