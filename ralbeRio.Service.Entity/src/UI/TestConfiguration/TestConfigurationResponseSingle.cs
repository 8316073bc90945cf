/*
 * Carries one test configuration record back to the UI. It holds the record's keys, folder and
 * owner data, audit stamps, file and note counts, a few environment strings, ninety free-form
 * custom string slots and a map of linked items. The class has no logic, and every member is an
 * optional DataMember whose wire name equals its property name. Unset value-type members hold
 * their defaults (0, false, DateTime.MinValue), while unset strings, nullable members and the
 * dictionary stay null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestConfiguration
{
    /// <summary>
    /// IRelatedTo names the domain type by its full path. Inside namespace
    /// ralbeRio.Service.Entity.UI.TestConfiguration, the bare name TestConfiguration resolves to
    /// that enclosing namespace before the using directive for ZALNETIA.Common.Domain is consulted.
    /// </summary>
    [ApiAttribute()]
    [DataContract]
    public class TestConfigurationResponseSingle : IResponseDto
                                                 , IEntityIdSpecificDto<Int32>
                                                 , IProjectSpecificDto
                                                 , ICustomSpecificDto
                                                 , IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>
                                                 , ILinkedItemsDto
                                                 , ILinkedItemId
    {
        #region IEntityRequestDto implementation

        /// <summary>
        /// IsRequired is false on every member here, so a payload missing Id still deserializes,
        /// with Id left at 0.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = false)]
        public Int32 Id { get; set; }

        #endregion

        /// <summary>
        /// The Name argument, not the property name, sets the wire key. Both match here, so
        /// renaming a property alone leaves the payload unchanged, while editing Name changes the
        /// key for every client.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = false)]
        public Int32 ProjectId { get; set; }

        /// <summary>
        /// Nullable, unlike ProjectId, so null stays distinct from folder 0. FolderName is a
        /// separate string, and nothing in this class keeps the two in step.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = false)]
        public Int32? FolderId { get; set; }

        /// <summary>
        /// Title and Description are free text, and this class sets no length limit and allows
        /// null.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = false)]
        public String Title { get; set; }

        [DataMember(Name = "Description", IsRequired = false)]
        public String Description { get; set; }

        /// <summary>
        /// A non-nullable Boolean, so a response built without setting it reports false.
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = false)]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// CreateUserId and UpdateUserId are bare ints with no name members beside them, so 0 is
        /// what an unset id looks like.
        /// </summary>
        [DataMember(Name = "CreateUserId", IsRequired = false)]
        public Int32 CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId", IsRequired = false)]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset date is DateTime.MinValue rather than null. The
        /// class fixes no DateTimeKind.
        /// </summary>
        [DataMember(Name = "DateCreated", IsRequired = false)]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Set separately from DateCreated; the class derives neither date from the other.
        /// </summary>
        [DataMember(Name = "DateUpdated", IsRequired = false)]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// OwnerUserId and OwnerName travel as separate members, and the class copies no value
        /// between them. Whoever fills the response must set both.
        /// </summary>
        [DataMember(Name = "OwnerUserId", IsRequired = false)]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "OwnerName", IsRequired = false)]
        public string OwnerName { get; set; }

        /// <summary>
        /// The counts are plain ints, so 0 stands both for none and for not filled in. This one is
        /// kept apart from NbrFiles and is not computed from it.
        /// </summary>
        [DataMember(Name = "NbrFilesNotSecured", IsRequired = false)]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name = "FolderName", IsRequired = false)]
        public string FolderName { get; set; }

        [DataMember(Name = "UserName", IsRequired = false)]
        public string UserName { get; set; }


        [DataMember(Name = "NbrFiles", IsRequired = false)]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes", IsRequired = false)]
        public int NbrNotes { get; set; }

        /// <summary>
        /// Travels beside NbrNotes but is not derived from it, and the class sets no length rule.
        /// </summary>
        [DataMember(Name = "NotesDescription", IsRequired = false)]
        public string NotesDescription { get; set; }

        /// <summary>
        /// OriginalId and ImportId are plain ints, so a response reports 0 when neither is set.
        /// </summary>
        [DataMember(Name = "OriginalId", IsRequired = false)]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId", IsRequired = false)]
        public int ImportId { get; set; }


        /// <summary>
        /// IsCBT, OperatingSystem, Browser and Resolution sit together. The strings are free text
        /// with no format enforced here, and IsCBT defaults to false.
        /// </summary>
        [DataMember(Name = "IsCBT", IsRequired = false)]
        public Boolean IsCBT { get; set; }

        [DataMember(Name = "OperatingSystem", IsRequired = false)]
        public String OperatingSystem { get; set; }

        [DataMember(Name = "Browser", IsRequired = false)]
        public String Browser { get; set; }

        [DataMember(Name = "Resolution", IsRequired = false)]
        public String Resolution { get; set; }
        #region Customs

        /// <summary>
        /// Custom1 through Custom90 are ninety string slots, all optional and null until set. The
        /// class gives them no typing, so a number, date or list stored in one travels as text, and
        /// its format is up to whoever writes and reads it.
        /// </summary>
        [DataMember(Name = "Custom1", IsRequired = false)]
        public string Custom1 { get; set; }

        [DataMember(Name = "Custom2", IsRequired = false)]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3", IsRequired = false)]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4", IsRequired = false)]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5", IsRequired = false)]
        public string Custom5 { get; set; }

        [DataMember(Name = "Custom6", IsRequired = false)]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7", IsRequired = false)]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8", IsRequired = false)]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9", IsRequired = false)]
        public string Custom9 { get; set; }

        [DataMember(Name = "Custom10", IsRequired = false)]
        public string Custom10 { get; set; }

        [DataMember(Name = "Custom11", IsRequired = false)]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12", IsRequired = false)]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13", IsRequired = false)]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14", IsRequired = false)]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15", IsRequired = false)]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16", IsRequired = false)]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17", IsRequired = false)]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18", IsRequired = false)]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19", IsRequired = false)]
        public string Custom19 { get; set; }

        [DataMember(Name = "Custom20", IsRequired = false)]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21", IsRequired = false)]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22", IsRequired = false)]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23", IsRequired = false)]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24", IsRequired = false)]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25", IsRequired = false)]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26", IsRequired = false)]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27", IsRequired = false)]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28", IsRequired = false)]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29", IsRequired = false)]
        public string Custom29 { get; set; }

        [DataMember(Name = "Custom30", IsRequired = false)]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31", IsRequired = false)]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32", IsRequired = false)]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33", IsRequired = false)]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34", IsRequired = false)]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35", IsRequired = false)]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36", IsRequired = false)]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37", IsRequired = false)]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38", IsRequired = false)]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39", IsRequired = false)]
        public string Custom39 { get; set; }

        [DataMember(Name = "Custom40", IsRequired = false)]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41", IsRequired = false)]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42", IsRequired = false)]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43", IsRequired = false)]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44", IsRequired = false)]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45", IsRequired = false)]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46", IsRequired = false)]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47", IsRequired = false)]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48", IsRequired = false)]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49", IsRequired = false)]
        public string Custom49 { get; set; }

        [DataMember(Name = "Custom50", IsRequired = false)]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51", IsRequired = false)]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52", IsRequired = false)]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53", IsRequired = false)]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54", IsRequired = false)]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55", IsRequired = false)]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56", IsRequired = false)]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57", IsRequired = false)]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58", IsRequired = false)]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59", IsRequired = false)]
        public string Custom59 { get; set; }

        [DataMember(Name = "Custom60", IsRequired = false)]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61", IsRequired = false)]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62", IsRequired = false)]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63", IsRequired = false)]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64", IsRequired = false)]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65", IsRequired = false)]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66", IsRequired = false)]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67", IsRequired = false)]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68", IsRequired = false)]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69", IsRequired = false)]
        public string Custom69 { get; set; }

        [DataMember(Name = "Custom70", IsRequired = false)]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71", IsRequired = false)]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72", IsRequired = false)]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73", IsRequired = false)]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74", IsRequired = false)]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75", IsRequired = false)]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76", IsRequired = false)]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77", IsRequired = false)]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78", IsRequired = false)]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79", IsRequired = false)]
        public string Custom79 { get; set; }

        [DataMember(Name = "Custom80", IsRequired = false)]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81", IsRequired = false)]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82", IsRequired = false)]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83", IsRequired = false)]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84", IsRequired = false)]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85", IsRequired = false)]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86", IsRequired = false)]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87", IsRequired = false)]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88", IsRequired = false)]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89", IsRequired = false)]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the last slot. Adding another needs both a new property and a DataMember
        /// attribute, because under a DataContract only marked members are serialized.
        /// </summary>
        [DataMember(Name = "Custom90", IsRequired = false)]
        public string Custom90 { get; set; }

        #endregion

        /// <summary>
        /// String keys map to int values. The map stays null unless set, so readers must handle a
        /// null map as well as an empty one. Dictionary.Add throws on a second entry with the same
        /// key, while the indexer overwrites it.
        /// </summary>
        [DataMember(Name = "LinkedItems", IsRequired = false)]
        public Dictionary<string, int> LinkedItems { get; set; }

        /// <summary>
        /// Nullable, so a response with no single linked id carries null rather than 0. It is set
        /// separately from the LinkedItems map.
        /// </summary>
        [DataMember(Name = "LinkedItemId", IsRequired = false)]
        public int? LinkedItemId { get; set; }
    }
}
