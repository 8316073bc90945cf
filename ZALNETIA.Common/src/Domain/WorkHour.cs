/*
 * Records hours worked, remaining hours, percent complete and the date worked. Each entry is tied
 * to a user, a ProjectPlanId, and an EntityCode with FKId, plus update stamps and display names.
 * It holds data only.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class WorkHour : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IHasDateUpdated, IHasUpdateUser, IHasTitle
    {
        [NonAuditable]
        public int Id { get; set; }

        [NonAuditable]
        public string EntityCode { get; set; }

        /// <summary>
        /// The three decimals are independent values; nothing here derives PctComplete from the
        /// hours, so the caller must set each one. Together with DateWorked and Description, they
        /// are the only members not marked [NonAuditable].
        /// </summary>
        public decimal HrsWorked { get; set; }
        public decimal RemainingHours { get; set; }
        public decimal PctComplete { get; set; }
        public DateTime DateWorked { get; set; }
        [NonAuditable]
        public DateTime DateUpdated { get; set; }
        [NonAuditable]
        public int UpdateUserId { get; set; }
        public string Description { get; set; }
        [NonAuditable]
        public int UserId { get; set; }

        [NonAuditable]
        public int ProjectPlanId { get; set; }

        [NonAuditable]
        public string ProjPlanName { get; set; }

        [NonAuditable]
        public string Title { get; set; }

        [NonAuditable]
        public bool IsActive { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        [NonAuditable]
        public string TeamMember { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        [NonAuditable]
        public int FKId { get; set; }
    }
}
