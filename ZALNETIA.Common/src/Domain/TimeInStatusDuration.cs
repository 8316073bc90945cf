/*
 * Records one span an entity spent in a status: a Guid id, the project, the entity type and id as
 * ints, the status code, and a start time. DateEnd is nullable, so a span can be stored before it
 * has an end.
 */
using System;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TimeInStatusDuration :IEntity, IIdentifiableEntity<Guid>, IProjectSpecificDomainEntity
    {
        /// <summary>
        /// Every property here carries NonAuditable, the same marker that CustomValues has in the
        /// custom-value base class.
        /// </summary>
        [NonAuditable] public Guid Id { get ; set ; }

        [NonAuditable] public int ProjectId { get; set; }

        [NonAuditable] public int EntityType { get; set; }

        [NonAuditable] public int EntityId { get; set; }

        [NonAuditable] public string StatusCode { get; set; }

        [NonAuditable] public DateTime DateStart { get; set; }
       
        [NonAuditable] public DateTime? DateEnd { get; set; }
    }
}
