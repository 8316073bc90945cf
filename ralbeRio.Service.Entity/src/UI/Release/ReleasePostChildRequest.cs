using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// The request to create a child release under the release named by ParentReleaseId in the
    /// project named by ProjectId. Both ids are bound from the route path, and the typed return
    /// declares ReleaseResponseSingle as the reply. Under DataContract only members marked
    /// DataMember are serialized. Each DataMember Name fixes the wire name, so a property can be
    /// renamed in code without changing the JSON contract, but changing a Name breaks existing
    /// clients. The explicit Custom1 to Custom90 properties sit alongside CustomFields and
    /// CustomValues, which their own comments say to use instead.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases/{ParentReleaseId}/children", "POST", Summary = "Create new child item for release")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleasePostChildRequest : IRequestDto, IProjectSpecificDto, IReturn<ReleaseResponseSingle>, ISequentialDto, ICustomSpecificDto
    {
        /// <summary>
        /// The ID of the folder containing the defect, or 0 if the defect is not in any folder
        /// </summary>
        [DataMember(Name = "FolderId")]
        [Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
        public int FolderId { get; set; }

        /// <summary>
        /// Custom1 field value
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Custom2 field value
        /// </summary>
        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        /// <summary>
        /// Custom3 field value
        /// </summary>
        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }

        /// <summary>
        /// Custom4 field value
        /// </summary>
        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        /// <summary>
        /// Custom5 field value
        /// </summary>
        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }

        /// <summary>
        /// Custom6 field value
        /// </summary>
        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        /// <summary>
        /// Custom7 field value
        /// </summary>
        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }

        /// <summary>
        /// Custom8 field value
        /// </summary>
        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        /// <summary>
        /// Custom9 field value
        /// </summary>
        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// Custom10 field value
        /// </summary>
        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        /// <summary>
        /// Custom11 field value
        /// </summary>
        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }

        /// <summary>
        /// Custom12 field value
        /// </summary>
        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        /// <summary>
        /// Custom13 field value
        /// </summary>
        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }

        /// <summary>
        /// Custom14 field value
        /// </summary>
        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        /// <summary>
        /// Custom15 field value
        /// </summary>
        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }

        /// <summary>
        /// Custom16 field value
        /// </summary>
        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        /// <summary>
        /// Custom17 field value
        /// </summary>
        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }

        /// <summary>
        /// Custom18 field value
        /// </summary>
        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        /// <summary>
        /// Custom19 field value
        /// </summary>
        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Custom20 field value
        /// </summary>
        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        /// <summary>
        /// Custom21 field value
        /// </summary>
        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }

        /// <summary>
        /// Custom22 field value
        /// </summary>
        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        /// <summary>
        /// Custom23 field value
        /// </summary>
        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }

        /// <summary>
        /// Custom24 field value
        /// </summary>
        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        /// <summary>
        /// Custom25 field value
        /// </summary>
        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }

        /// <summary>
        /// Custom26 field value
        /// </summary>
        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        /// <summary>
        /// Custom27 field value
        /// </summary>
        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }

        /// <summary>
        /// Custom28 field value
        /// </summary>
        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        /// <summary>
        /// Custom29 field value
        /// </summary>
        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }

        /// <summary>
        /// Custom30 field value
        /// </summary>
        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        /// <summary>
        /// Custom31 field value
        /// </summary>
        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }

        /// <summary>
        /// Custom32 field value
        /// </summary>
        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        /// <summary>
        /// Custom33 field value
        /// </summary>
        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }

        /// <summary>
        /// Custom34 field value
        /// </summary>
        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        /// <summary>
        /// Custom35 field value
        /// </summary>
        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }

        /// <summary>
        /// Custom36 field value
        /// </summary>
        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        /// <summary>
        /// Custom37 field value
        /// </summary>
        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }

        /// <summary>
        /// Custom38 field value
        /// </summary>
        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        /// <summary>
        /// Custom39 field value
        /// </summary>
        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }

        /// <summary>
        /// Custom40 field value
        /// </summary>
        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        /// <summary>
        /// Custom41 field value
        /// </summary>
        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }

        /// <summary>
        /// Custom42 field value
        /// </summary>
        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        /// <summary>
        /// Custom43 field value
        /// </summary>
        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }

        /// <summary>
        /// Custom44 field value
        /// </summary>
        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        /// <summary>
        /// Custom45 field value
        /// </summary>
        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }

        /// <summary>
        /// Custom46 field value
        /// </summary>
        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        /// <summary>
        /// Custom47 field value
        /// </summary>
        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }

        /// <summary>
        /// Custom48 field value
        /// </summary>
        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        /// <summary>
        /// Custom49 field value
        /// </summary>
        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// Custom50 field value
        /// </summary>
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        /// <summary>
        /// Custom51 field value
        /// </summary>
        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }

        /// <summary>
        /// Custom52 field value
        /// </summary>
        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        /// <summary>
        /// Custom53 field value
        /// </summary>
        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }

        /// <summary>
        /// Custom54 field value
        /// </summary>
        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        /// <summary>
        /// Custom55 field value
        /// </summary>
        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }

        /// <summary>
        /// Custom56 field value
        /// </summary>
        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        /// <summary>
        /// Custom57 field value
        /// </summary>
        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }

        /// <summary>
        /// Custom58 field value
        /// </summary>
        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        /// <summary>
        /// Custom59 field value
        /// </summary>
        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }

        /// <summary>
        /// Custom60 field value
        /// </summary>
        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        /// <summary>
        /// Custom61 field value
        /// </summary>
        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }

        /// <summary>
        /// Custom62 field value
        /// </summary>
        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        /// <summary>
        /// Custom63 field value
        /// </summary>
        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }

        /// <summary>
        /// Custom64 field value
        /// </summary>
        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        /// <summary>
        /// Custom65 field value
        /// </summary>
        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }

        /// <summary>
        /// Custom66 field value
        /// </summary>
        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        /// <summary>
        /// Custom67 field value
        /// </summary>
        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }

        /// <summary>
        /// Custom68 field value
        /// </summary>
        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        /// <summary>
        /// Custom69 field value
        /// </summary>
        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }

        /// <summary>
        /// Custom70 field value
        /// </summary>
        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        /// <summary>
        /// Custom71 field value
        /// </summary>
        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }

        /// <summary>
        /// Custom72 field value
        /// </summary>
        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        /// <summary>
        /// Custom73 field value
        /// </summary>
        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }

        /// <summary>
        /// Custom74 field value
        /// </summary>
        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        /// <summary>
        /// Custom75 field value
        /// </summary>
        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }

        /// <summary>
        /// Custom76 field value
        /// </summary>
        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        /// <summary>
        /// Custom77 field value
        /// </summary>
        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }

        /// <summary>
        /// Custom78 field value
        /// </summary>
        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        /// <summary>
        /// Custom79 field value
        /// </summary>
        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Custom80 field value
        /// </summary>
        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        /// <summary>
        /// Custom81 field value
        /// </summary>
        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }

        /// <summary>
        /// Custom82 field value
        /// </summary>
        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        /// <summary>
        /// Custom83 field value
        /// </summary>
        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }

        /// <summary>
        /// Custom84 field value
        /// </summary>
        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        /// <summary>
        /// Custom85 field value
        /// </summary>
        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }

        /// <summary>
        /// Custom86 field value
        /// </summary>
        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        /// <summary>
        /// Custom87 field value
        /// </summary>
        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }

        /// <summary>
        /// Custom88 field value
        /// </summary>
        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        /// <summary>
        /// Custom89 field value
        /// </summary>
        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 field value
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        /// <summary>
        /// The defect title (subject). Cannot be empty
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("The defect title (subject). Cannot be empty")]
        public string Title { get; set; }

        /// <summary>
        /// The defect status based on a choice list. Cannot be empty
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The defect status based on a choice list. Cannot be empty")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Actual date when the defect was fixed
        /// </summary>
        [DataMember(Name = "ActFinish")]
        [Description("Actual date when the defect was fixed")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Actual hours spent fixing the defect
        /// </summary>
        [DataMember(Name = "ActHrs")]
        [Description("Actual hours spent fixing the defect")]
        public float? ActHrs { get; set; }

        /// <summary>
        /// Actual start date for defect fixing
        /// </summary>
        [DataMember(Name = "ActStart")]
        [Description("Actual start date for defect fixing")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// Long description of the defect. Can include HTML markup
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("Long description of the defect. Can include HTML markup")]
        public string Description { get; set; }

        /// <summary>
        /// Estimated finish date for defect fixing
        /// </summary>
        [DataMember(Name = "EstFinishDate")]
        [Description("Estimated finish date for defect fixing")]
        public DateTime EstFinishDate { get; set; }

        /// <summary>
        /// Estimated hours to fix the defect
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [Description("Estimated hours to fix the defect")]
        public float? EstHrs { get; set; }

        /// <summary>
        /// Estimated remaining hours for defect fixing
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        [Description("Estimated remaining hours for defect fixing")]
        public float? EstHrsRemaining { get; set; }

        /// <summary>
        /// Estimated start date for working on the defect
        /// </summary>
        [DataMember(Name = "EstStartDate")]
        [Description("Estimated start date for working on the defect")]
        public DateTime EstStartDate { get; set; }

        /// <summary>
        /// This is a non-nullable int, so a body that omits it deserializes to 0. Code reading it
        /// cannot tell an absent value from an explicit 0. This id is separate from the route's
        /// ParentReleaseId and from Id.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        public int ReleaseId { get; set; }

        /// <summary>
        /// The name fields are plain strings with no validation in this class. Null is possible for
        /// each of them when the field is omitted.
        /// </summary>
        [DataMember(Name = "FullReleaseName")]
        public string FullReleaseName { get; set; }

        [DataMember(Name = "FullReleaseNameWithFolder")]
        public string FullReleaseNameWithFolder { get; set; }

        /// <summary>
        /// This is a free string with no validation in this class, so any value or null can arrive.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// This is a string companion to the int FolderId at the top of the class. The two are
        /// separate fields and are not kept in step here.
        /// </summary>
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        /// <summary>
        /// This is nullable, so an omitted Id stays null rather than becoming 0. Code that reads it
        /// can tell a missing value from a zero.
        /// </summary>
        [DataMember(Name = "Id")]
        public int? Id { get; set; }

        /// <summary>
        /// An omitted owner arrives as 0. Any check for "no owner" has to treat 0 as that case.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// An omitted assignee arrives as 0, the same as OwnerUserId. AssignedToName is carried
        /// separately and is not derived from this id here.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// DateTime is a value type. When the field is omitted it holds DateTime.MinValue rather
        /// than null, so a check for a missing date has to compare against that value.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// This is non-nullable like DateCreated, so an omitted value arrives as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// An omitted value deserializes to 0. The same holds for UpdateUserId.
        /// </summary>
        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        /// <summary>
        /// This is non-nullable, so a missing value arrives as 0.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// This is a nullable bool, so there are three states. Null means the client did not say,
        /// which differs from an explicit false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// An omitted SeqNum arrives as 0. ParentSeqNum below is nullable, so only that one can be
        /// absent as null.
        /// </summary>
        [DataMember(Name = "SeqNum")]
        public int SeqNum { get; set; }

        /// <summary>
        /// An omitted ImportId arrives as 0.
        /// </summary>
        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "ParentName")]
        public string ParentName { get; set; }

        [DataMember(Name = "UpdatedUserName")]
        public string UpdatedUserName { get; set; }

        [DataMember(Name = "CreatedUserName")]
        public string CreatedUserName { get; set; }

        /// <summary>
        /// This is nullable, so a missing parent sequence number is null rather than 0.
        /// </summary>
        [DataMember(Name = "ParentSeqNum")]
        public int? ParentSeqNum { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        /// <summary>
        /// This is nullable, so an omitted note count stays null and is not read as zero notes.
        /// </summary>
        [DataMember(Name = "NbrNotes")]
        public int? NbrNotes { get; set; }

        /// <summary>
        /// This is nullable, like NbrNotes. NbrFilesNotSecured is a separate nullable count.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        public int? NbrFiles { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// This is non-nullable, so an omitted value means 0 escalations. It is paired with the
        /// nullable DateLastEscalated and LastEscalationRuleId.
        /// </summary>
        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// Unlike the other dates in this request it is nullable, so "never escalated" can be sent
        /// as null instead of a sentinel date.
        /// </summary>
        [DataMember(Name = "DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// This is nullable, so no rule is represented as null. LastEscalationRule carries the name
        /// as a separate string.
        /// </summary>
        [DataMember(Name = "LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        [DataMember(Name = "NbrFilesNotSecured")]
        public int? NbrFilesNotSecured { get; set; }

        /// <summary>
        /// The counts from NbrProjectPlans to NbrLinkedTests are all non-nullable ints. Each one
        /// defaults to 0 when it is left out of the body.
        /// </summary>
        [DataMember(Name = "NbrProjectPlans")]
        public int NbrProjectPlans { get; set; }

        [DataMember(Name = "NbrProjectPlanTasks")]
        public int NbrProjectPlanTasks { get; set; }

        [DataMember(Name = "NbrQuickTasks")]
        public int NbrQuickTasks { get; set; }

        [DataMember(Name = "NbrRequirements")]
        public int NbrRequirements { get; set; }

        [DataMember(Name = "NbrTestSets")]
        public int NbrTestSets { get; set; }

        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }

        [DataMember(Name = "NbrTestCases")]
        public int NbrTestCases { get; set; }

        [DataMember(Name = "NbrDefects")]
        public int NbrDefects { get; set; }

        [DataMember(Name = "NbrLinkedTests")]
        public int NbrLinkedTests { get; set; }

        /// <summary>
        /// This is a plain bool, so when the field is omitted it deserializes to false.
        /// </summary>
        [DataMember(Name = "IsAutoAdjustEstDates")]
        public bool IsAutoAdjustEstDates { get; set; }

        /// <summary>
        /// This is nullable, so an unknown percentage is null rather than 0 percent. No range is
        /// enforced in this class.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int? PctComplete { get; set; }

        /// <summary>
        /// This is an int percentage paired with ProjectedVarianceHrs, which is a float. The two
        /// can be sent independently, and either can be null.
        /// </summary>
        [DataMember(Name = "ProjectedVariancePct")]
        public int? ProjectedVariancePct { get; set; }

        /// <summary>
        /// This is a nullable float, like the ActHrs and EstHrs fields above.
        /// </summary>
        [DataMember(Name = "ProjectedVarianceHrs")]
        public float? ProjectedVarianceHrs { get; set; }

        /// <summary>
        /// This is non-nullable, so it defaults to 0 when omitted. The same holds for NbrBuilds.
        /// </summary>
        [DataMember(Name = "NbrIterations")]
        public int NbrIterations { get; set; }

        [DataMember(Name = "NbrBuilds")]
        public int NbrBuilds { get; set; }

        /// <summary>
        /// This is nullable, so it stays null when it is not sent. TestRunNbr behaves the same way.
        /// </summary>
        [DataMember(Name = "LinkNbr")]
        public int? LinkNbr { get; set; }

        [DataMember(Name = "TestRunNbr")]
        public int? TestRunNbr { get; set; }

        /// <summary>
        /// Collections of custom field values. Use it instead of explicit Custom* properties
        /// </summary>
        [DataMember(Name = "CustomFields")]
        public List<ralbeRio.Service.Entity.Common.CustomField> CustomFields { get; set; }

        /// <summary>
        /// Collections of custom field values (ordered sequentially). Use it instead of explicit Custom* properties
        /// </summary>
        [DataMember(Name = "CustomValues")]
        public List<string> CustomValues { get; set; }

        #region API documentation

        /// <summary>
        /// ID of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the release
        /// </summary>
        [DataMember(Name = "ParentReleaseId", IsRequired = true)]
        [ApiMember(Name = "ParentReleaseId", ParameterType = "path", IsRequired = true)]
        public int ParentReleaseId { get; set; }

        #endregion

        #region ISequentialDto

        /// <summary>
        /// Indicates if API call is request for list of all items or for identity set
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        #endregion
    }
}
