using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// Request body for adding a release to a project, sent as a POST to the project's releases
    /// route. The project comes from the path segment and the reply is a single release. Every
    /// member is a plain settable property, so it doesn't enforce any of the rules its descriptions
    /// state. Any check, such as a non-empty title or status, has to be done wherever the request
    /// is handled. Each DataMember name matches its property name exactly, so renaming a property
    /// without keeping the Name value would change the wire contract clients depend on.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases", "POST", Summary = "Add release", Notes = "*release service notes*")]
    public class ReleasePostRequest : IRequestPost, IRequestDto, IProjectSpecificDto, IReturn<ReleaseResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Release>, ISequentialDto, ICustomSpecificDto
    {
        #region Base Properties

        /// <summary>
        /// The ID of the folder containing the release, or 0 if the release is not in any folder
        /// </summary>
        [DataMember(Name = "FolderId")]
        [System.ComponentModel.Description("The ID of the folder containing the release, or 0 if the release is not in any folder")]
        public int FolderId { get; set; }

        /// <summary>
        /// Custom1 field value
        /// </summary>
        [DataMember(Name = "Custom1")]
        [System.ComponentModel.Description("Custom1 field value")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Custom2 field value
        /// </summary>
        [DataMember(Name = "Custom2")]
        [System.ComponentModel.Description("Custom2 field value")]
        public string Custom2 { get; set; }

        /// <summary>
        /// Custom3 field value
        /// </summary>
        [DataMember(Name = "Custom3")]
        [System.ComponentModel.Description("Custom3 field value")]
        public string Custom3 { get; set; }

        /// <summary>
        /// Custom4 field value
        /// </summary>
        [DataMember(Name = "Custom4")]
        [System.ComponentModel.Description("Custom4 field value")]
        public string Custom4 { get; set; }

        /// <summary>
        /// Custom5 field value
        /// </summary>
        [DataMember(Name = "Custom5")]
        [System.ComponentModel.Description("Custom5 field value")]
        public string Custom5 { get; set; }

        /// <summary>
        /// Custom6 field value
        /// </summary>
        [DataMember(Name = "Custom6")]
        [System.ComponentModel.Description("Custom6 field value")]
        public string Custom6 { get; set; }

        /// <summary>
        /// Custom7 field value
        /// </summary>
        [DataMember(Name = "Custom7")]
        [System.ComponentModel.Description("Custom7 field value")]
        public string Custom7 { get; set; }

        /// <summary>
        /// Custom8 field value
        /// </summary>
        [DataMember(Name = "Custom8")]
        [System.ComponentModel.Description("Custom8 field value")]
        public string Custom8 { get; set; }

        /// <summary>
        /// Custom9 field value
        /// </summary>
        [DataMember(Name = "Custom9")]
        [System.ComponentModel.Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// Custom10 field value
        /// </summary>
        [DataMember(Name = "Custom10")]
        [System.ComponentModel.Description("Custom10 field value")]
        public string Custom10 { get; set; }

        /// <summary>
        /// Custom11 field value
        /// </summary>
        [DataMember(Name = "Custom11")]
        [System.ComponentModel.Description("Custom11 field value")]
        public string Custom11 { get; set; }

        /// <summary>
        /// Custom12 field value
        /// </summary>
        [DataMember(Name = "Custom12")]
        [System.ComponentModel.Description("Custom12 field value")]
        public string Custom12 { get; set; }

        /// <summary>
        /// Custom13 field value
        /// </summary>
        [DataMember(Name = "Custom13")]
        [System.ComponentModel.Description("Custom13 field value")]
        public string Custom13 { get; set; }

        /// <summary>
        /// Custom14 field value
        /// </summary>
        [DataMember(Name = "Custom14")]
        [System.ComponentModel.Description("Custom14 field value")]
        public string Custom14 { get; set; }

        /// <summary>
        /// Custom15 field value
        /// </summary>
        [DataMember(Name = "Custom15")]
        [System.ComponentModel.Description("Custom15 field value")]
        public string Custom15 { get; set; }

        /// <summary>
        /// Custom16 field value
        /// </summary>
        [DataMember(Name = "Custom16")]
        [System.ComponentModel.Description("Custom16 field value")]
        public string Custom16 { get; set; }

        /// <summary>
        /// Custom17 field value
        /// </summary>
        [DataMember(Name = "Custom17")]
        [System.ComponentModel.Description("Custom17 field value")]
        public string Custom17 { get; set; }

        /// <summary>
        /// Custom18 field value
        /// </summary>
        [DataMember(Name = "Custom18")]
        [System.ComponentModel.Description("Custom18 field value")]
        public string Custom18 { get; set; }

        /// <summary>
        /// Custom19 field value
        /// </summary>
        [DataMember(Name = "Custom19")]
        [System.ComponentModel.Description("Custom19 field value")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Custom20 field value
        /// </summary>
        [DataMember(Name = "Custom20")]
        [System.ComponentModel.Description("Custom20 field value")]
        public string Custom20 { get; set; }

        /// <summary>
        /// Custom21 field value
        /// </summary>
        [DataMember(Name = "Custom21")]
        [System.ComponentModel.Description("Custom21 field value")]
        public string Custom21 { get; set; }

        /// <summary>
        /// Custom22 field value
        /// </summary>
        [DataMember(Name = "Custom22")]
        [System.ComponentModel.Description("Custom22 field value")]
        public string Custom22 { get; set; }

        /// <summary>
        /// Custom23 field value
        /// </summary>
        [DataMember(Name = "Custom23")]
        [System.ComponentModel.Description("Custom23 field value")]
        public string Custom23 { get; set; }

        /// <summary>
        /// Custom24 field value
        /// </summary>
        [DataMember(Name = "Custom24")]
        [System.ComponentModel.Description("Custom24 field value")]
        public string Custom24 { get; set; }

        /// <summary>
        /// Custom25 field value
        /// </summary>
        [DataMember(Name = "Custom25")]
        [System.ComponentModel.Description("Custom25 field value")]
        public string Custom25 { get; set; }

        /// <summary>
        /// Custom26 field value
        /// </summary>
        [DataMember(Name = "Custom26")]
        [System.ComponentModel.Description("Custom26 field value")]
        public string Custom26 { get; set; }

        /// <summary>
        /// Custom27 field value
        /// </summary>
        [DataMember(Name = "Custom27")]
        [System.ComponentModel.Description("Custom27 field value")]
        public string Custom27 { get; set; }

        /// <summary>
        /// Custom28 field value
        /// </summary>
        [DataMember(Name = "Custom28")]
        [System.ComponentModel.Description("Custom28 field value")]
        public string Custom28 { get; set; }

        /// <summary>
        /// Custom29 field value
        /// </summary>
        [DataMember(Name = "Custom29")]
        [System.ComponentModel.Description("Custom29 field value")]
        public string Custom29 { get; set; }

        /// <summary>
        /// Custom30 field value
        /// </summary>
        [DataMember(Name = "Custom30")]
        [System.ComponentModel.Description("Custom30 field value")]
        public string Custom30 { get; set; }

        /// <summary>
        /// Custom31 field value
        /// </summary>
        [DataMember(Name = "Custom31")]
        [System.ComponentModel.Description("Custom31 field value")]
        public string Custom31 { get; set; }

        /// <summary>
        /// Custom32 field value
        /// </summary>
        [DataMember(Name = "Custom32")]
        [System.ComponentModel.Description("Custom32 field value")]
        public string Custom32 { get; set; }

        /// <summary>
        /// Custom33 field value
        /// </summary>
        [DataMember(Name = "Custom33")]
        [System.ComponentModel.Description("Custom33 field value")]
        public string Custom33 { get; set; }

        /// <summary>
        /// Custom34 field value
        /// </summary>
        [DataMember(Name = "Custom34")]
        [System.ComponentModel.Description("Custom34 field value")]
        public string Custom34 { get; set; }

        /// <summary>
        /// Custom35 field value
        /// </summary>
        [DataMember(Name = "Custom35")]
        [System.ComponentModel.Description("Custom35 field value")]
        public string Custom35 { get; set; }

        /// <summary>
        /// Custom36 field value
        /// </summary>
        [DataMember(Name = "Custom36")]
        [System.ComponentModel.Description("Custom36 field value")]
        public string Custom36 { get; set; }

        /// <summary>
        /// Custom37 field value
        /// </summary>
        [DataMember(Name = "Custom37")]
        [System.ComponentModel.Description("Custom37 field value")]
        public string Custom37 { get; set; }

        /// <summary>
        /// Custom38 field value
        /// </summary>
        [DataMember(Name = "Custom38")]
        [System.ComponentModel.Description("Custom38 field value")]
        public string Custom38 { get; set; }

        /// <summary>
        /// Custom39 field value
        /// </summary>
        [DataMember(Name = "Custom39")]
        [System.ComponentModel.Description("Custom39 field value")]
        public string Custom39 { get; set; }

        /// <summary>
        /// Custom40 field value
        /// </summary>
        [DataMember(Name = "Custom40")]
        [System.ComponentModel.Description("Custom40 field value")]
        public string Custom40 { get; set; }

        /// <summary>
        /// Custom41 field value
        /// </summary>
        [DataMember(Name = "Custom41")]
        [System.ComponentModel.Description("Custom41 field value")]
        public string Custom41 { get; set; }

        /// <summary>
        /// Custom42 field value
        /// </summary>
        [DataMember(Name = "Custom42")]
        [System.ComponentModel.Description("Custom42 field value")]
        public string Custom42 { get; set; }

        /// <summary>
        /// Custom43 field value
        /// </summary>
        [DataMember(Name = "Custom43")]
        [System.ComponentModel.Description("Custom43 field value")]
        public string Custom43 { get; set; }

        /// <summary>
        /// Custom44 field value
        /// </summary>
        [DataMember(Name = "Custom44")]
        [System.ComponentModel.Description("Custom44 field value")]
        public string Custom44 { get; set; }

        /// <summary>
        /// Custom45 field value
        /// </summary>
        [DataMember(Name = "Custom45")]
        [System.ComponentModel.Description("Custom45 field value")]
        public string Custom45 { get; set; }

        /// <summary>
        /// Custom46 field value
        /// </summary>
        [DataMember(Name = "Custom46")]
        [System.ComponentModel.Description("Custom46 field value")]
        public string Custom46 { get; set; }

        /// <summary>
        /// Custom47 field value
        /// </summary>
        [DataMember(Name = "Custom47")]
        [System.ComponentModel.Description("Custom47 field value")]
        public string Custom47 { get; set; }

        /// <summary>
        /// Custom48 field value
        /// </summary>
        [DataMember(Name = "Custom48")]
        [System.ComponentModel.Description("Custom48 field value")]
        public string Custom48 { get; set; }

        /// <summary>
        /// Custom49 field value
        /// </summary>
        [DataMember(Name = "Custom49")]
        [System.ComponentModel.Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// Custom50 field value
        /// </summary>
        [DataMember(Name = "Custom50")]
        [System.ComponentModel.Description("Custom50 field value")]
        public string Custom50 { get; set; }

        /// <summary>
        /// Custom51 field value
        /// </summary>
        [DataMember(Name = "Custom51")]
        [System.ComponentModel.Description("Custom51 field value")]
        public string Custom51 { get; set; }

        /// <summary>
        /// Custom52 field value
        /// </summary>
        [DataMember(Name = "Custom52")]
        [System.ComponentModel.Description("Custom52 field value")]
        public string Custom52 { get; set; }

        /// <summary>
        /// Custom53 field value
        /// </summary>
        [DataMember(Name = "Custom53")]
        [System.ComponentModel.Description("Custom53 field value")]
        public string Custom53 { get; set; }

        /// <summary>
        /// Custom54 field value
        /// </summary>
        [DataMember(Name = "Custom54")]
        [System.ComponentModel.Description("Custom54 field value")]
        public string Custom54 { get; set; }

        /// <summary>
        /// Custom55 field value
        /// </summary>
        [DataMember(Name = "Custom55")]
        [System.ComponentModel.Description("Custom55 field value")]
        public string Custom55 { get; set; }

        /// <summary>
        /// Custom56 field value
        /// </summary>
        [DataMember(Name = "Custom56")]
        [System.ComponentModel.Description("Custom56 field value")]
        public string Custom56 { get; set; }

        /// <summary>
        /// Custom57 field value
        /// </summary>
        [DataMember(Name = "Custom57")]
        [System.ComponentModel.Description("Custom57 field value")]
        public string Custom57 { get; set; }

        /// <summary>
        /// Custom58 field value
        /// </summary>
        [DataMember(Name = "Custom58")]
        [System.ComponentModel.Description("Custom58 field value")]
        public string Custom58 { get; set; }

        /// <summary>
        /// Custom59 field value
        /// </summary>
        [DataMember(Name = "Custom59")]
        [System.ComponentModel.Description("Custom59 field value")]
        public string Custom59 { get; set; }

        /// <summary>
        /// Custom60 field value
        /// </summary>
        [DataMember(Name = "Custom60")]
        [System.ComponentModel.Description("Custom60 field value")]
        public string Custom60 { get; set; }

        /// <summary>
        /// Custom61 field value
        /// </summary>
        [DataMember(Name = "Custom61")]
        [System.ComponentModel.Description("Custom61 field value")]
        public string Custom61 { get; set; }

        /// <summary>
        /// Custom62 field value
        /// </summary>
        [DataMember(Name = "Custom62")]
        [System.ComponentModel.Description("Custom62 field value")]
        public string Custom62 { get; set; }

        /// <summary>
        /// Custom63 field value
        /// </summary>
        [DataMember(Name = "Custom63")]
        [System.ComponentModel.Description("Custom63 field value")]
        public string Custom63 { get; set; }

        /// <summary>
        /// Custom64 field value
        /// </summary>
        [DataMember(Name = "Custom64")]
        [System.ComponentModel.Description("Custom64 field value")]
        public string Custom64 { get; set; }

        /// <summary>
        /// Custom65 field value
        /// </summary>
        [DataMember(Name = "Custom65")]
        [System.ComponentModel.Description("Custom65 field value")]
        public string Custom65 { get; set; }

        /// <summary>
        /// Custom66 field value
        /// </summary>
        [DataMember(Name = "Custom66")]
        [System.ComponentModel.Description("Custom66 field value")]
        public string Custom66 { get; set; }

        /// <summary>
        /// Custom67 field value
        /// </summary>
        [DataMember(Name = "Custom67")]
        [System.ComponentModel.Description("Custom67 field value")]
        public string Custom67 { get; set; }

        /// <summary>
        /// Custom68 field value
        /// </summary>
        [DataMember(Name = "Custom68")]
        [System.ComponentModel.Description("Custom68 field value")]
        public string Custom68 { get; set; }

        /// <summary>
        /// Custom69 field value
        /// </summary>
        [DataMember(Name = "Custom69")]
        [System.ComponentModel.Description("Custom69 field value")]
        public string Custom69 { get; set; }

        /// <summary>
        /// Custom70 field value
        /// </summary>
        [DataMember(Name = "Custom70")]
        [System.ComponentModel.Description("Custom70 field value")]
        public string Custom70 { get; set; }

        /// <summary>
        /// Custom71 field value
        /// </summary>
        [DataMember(Name = "Custom71")]
        [System.ComponentModel.Description("Custom71 field value")]
        public string Custom71 { get; set; }

        /// <summary>
        /// Custom72 field value
        /// </summary>
        [DataMember(Name = "Custom72")]
        [System.ComponentModel.Description("Custom72 field value")]
        public string Custom72 { get; set; }

        /// <summary>
        /// Custom73 field value
        /// </summary>
        [DataMember(Name = "Custom73")]
        [System.ComponentModel.Description("Custom73 field value")]
        public string Custom73 { get; set; }

        /// <summary>
        /// Custom74 field value
        /// </summary>
        [DataMember(Name = "Custom74")]
        [System.ComponentModel.Description("Custom74 field value")]
        public string Custom74 { get; set; }

        /// <summary>
        /// Custom75 field value
        /// </summary>
        [DataMember(Name = "Custom75")]
        [System.ComponentModel.Description("Custom75 field value")]
        public string Custom75 { get; set; }

        /// <summary>
        /// Custom76 field value
        /// </summary>
        [DataMember(Name = "Custom76")]
        [System.ComponentModel.Description("Custom76 field value")]
        public string Custom76 { get; set; }

        /// <summary>
        /// Custom77 field value
        /// </summary>
        [DataMember(Name = "Custom77")]
        [System.ComponentModel.Description("Custom77 field value")]
        public string Custom77 { get; set; }

        /// <summary>
        /// Custom78 field value
        /// </summary>
        [DataMember(Name = "Custom78")]
        [System.ComponentModel.Description("Custom78 field value")]
        public string Custom78 { get; set; }

        /// <summary>
        /// Custom79 field value
        /// </summary>
        [DataMember(Name = "Custom79")]
        [System.ComponentModel.Description("Custom79 field value")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Custom80 field value
        /// </summary>
        [DataMember(Name = "Custom80")]
        [System.ComponentModel.Description("Custom80 field value")]
        public string Custom80 { get; set; }

        /// <summary>
        /// Custom81 field value
        /// </summary>
        [DataMember(Name = "Custom81")]
        [System.ComponentModel.Description("Custom81 field value")]
        public string Custom81 { get; set; }

        /// <summary>
        /// Custom82 field value
        /// </summary>
        [DataMember(Name = "Custom82")]
        [System.ComponentModel.Description("Custom82 field value")]
        public string Custom82 { get; set; }

        /// <summary>
        /// Custom83 field value
        /// </summary>
        [DataMember(Name = "Custom83")]
        [System.ComponentModel.Description("Custom83 field value")]
        public string Custom83 { get; set; }

        /// <summary>
        /// Custom84 field value
        /// </summary>
        [DataMember(Name = "Custom84")]
        [System.ComponentModel.Description("Custom84 field value")]
        public string Custom84 { get; set; }

        /// <summary>
        /// Custom85 field value
        /// </summary>
        [DataMember(Name = "Custom85")]
        [System.ComponentModel.Description("Custom85 field value")]
        public string Custom85 { get; set; }

        /// <summary>
        /// Custom86 field value
        /// </summary>
        [DataMember(Name = "Custom86")]
        [System.ComponentModel.Description("Custom86 field value")]
        public string Custom86 { get; set; }

        /// <summary>
        /// Custom87 field value
        /// </summary>
        [DataMember(Name = "Custom87")]
        [System.ComponentModel.Description("Custom87 field value")]
        public string Custom87 { get; set; }

        /// <summary>
        /// Custom88 field value
        /// </summary>
        [DataMember(Name = "Custom88")]
        [System.ComponentModel.Description("Custom88 field value")]
        public string Custom88 { get; set; }

        /// <summary>
        /// Custom89 field value
        /// </summary>
        [DataMember(Name = "Custom89")]
        [System.ComponentModel.Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 field value
        /// </summary>
        [DataMember(Name = "Custom90")]
        [System.ComponentModel.Description("Custom90 field value")]
        public string Custom90 { get; set; }
        #endregion

        #region Entity Base Properties
        /// <summary>
        /// The defect title (subject). Cannot be empty
        /// </summary>
        [DataMember(Name = "Title")]
        [System.ComponentModel.Description("The defect title (subject). Cannot be empty")]
        public string Title { get; set; }

        /// <summary>
        /// The defect status based on a choice list. Cannot be empty
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [System.ComponentModel.Description("The defect status based on a choice list. Cannot be empty")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Actual date when the defect was fixed
        /// </summary>
        [DataMember(Name = "ActFinish")]
        [System.ComponentModel.Description("Actual date when the defect was fixed")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Actual hours spent fixing the defect
        /// </summary>
        [DataMember(Name = "ActHrs")]
        [System.ComponentModel.Description("Actual hours spent fixing the defect")]
        public float? ActHrs { get; set; }

        /// <summary>
        /// Actual start date for defect fixing
        /// </summary>
        [DataMember(Name = "ActStart")]
        [System.ComponentModel.Description("Actual start date for defect fixing")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// Long description of the defect. Can include HTML markup
        /// </summary>
        [DataMember(Name = "Description")]
        [System.ComponentModel.Description("Long description of the defect. Can include HTML markup")]
        public string Description { get; set; }

        /// <summary>
        /// Flag asking for the estimated start and finish dates to be adjusted automatically.
        /// Because it is a non-nullable bool, a client that leaves it out cannot be told apart from
        /// one that sends false: both arrive as false.
        /// </summary>
        [DataMember(Name = "IsAutoAdjustEstDates")]
        public bool IsAutoAdjustEstDates { get; set; }

        /// <summary>
        /// Estimated finish date for defect fixing
        /// </summary>
        [DataMember(Name = "EstFinishDate")]
        [System.ComponentModel.Description("Estimated finish date for defect fixing")]
        public DateTime EstFinishDate { get; set; }

        /// <summary>
        /// Estimated hours to fix the defect
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [System.ComponentModel.Description("Estimated hours to fix the defect")]
        public float? EstHrs { get; set; }

        /// <summary>
        /// Estimated remaining hours for defect fixing
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        [System.ComponentModel.Description("Estimated remaining hours for defect fixing")]
        public float? EstHrsRemaining { get; set; }

        /// <summary>
        /// Estimated start date for working on the defect
        /// </summary>
        [DataMember(Name = "EstStartDate")]
        [System.ComponentModel.Description("Estimated start date for working on the defect")]
        public DateTime EstStartDate { get; set; }

        /// <summary>
        /// Nullable parent release ID. Null means no parent was supplied, which the handler can
        /// treat differently from zero. FolderId above is a plain int, where 0 is the documented
        /// value for no folder.
        /// </summary>
        [DataMember(Name = "ParentId")]
        public int? ParentId { get; set; }

        /// <summary>
        /// Release type, sent as a free-form string. Nothing in this contract limits it to a fixed
        /// set of values.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Owner user ID. As a non-nullable int, an omitted value deserializes as 0 rather than
        /// null, so a missing owner and an explicit 0 look the same.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Assignee user ID. This has the same non-nullable int behaviour as OwnerUserId: if the
        /// client leaves it out, it arrives as 0.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// Nullable active flag, so null (not sent) can be told apart from an explicit false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Import ID. It is a non-nullable int, so it defaults to 0 when the client leaves it out.
        /// </summary>
        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// Nullable completion percentage. Null means not supplied. The type places no range limit
        /// on it, so values outside 0 to 100 are not rejected here.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int? PctComplete { get; set; }

        /// <summary>
        /// Sequence number, paired with IsSequentialRequest and the ISequentialDto interface. It is
        /// a non-nullable int, so it is 0 when not sent.
        /// </summary>
        [DataMember(Name = "SeqNum")]
        public int SeqNum { get; set; }

        #endregion

        /// <summary>
        /// Project the release is added to, bound from the path segment in the route above. It is
        /// marked required both for serialization and in the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query-string flag, paired with SeqNum and ISequentialDto. When it is absent, it
        /// deserializes as false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
