/*
 * Holds one record of hours a user worked on a date, as settable properties with no logic of their
 * own. Callers read and write each value directly, so there is no shared state or call order to
 * keep.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;
namespace ZALNETIA.Common.Domain
{
    public class Workhour : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IHasDateUpdated, IHasUpdateUser, IHasTitle
    {
        public int Id { get; set; }
        public string EntityCode { get; set; }
        /// <summary>
        /// Decimal, so fractional hours such as 1.5 or 0.25 are stored exactly, not approximated as
        /// binary floating point would.
        /// </summary>
        public decimal HrsWorked { get; set; }
        public DateTime DateWorked { get; set; }
        public DateTime DateUpdated { get; set; }
        public int UpdateUserId { get; set; }
        public string Description { get; set; }

        public int UserId { get; set; }
        public int ProjectPlanId { get; set; }
        public string ProjPlanName { get; set; }
        public string Title { get; set; }

        public bool IsActive { get; set; }
        public string UserName { get; set; }
        public string TeamMember { get; set; }
        public int ProjectId { get; set; }

        public int FKId { get; set; }
    }
}
