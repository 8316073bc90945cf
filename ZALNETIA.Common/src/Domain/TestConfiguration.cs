/*
 * Holds one test configuration of a project: title, description, owner, folder, file and note
 * counters, and counts of linked items. It also describes an environment by operating system,
 * browser and resolution, flagged by IsCBT. It carries values only and computes nothing.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestConfiguration:CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity,
    IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasFolder, IHasIsActive, IHasOwner, IHasCreator, IHasTitle
    {
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>
        /// FolderId is tagged NonAuditable, while FolderName and FolderIsActive are not.
        /// </summary>
        [NonAuditable]
        public int FolderId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }
        
        [NonAuditable]
        public int UpdateUserId { get; set; }

        [NonAuditable]
        public DateTime DateCreated { get; set; }

        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        [NonAuditable]
        public int OwnerUserId { get; set; }

        public string OwnerName { get; set; }

        [NonAuditable]
        public int NbrFilesNotSecured { get; set; }
        
        public string FolderName { get; set; }

        public bool FolderIsActive { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        [NonAuditable]
        public int NbrFiles { get; set; }

        [NonAuditable]
        public int NbrNotes { get; set; }

        [NonAuditable]
        public string NotesDescription { get; set; }

        [NonAuditable]
        public int OriginalId { get; set; }

        [NonAuditable]
        public int ImportId { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        /// <summary>
        /// IsCBT is a plain bool next to three free-form strings. Nothing here requires the strings
        /// to be filled when it is true or empty when it is false.
        /// </summary>
        public bool IsCBT { get; set; }

        public string OperatingSystem { get; set; }

        public string Browser { get; set; }

        public string Resolution { get; set; }

        /// <summary>
        /// The counters of linked items carry no NonAuditable tag, and each reads 0 unless set.
        /// </summary>
        public int NbrLinkedTestConfigurations { get; set; }
    
        public int NbrLinkedContacts { get; set; }
   
        public int NbrLinkedBugs { get; set; }
    
        public int NbrLinkedFunctionalSpecs { get; set; }
    
        public int NbrLinkedTestSets { get; set; }
    
        public int NbrLinkedTests { get; set; }

        public int NbrLinkedTestHosts { get; set; }

        /// <summary>
        /// CustomFields stays null unless assigned, so readers must allow for a missing sequence.
        /// </summary>
        [NonAuditable]
        public IEnumerable<CustomField> CustomFields { get; set; }


    }
}
