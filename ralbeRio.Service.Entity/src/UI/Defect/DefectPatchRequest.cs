/*
 * A ServiceStack request DTO for a partial update of a single defect, sent as a PATCH to a
 * project-scoped path. The project and defect IDs come from the URL segments and the sequential
 * flag from the query string. Every other member comes from the serialized body, under the name
 * set by its DataMember attribute. Value-type members other than those three are nullable, so a
 * member left out of the body stays null rather than taking a default value. The class carries
 * data only: it has no methods, and its attributes and interfaces are its only link to the code
 * that handles it.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using Domain = ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// DataContract makes serialization opt-in: only members marked with DataMember are read or
    /// written, under the names those attributes give. A member added without DataMember is
    /// therefore ignored on the wire. The Route attribute maps the PATCH verb on the template below
    /// to this type. ProjectId and Id keep the same names as the template placeholders, which is
    /// how path binding finds them. IReturn&lt;DefectDataResponse&gt; declares the response type
    /// that a typed ServiceStack client expects back. The int type arguments on the generic
    /// interfaces match the int type of Id.
    /// </summary>
    [DataContract]
    [Api(Description = "Defect Service")]
    [Route("/ui/projects/{ProjectId}/bugs/{Id}", "PATCH",
        Summary = "Updates the specified fields of a defect",
        Notes = "The defect with the specified ID must exist. The authenticating user must have the Update privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectPatchRequest : IRequestPatch<int>, IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<DefectDataResponse>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, ISequentialDto, ICustomSpecificDto, IRelatedTo<Domain.Defect>
    {
        /// <summary>
        /// Title is a plain string, so a body that omits it leaves it null, which is a different
        /// value from any text the caller sends.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("The defect title (subject). Cannot be empty")]
        public string Title { get; set; }
        /// <summary>
        /// StatusCode, like the other members ending in Code, carries a choice-list key as a
        /// string. No list lookup takes place in this type, so whatever key is sent reaches the
        /// handler unchanged.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The defect status based on a choice list. Cannot be empty")]
        public string StatusCode { get; set; }
        /// <summary>
        /// Hour counts travel as strings rather than numbers, so any numeric parsing or range check
        /// on them happens outside this type. A value such as "2.5" reaches the handler as the text
        /// that was sent.
        /// </summary>
        [DataMember(Name = "ActHrs")]
        [Description("Actual hours spent fixing the defect")]
        public string ActHrs { get; set; }
        /// <summary>
        /// ActualResults, Description, Resolution and StepsToRepro may hold HTML, per their
        /// descriptions. The markup is carried as sent, with no encoding or stripping in this type.
        /// </summary>
        [DataMember(Name = "ActualResults")]
        [Description("Actual outcome of the actions performed when the defect was found. Can include HTML markup")]
        public string ActualResults { get; set; }
        /// <summary>
        /// This member is nullable so that an absent value (null) can be told apart from an
        /// explicit 0, which the description gives as the unassigned value. For example, a body of
        /// {"AssigneeUserId":0} yields 0, while a body without the member yields null.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        [Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
        public int? AssigneeUserId { get; set; }
        [DataMember(Name = "Description")]
        [Description("Long description of the defect. Can include HTML markup")]
        public string Description { get; set; }
        /// <summary>
        /// EstHrs and EstHrsRemaining are separate strings. Any tie between them, such as the
        /// remaining hours being at most the estimate, is not expressed in this type.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [Description("Estimated hours to fix the defect")]
        public string EstHrs { get; set; }
        [DataMember(Name = "EstHrsRemaining")]
        [Description("Estimated remaining hours for defect fixing")]
        public string EstHrsRemaining { get; set; }
        [DataMember(Name = "ExpectedResults")]
        [Description("Expected results of the software if it did not have this defect")]
        public string ExpectedResults { get; set; }
        /// <summary>
        /// FolderId has the same null-versus-0 split as AssigneeUserId: 0 is the stated value for
        /// no folder, and null means the member was not sent.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
        public int? FolderId { get; set; }
        [DataMember(Name = "FunctionalAreaCode")]
        [Description("The functional area where the defect was found. This value is based on a choice list")]
        public string FunctionalAreaCode { get; set; }
        /// <summary>
        /// The four date members are DateTime?, so an omitted date stays null instead of becoming
        /// DateTime.MinValue, the default of a non-nullable DateTime. This type holds no ordering
        /// rule between start and finish dates.
        /// </summary>
        [DataMember(Name = "ActStart")]
        [Description("Actual start date for defect fixing")]
        public DateTime? ActStart { get; set; }
        [DataMember(Name = "ActFinish")]
        [Description("Actual date when the defect was fixed")]
        public DateTime? ActFinish { get; set; }
        [DataMember(Name = "EstStart")]
        [Description("Estimated start date for working on the defect")]
        public DateTime? EstStart { get; set; }
        [DataMember(Name = "EstFinish")]
        [Description("Estimated finish date for defect fixing")]
        public DateTime? EstFinish { get; set; }
        /// <summary>
        /// HowFoundCode, IssueCode, ModuleCode, ResolutionCode, SeverityCode, SoftwareVersionCode
        /// and FunctionalAreaCode are all free strings here. Their link to a choice list exists
        /// only in their descriptions.
        /// </summary>
        [DataMember(Name = "HowFoundCode")]
        [Description("How the defect was found. This value is based on a choice list")]
        public string HowFoundCode { get; set; }
        [DataMember(Name = "IssueCode")]
        [Description("The defect type based on a choice list")]
        public string IssueCode { get; set; }
        [DataMember(Name = "ModuleCode")]
        [Description("The module where the defect was found. This value is based on a choice list")]
        public string ModuleCode { get; set; }
        [DataMember(Name = "ResolutionCode")]
        [Description("The defect's resolution status based on a choice list")]
        public string ResolutionCode { get; set; }
        /// <summary>
        /// The percentage is text as well. A value sent as "50" stays the string "50", and no 0 to
        /// 100 bound is applied in this type.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        [Description("Percentage complete of defect fixing")]
        public string PctComplete { get; set; }
        /// <summary>
        /// PriorityCode is a string code like the other Code members. Unlike most of them, its
        /// description does not tie it to a choice list.
        /// </summary>
        [DataMember(Name = "PriorityCode")]
        [Description("The defect priority")]
        public string PriorityCode { get; set; }
        [DataMember(Name = "Resolution")]
        [Description("The defect's resolution details. Can include HTML markup")]
        public string Resolution { get; set; }
        [DataMember(Name = "SeverityCode")]
        [Description("The defect severity based on a choice list")]
        public string SeverityCode { get; set; }
        [DataMember(Name = "SoftwareVersionCode")]
        [Description("The project version that the defect affects. This value is based on a choice list")]
        public string SoftwareVersionCode { get; set; }
        [DataMember(Name = "StepsToRepro")]
        [Description("Steps to reproduce the defect. Can include HTML markup")]
        public string StepsToRepro { get; set; }
        /// <summary>
        /// OriginalId is a nullable int that, per its description, holds a key carried over from
        /// imported data. A request that does not send it leaves it null.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        [Description("For importing: to retain the original key that was imported")]
        public int? OriginalId { get; set; }
        /// <summary>
        /// OwnerUserId is nullable like AssigneeUserId, so an omitted owner is null. Unlike that
        /// member, no meaning is stated for 0.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        [Description("The ID of the user who owns the defect")]
        public int? OwnerUserId { get; set; }
        /// <summary>
        /// Custom1 through Custom90 are 90 string slots of identical shape, each serialized under
        /// its own name. The numbering runs from 1 to 90 with no gaps, so code that maps a slot
        /// number n to the member named Custom plus n finds a match for every n in that range. An
        /// omitted slot stays null.
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }
        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }
        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }
        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }
        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }
        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }
        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }
        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }
        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }
        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }
        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }
        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }
        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }
        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }
        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }
        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }
        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }
        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }
        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }
        /// <summary>
        /// Custom20 is a slot with the same shape as its neighbours. Its DataMember name must keep
        /// matching the property name for clients that send "Custom20" in the body.
        /// </summary>
        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }
        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }
        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }
        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }
        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }
        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }
        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }
        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }
        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }
        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }
        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }
        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }
        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }
        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }
        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }
        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }
        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }
        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }
        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }
        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }
        /// <summary>
        /// The slots from Custom40 on follow the same pattern. Renaming a DataMember here would
        /// change the key clients must send, even if the property name stayed the same.
        /// </summary>
        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }
        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }
        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }
        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }
        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }
        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }
        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }
        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }
        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }
        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }
        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }
        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }
        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }
        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }
        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }
        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }
        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }
        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }
        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }
        /// <summary>
        /// Custom60 is declared just like the first slot. Nothing here marks it as required, so a
        /// request may carry any subset of the custom slots.
        /// </summary>
        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }
        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }
        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }
        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }
        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }
        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }
        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }
        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }
        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }
        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }
        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }
        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }
        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }
        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }
        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }
        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }
        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }
        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }
        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }
        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }
        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }
        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }
        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }
        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }
        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }
        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }
        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }
        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }
        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }
        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }
        /// <summary>
        /// Custom90 is the last slot. A further slot would need its own property with a DataMember
        /// attribute, because DataContract serializes nothing that is not declared that way.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }
        /// <summary>
        /// IsRequired = true marks the member as required in the data contract. ApiMember describes
        /// it for API metadata as a path parameter, and it is filled from the {ProjectId} route
        /// segment. As a non-nullable int, it is 0 if nothing supplies it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Id is filled from the {Id} route segment. Its int type matches the int argument of
        /// IRequestById&lt;int&gt;, IRequestPatch&lt;int&gt; and IEntityIdSpecificDto&lt;int&gt; on
        /// this class. The route notes require a defect with this ID to exist already.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the defect to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// IsSequentialRequest is read from the query string, per its ApiMember attribute. Because
        /// it is a plain bool rather than bool?, a request that does not pass
        /// IsSequentialRequest=true leaves it false, and an omitted flag cannot be told apart from
        /// an explicit false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
