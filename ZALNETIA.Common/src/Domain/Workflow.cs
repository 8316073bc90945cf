/*
 * Holds a Status to StatusTransition pair with an IsAllowed flag, scoped by EntityCode and
 * ProjectId, plus AssigneeUserId, StatusTemporalTransition and update stamps; nothing here applies
 * or checks a transition.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class Workflow : IEntity, IIdentifiableEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IProjectSpecificDomainEntity, IHasUpdateUser, IHasDateCreated, IHasDateUpdated
    {
        public int Id { get; set; }
        public string EntityCode { get; set; }
        public int ProjectId { get; set; }
        public string Status { get; set; }        
        public string StatusTransition { get; set; }
        /// <summary>
        /// Defaults to false, so a new instance allows nothing until set.
        /// </summary>
        public bool IsAllowed { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public int UpdateUserId { get; set; }
        public string UserName { get; set; }

        public int AssigneeUserId { get; set; }

        public string StatusTemporalTransition { get; set; }

    }
}
