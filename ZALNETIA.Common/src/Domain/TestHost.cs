/*
 * Describes one test host of a department rather than a project: its host name, configuration,
 * agent list and version, OS, activity state and run count. It holds values only, and nothing in
 * this class updates the last-activity date or status.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestHost : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>,
    IHasDateCreated, IHasDateUpdated, IHasDateOpened, IDeptSpecificDomainEntity,
    IHasCreator, IHasUpdateUser, IHasIsActive
    {
        [NonAuditable]
        public int Id { get; set; }

        [NonAuditable]
        public int DeptId { get; set; }

        /// <summary>
        /// Title is tagged NonAuditable, while HostName is not.
        /// </summary>
        [NonAuditable]
        public string Title { get; set; }

        public string HostName { get; set; }

        public string Description { get; set; }

        public string HostConfiguration { get; set; }

        /// <summary>
        /// Agents is an array that stays null until it is set, so readers must handle a missing
        /// list as well as an empty one.
        /// </summary>
        public string[] Agents { get; set; }

        public string OS { get; set; }

        public bool IsActive { get; set; }

        [NonAuditable]
        public DateTime DateOpened { get; set; }

        [NonAuditable]
        public DateTime DateCreated { get; set; }

        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// LastActivityDate is non-nullable, so it reads as default(DateTime) until set.
        /// </summary>
        [NonAuditable]
        public DateTime LastActivityDate { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }

        [NonAuditable]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// The assignee id is nullable here, unlike in Requirement and Test.
        /// </summary>
        [NonAuditable]
        public int? AssigneeUserId { get; set; }

        [NonAuditable]
        public string LastActivityStatus { get; set; }
        
        public string AgentVersion { get; set; }

        public string OpenedByName { get; set; }

        public string AssignedToName { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        [NonAuditable]
        public int NbrFiles { get; set; }

        [NonAuditable]
        public int NbrNotes { get; set; }

        /// <summary>
        /// SecurityToken is a Guid value, so an unset token is Guid.Empty rather than null.
        /// </summary>
        [NonAuditable]
        public Guid SecurityToken { get; set; }

        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }

        [NonAuditable]
        public int NbrTimesRun { get; set; }

        public int NbrLinkedTestConfigurations { get; set; }
    }
}
